/*
 * Pickup step in a chain of quest triggers. When the player character enters, it sets the grenade
 * or molotov inventory to itemCount, replacing the current amount. Then it hides itself and shows
 * next_obj, or, if it is the last step, completes the parent BaseQuest.
 */
using UnityEngine;
using UnityStandardAssets.Characters.ThirdPerson;

public class FindItemJob : MonoBehaviour {

	public enum TYPE_ITEM
	{
		NONE,
		MOLOTOV,
		GRENADES
	}

	public TYPE_ITEM typeItem;

	public GameObject next_obj;

	public int itemCount = 10;
	// Use this for initialization
	void Start () {
		
	}

	void OnTriggerEnter(Collider c)
	{
		if (c.GetComponent<CharParameters> ()) {
			if (typeItem == TYPE_ITEM.GRENADES ) {
				CharParameters.inst.InventarGrenades = itemCount;
			} else if (typeItem == TYPE_ITEM.MOLOTOV ) {
				CharParameters.inst.InventarMolotov = itemCount;
			}

			if (next_obj) {
				gameObject.SetActive (false);
				next_obj.SetActive (true);
			} else {
				GetComponentInParent<BaseQuest>().Completed (true);
			}

		}
	}
}

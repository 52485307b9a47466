/*
 * Area the player must leave. It succeeds when the player's third-person character, with its
 * control enabled, exits, or when the car followed by the RCC camera exits. With
 * startCenterInPlayerPos set, the area is first moved to the camera's position.
 */
using UnityEngine;

public class LiveAreaJob : MonoBehaviour {

	public bool startCenterInPlayerPos;
	// Use this for initialization
	void Start () {
		if (startCenterInPlayerPos) {
			transform.position = Camera.main.transform.position;
		}
	}

	void OnTriggerExit(Collider c)
	{
		if (c.transform.root.GetComponent<UnityStandardAssets.Characters.ThirdPerson.ThirdPersonUserControl> () &&
		   c.transform.root.GetComponent<UnityStandardAssets.Characters.ThirdPerson.ThirdPersonUserControl> ().enabled) {
			GetComponentInParent<BaseQuest> ().Completed (true);
		}
		if (Camera.main.transform.root.GetComponent<RCC_Camera> () &&
		    Camera.main.transform.root.GetComponent<RCC_Camera> ().enabled  && 
		    Camera.main.transform.root.GetComponent<RCC_Camera> ().playerCar != null &&
		    Camera.main.transform.root.GetComponent<RCC_Camera> ().playerCar.GetInstanceID () == c.transform.root.GetInstanceID()) {
			GetComponentInParent<BaseQuest> ().Completed (true);
		}
	}
}

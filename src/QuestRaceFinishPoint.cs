/*
 * Finish line of a race quest. If the player's car, the one followed by the RCC camera, arrives,
 * the rival car is removed and the quest succeeds. If the rival car,
 * QuestRaceStartPoint.carEnemInst, arrives, it is removed and the quest fails.
 */
using UnityEngine;

public class QuestRaceFinishPoint : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}

	void OnTriggerEnter(Collider c)
	{
		if (Camera.main.transform.root.GetComponent<RCC_Camera> () &&
			Camera.main.transform.root.GetComponent<RCC_Camera> ().enabled  && 
			Camera.main.transform.root.GetComponent<RCC_Camera> ().playerCar != null &&
			Camera.main.transform.root.GetComponent<RCC_Camera> ().playerCar.GetInstanceID () == c.transform.root.GetInstanceID()) {
			if (QuestRaceStartPoint.carEnemInst) {
				Destroy (QuestRaceStartPoint.carEnemInst.gameObject);
			}
			FindObjectOfType<BaseQuest> ().Completed (true);
		}

		if (QuestRaceStartPoint.carEnemInst!=null && c.transform.root.GetInstanceID()==QuestRaceStartPoint.carEnemInst.GetInstanceID()) {
			if (QuestRaceStartPoint.carEnemInst) {
				Destroy (QuestRaceStartPoint.carEnemInst.gameObject);
			}
			FindObjectOfType<BaseQuest> ().Completed (false);
		}
	}
}

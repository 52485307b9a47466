using UnityEngine;

public class QuestRaceStartPoint : MonoBehaviour {

	public static Transform carEnemInst;

	public Transform carEnem;

	// Spawns the rival car here. QuestRaceFinishPoint reads it.
	void Start () {
		carEnemInst = Instantiate (carEnem, transform.position, transform.rotation);
	}
}

/*
 * Spawns the target car at a random CarWayPoint, facing the first of its list_otm points. It gives
 * the car an AI driver capped at speed 100 and a forward push, and marks it on the minimap. The
 * job succeeds once the car is nearly stopped near the camera, and then its AI is turned off and
 * it is removed three seconds later.
 */
using UnityEngine;

public class StopTheCarJob : MonoBehaviour {

	public Transform car;
	Transform curJob;
	Rigidbody rbCar;
	// Use this for initialization
	void Start () {
		CarWayPoint[] allPoint = FindObjectsOfType<CarWayPoint> ();
		CarWayPoint pointForJob = allPoint[Random.Range(0,allPoint.Length)];


		curJob = Instantiate (car, pointForJob.transform.position, new Quaternion ());
		curJob.LookAt (pointForJob.list_otm [0].transform.position);
		RCC_AICarController ai = curJob.gameObject.AddComponent<RCC_AICarController> ();
		RCC_CarControllerV3 rcc = curJob.gameObject.GetComponent<RCC_CarControllerV3> ();
		rcc.canControl = true;
		ai.limitSpeed = true;
		ai.maximumSpeed = 100;
		ai.nextWaypointPassRadius = 3;
		ai.sideRayLength = 3;
		ai.tightRayLength = 5;
		ai.wideRayLength = 5;

		ai.SetTarget (pointForJob.transform);
		if (!rcc.engineRunning)
			StartCoroutine (rcc.StartEngine ());

		curJob.GetComponent<Rigidbody> ().velocity = curJob.forward * 10;
		curJob.gameObject.AddComponent<IndicateObjOnMap> ();
		rbCar = curJob.GetComponent<Rigidbody> ();

	}

	void OnDestroy()
	{
		// Removing the marker frees its MiniMapMark for other objects.
		if(curJob)Destroy (curJob.gameObject.GetComponent<IndicateObjOnMap>());
	}
	
	// Update is called once per frame
	void Update () {
		// For example, a car moving at 0.3 units per second and 20 units from the camera completes
		// the job.
		if (rbCar.velocity.magnitude < 0.5f && Vector3.Distance(curJob.position,Camera.main.transform.position)<30) {
			GetComponent<BaseQuest> ().Completed (true);
			curJob.GetComponent<RCC_AICarController> ().enabled = false;
			Destroy (curJob.gameObject,3);
		}
	}
}

// Stand-in for the RCC car-controller asset (car physics and AI), which is not rebuilt here: it keeps
// the settings the quest scripts give it and does no driving. The host moves cars and sets velocities.
using System.Collections;
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour {

	public bool canControl;
	public bool engineRunning;

	public IEnumerator StartEngine () {
		engineRunning = true;
		yield break;
	}
}

public class RCC_AICarController : MonoBehaviour {

	public Transform target;
	public bool limitSpeed;
	public float maximumSpeed;
	public float nextWaypointPassRadius;
	public float sideRayLength;
	public float tightRayLength;
	public float wideRayLength;

	public void SetTarget (Transform t) {
		target = t;
	}
}

public class RCC_Camera : MonoBehaviour {

	public Transform playerCar;
}

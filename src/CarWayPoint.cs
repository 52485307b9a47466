using System.Collections.Generic;
using UnityEngine;

public class CarWayPoint : MonoBehaviour {

	// The next waypoints this one links to.
	public List<CarWayPoint> list_otm = new List<CarWayPoint> ();
}

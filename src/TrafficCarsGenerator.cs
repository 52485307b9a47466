/*
 * Exposes one integer limit field that other components adjust.
 */
using UnityEngine;

public class TrafficCarsGenerator : MonoBehaviour {

	public int limit;
}

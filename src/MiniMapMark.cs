/*
 * Holds a single Transform target that other components set and clear.
 */
using UnityEngine;

public class MiniMapMark : MonoBehaviour {

	public Transform target;
}

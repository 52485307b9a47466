/*
 * Holds just an integer limit that other code reads and changes.
 */
using UnityEngine;

public class EmptyCarsGenerator : MonoBehaviour {

	public int limit;
}

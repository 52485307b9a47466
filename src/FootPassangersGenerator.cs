/*
 * Carries a single integer limit field and nothing else.
 */
using UnityEngine;

public class FootPassangersGenerator : MonoBehaviour {

	public int limit;
}

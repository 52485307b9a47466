/*
 * An empty component, so its presence on an object is all it adds.
 */
using UnityEngine;

public class CarLife : MonoBehaviour {
}

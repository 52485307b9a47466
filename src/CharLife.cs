/*
 * A component with no members, so only its presence on an object counts.
 */
using UnityEngine;

public class CharLife : MonoBehaviour {
}

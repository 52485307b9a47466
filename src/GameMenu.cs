/*
 * Keeps the last awoken menu in a static field, next to its user panel reference.
 */
using UnityEngine;

public class GameMenu : MonoBehaviour {

	public static GameMenu Instance;

	public GameObject userPanel;

	void Awake () {
		Instance = this;
	}
}

/*
 * Holds grenade and molotov counts, with the last awoken instance kept in a static field.
 */
using UnityEngine;

public class CharParameters : MonoBehaviour {

	public static CharParameters inst;

	public int InventarGrenades;
	public int InventarMolotov;

	void Awake () {
		inst = this;
	}
}

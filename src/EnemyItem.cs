/*
 * Serializable entry giving a count of NPCs of one type.
 */
using UnityEngine;

[System.Serializable]
public class EnemyItem {

	public int count;
	public NpcTypes.NpcType npcType;

	public bool isRandom;

	public string keyName;

}

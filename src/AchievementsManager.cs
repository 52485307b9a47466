using UnityEngine;

/// <summary>
/// Keeps gold, xp and achievement progress as totals in PlayerPrefs.
/// </summary>
public class AchievementsManager {

	public static void AddGold (int count) {
		AddProgress ("Gold", count);
	}

	public static void AddXP (int count) {
		AddProgress ("XP", count);
	}

	public static void AddProgress (string id, int count) {
		PlayerPrefs.SetInt (id, PlayerPrefs.GetInt (id) + count);
	}
}

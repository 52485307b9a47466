// The start: builds a small scene in code, setting fields as the Inspector would, runs frames and
// prints what the quest code does.
using System;
using UnityEngine;

class Program {

	static void Main () {
		new GameObject ("Main Camera", typeof (Camera));
		// Awake already ran inside the constructor, so GameMenu.Instance is set before userPanel
		// is assigned.
		new GameObject ("GameMenu", typeof (GameMenu)).GetComponent<GameMenu> ().userPanel = new GameObject ("UserPanel", typeof (RectTransform));
		var player = new GameObject ("Player", typeof (Collider), typeof (CharParameters));

		// The quest prefab (an inactive root): hold the area for 5 seconds within 60.
		var prefab = new GameObject ("HoldTheCorner");
		// Deactivated before any component is added, so BaseQuest and HoldThePos get no Awake or
		// OnEnable on the prefab itself; only an active copy runs them.
		prefab.SetActive (false);
		var quest = prefab.AddComponent<BaseQuest> ();
		quest.name = "Hold the corner";
		quest.descr = "Stay in the area for 5 seconds.";
		quest.time = 60;
		quest.gold = 100;
		quest.xp = 25;
		var area = new GameObject ("Area");
		// As a child of the inactive root, Area stays inactive too.
		area.transform.SetParent (prefab.transform);
		area.AddComponent<HoldThePos> ().time = 5;

		// Its Awake runs in this constructor, before quests is assigned.
		var system = new GameObject ("GTAQuestSystem", typeof (GTAQuestSystem)).GetComponent<GTAQuestSystem> ();
		system.quests = new [] { quest };
		GTAQuestSystem.OnQuestAvaibaile += () => Console.WriteLine ("{0}s: offered \"{1}\": {2} ({3} gold, {4} xp)", Time.time,
			GTAQuestSystem.curQuestName, GTAQuestSystem.curQuestDescr, GTAQuestSystem.curGoldAd, GTAQuestSystem.curXPAd);
		GTAQuestSystem.OnQuestStarted += () => Console.WriteLine ("{0}s: accepted", Time.time);
		GTAQuestSystem.OnQuestCompleted += result => Console.WriteLine ("{0}s: completed, success: {1}", Time.time, result);

		while (system.CurrentQuest == null)
			Engine.Frame (0.5f);
		GTAQuestSystem.AcceptQuest ();
		Engine.Frame (0.5f);

		// Stands in for physics: the trigger message goes straight to the area's components, with
		// the player's Collider as its argument.
		system.CurrentQuest.GetComponentInChildren<HoldThePos> ().gameObject.SendMessage ("OnTriggerEnter", player.GetComponent<Collider> ());
		Console.WriteLine ("{0}s: the player enters the area", Time.time);
		// At most 100 frames, 50 seconds of game time; the loop stops as soon as CurrentQuest
		// reads as null, which a destroyed quest also does.
		for (int i = 0; i < 100 && system.CurrentQuest; i++)
			Engine.Frame (0.5f);

		// Reads the totals kept in PlayerPrefs; a key that was never set reads 0.
		Console.WriteLine ("saved: gold {0}, xp {1}, quests {2}, CurQuest {3}", PlayerPrefs.GetInt ("Gold"), PlayerPrefs.GetInt ("XP"),
			PlayerPrefs.GetInt ("quests"), PlayerPrefs.GetInt ("CurQuest"));
	}
}

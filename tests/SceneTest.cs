using UnityEngine;
using UnityStandardAssets.Characters.ThirdPerson;
using Xunit;

// The engine stand-in is static: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Builds the scene that quests run in, as the example does: a camera, the game menu with its user
/// panel, the player and the quest system.
/// </summary>
public abstract class SceneTest {

	protected GameObject cam, panel, player;
	protected GTAQuestSystem system;

	protected SceneTest () {
		Engine.Reset ();
		cam = new GameObject ("Main Camera", typeof (Camera), typeof (RCC_Camera));
		panel = new GameObject ("UserPanel", typeof (RectTransform));
		new GameObject ("GameMenu", typeof (GameMenu)).GetComponent<GameMenu> ().userPanel = panel;
		player = new GameObject ("Player", typeof (Collider), typeof (CharParameters), typeof (ThirdPersonUserControl));
		system = new GameObject ("GTAQuestSystem", typeof (GTAQuestSystem)).GetComponent<GTAQuestSystem> ();
	}

	protected static void Run (int frames) {
		for (int i = 0; i < frames; i++)
			Engine.Frame (0.5f);
	}

	// An inactive root stands for a prefab.
	protected static GameObject Prefab (string name, params System.Type[] components) {
		var g = new GameObject (name, components);
		g.SetActive (false);
		return g;
	}

	protected static T Child<T> (GameObject parent) where T : Component, new () {
		var g = new GameObject (typeof (T).Name);
		g.transform.SetParent (parent.transform);
		return g.AddComponent<T> ();
	}

	protected static BaseQuest NewQuest (float time = 0) {
		var quest = Prefab ("Quest").AddComponent<BaseQuest> ();
		quest.time = time;
		return quest;
	}

	// Offers the quest as the story quest (or the random one past it), accepts it and runs its first frame.
	protected BaseQuest Accept (BaseQuest prefab) {
		system.quests = system.randomQuests = new [] { prefab };
		Run (26);
		GTAQuestSystem.AcceptQuest ();
		Run (1);
		return system.CurrentQuest;
	}

	protected static int Completed () {
		return PlayerPrefs.GetInt ("quests");
	}

	protected void Touch (Component target, string message, GameObject other) {
		target.gameObject.SendMessage (message, other.GetComponent<Collider> ());
	}
}

using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class QuestSystemTests : SceneTest {

	[Fact]
	public void OffersSavedStoryQuestAfterInterval () {
		var second = NewQuest (40);
		second.name = "second";
		second.gold = 7;
		system.quests = new [] { NewQuest (), second };
		PlayerPrefs.SetInt ("CurQuest", 1);
		int offers = 0;
		System.Action count = () => offers++;
		GTAQuestSystem.OnQuestAvaibaile += count;
		Run (25);
		Assert.Null (system.CurrentQuest);
		Run (1);
		GTAQuestSystem.OnQuestAvaibaile -= count;
		Assert.Equal (1, offers);
		Assert.Same (second, system.CurrentQuest);
		Assert.Equal ("second", GTAQuestSystem.curQuestName);
		Assert.Equal (40, GTAQuestSystem.curQuestTime);
		Assert.Equal (7, GTAQuestSystem.curGoldAd);
	}

	[Fact]
	public void CompletedRewardsAdvancesAndStretchesEndingComicOverUserPanel () {
		var prefab = NewQuest ();
		prefab.gold = 100;
		prefab.xp = 20;
		var comic = Prefab ("Comic", typeof (RectTransform));
		comic.AddComponent<Image> ();
		var rect = (RectTransform)comic.transform;
		rect.localScale = Vector3.zero;
		rect.offsetMin = rect.offsetMax = new Vector2 { x = 5, y = 5 };
		prefab.endingComix = rect;
		bool? result = null;
		System.Action<bool> done = r => result = r;
		var quest = Accept (prefab);
		GTAQuestSystem.OnQuestCompleted += done;
		quest.Completed (true);
		Run (1);
		GTAQuestSystem.OnQuestCompleted -= done;
		Assert.True (result);
		Assert.True (system.CurrentQuest == null);
		Assert.Equal (1, PlayerPrefs.GetInt ("CurQuest"));
		Assert.Equal (1, Completed ());
		Assert.Equal (100, PlayerPrefs.GetInt ("Gold"));
		Assert.Equal (20, PlayerPrefs.GetInt ("XP"));
		var shown = (RectTransform)panel.transform.GetComponentInChildren<Image> ().transform;
		Assert.Same (panel.transform, shown.parent);
		Assert.Equal (Vector3.one, shown.localScale);
		Assert.Equal (Vector2.zero, shown.offsetMin);
		Assert.Equal (Vector2.zero, shown.offsetMax);
	}

	[Fact]
	public void OffersRandomQuestPastStoryAndNothingForEmptySlotOrBadIndex () {
		var random = NewQuest ();
		system.quests = new BaseQuest [] { null };
		Run (26);
		Assert.Null (system.CurrentQuest);
		PlayerPrefs.SetInt ("CurQuest", -1);
		Run (26);
		Assert.Null (system.CurrentQuest);
		system.randomQuests = new [] { random };
		PlayerPrefs.SetInt ("CurQuest", 1);
		Run (26);
		Assert.Same (random, system.CurrentQuest);
	}

	[Fact]
	public void AcceptSpawnsCopyAtOriginThatStaticsFollow () {
		var prefab = NewQuest (30);
		prefab.transform.position = new Vector3 (5, 0, 0);
		system.quests = new [] { prefab };
		Run (26);
		bool started = false;
		System.Action start = () => started = true;
		GTAQuestSystem.OnQuestStarted += start;
		GTAQuestSystem.AcceptQuest ();
		GTAQuestSystem.OnQuestStarted -= start;
		var copy = system.CurrentQuest;
		Assert.True (started);
		Assert.NotSame (prefab, copy);
		Assert.True (copy.gameObject.activeSelf);
		Assert.Equal (Vector3.zero, copy.transform.position);
		Run (2);
		Assert.Equal (29.5f, GTAQuestSystem.curQuestTime);
	}

	[Fact]
	public void DeclineWithdrawsOfferUntilNextInterval () {
		system.quests = new [] { NewQuest () };
		Run (26);
		GTAQuestSystem.DeclineQuest ();
		Assert.Null (system.CurrentQuest);
		Run (24);
		Assert.Null (system.CurrentQuest);
		Run (1);
		Assert.NotNull (system.CurrentQuest);
	}

	[Fact]
	public void FailureGivesNothingAndOffersSameQuestAgain () {
		var prefab = NewQuest (1);
		prefab.gold = 100;
		system.quests = new [] { prefab, NewQuest () };
		bool? result = null;
		System.Action<bool> done = r => result = r;
		Run (26);
		GTAQuestSystem.AcceptQuest ();
		GTAQuestSystem.OnQuestCompleted += done;
		Run (3);
		GTAQuestSystem.OnQuestCompleted -= done;
		Assert.False (result);
		Assert.True (system.CurrentQuest == null);
		Assert.Equal (0, Completed () + PlayerPrefs.GetInt ("Gold"));
		Run (25);
		Assert.Same (prefab, system.CurrentQuest);
	}

	[Fact]
	public void QuestWithoutTimeLimitNeverRunsOut () {
		var quest = Accept (NewQuest (0));
		Run (400);
		Assert.True (quest);
	}
}

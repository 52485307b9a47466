/*
 * Offers quests after questInterval seconds without one: the story quest at the saved "CurQuest"
 * index, or a random quest once the story list is done. It copies the quest's details into static
 * fields and raises OnQuestAvaibaile. AcceptQuest spawns the prefab, and DeclineQuest drops it and
 * restarts the wait. Quests report back through QuestCompletedInter, which advances the index on
 * success, restarts the wait and raises OnQuestCompleted.
 */
using UnityEngine;

public class GTAQuestSystem : MonoBehaviour
{

	public float questInterval = 12f;

	public BaseQuest[] quests;
	public BaseQuest[] randomQuests;

	/// <summary>
	/// Holds the offered prefab until AcceptIter replaces it with the spawned instance.
	/// </summary>
	private BaseQuest curQuest;

	public BaseQuest CurrentQuest {
		get {
			return curQuest;
		}
	}

	public static float curQuestTime;
	public static int curQuestEnemies;
	public static string curQuestName = string.Empty;
	public static string curQuestDescr=string.Empty;
	public static string curQuestEndingText=string.Empty;
	public static int curGoldAd;
	public static int curXPAd;
	public static Sprite curQuestIcon;

	public static GTAQuestSystem inst;


	private static float questTimeStamp;
	private static bool questIsReady;
	public static event System.Action OnQuestAvaibaile;
	public static event System.Action OnQuestStarted;
	public static event System.Action<bool> OnQuestCompleted;

	// Use this for initialization
	void Start()
	{
		inst = this;
		questTimeStamp = Time.time;
		questIsReady = false;
		
	}

	// Update is called once per frame
	void Update()
	{

		if (curQuest) {
			curQuestTime = curQuest.time;
			curQuestEnemies = curQuest.enames;
		} else
		{
			if(!questIsReady)
			if (Time.time > questTimeStamp + questInterval) {
				PreperQuest ();
			}
		}

	}

	public static void AcceptQuest()
	{
		inst.AcceptIter ();
	}

	public static void DeclineQuest()
	{
		inst.curQuest = null;
		questIsReady = false;
		questTimeStamp = Time.time;
	}

	private void AcceptIter()
	{
		// The prefab reference is replaced by the spawned copy. When that copy is destroyed on
		// completion it compares as null, which lets Update start the next wait.
		curQuest=Instantiate (curQuest.transform, Vector3.zero, new Quaternion ()).GetComponent<BaseQuest> ();

		if (OnQuestStarted != null)
			OnQuestStarted ();
	}

	public int GetProgerss()
	{
		return PlayerPrefs.GetInt ("CurQuest");
	}

	public void QuestCompletedInter(bool result)
	{
		if (result) {
			PlayerPrefs.SetInt ("CurQuest",PlayerPrefs.GetInt ("CurQuest") + 1);
			AchievementsManager.AddProgress ("quests", 1);
		}


		questTimeStamp = Time.time;
		questIsReady = false;

		if(OnQuestCompleted!=null)OnQuestCompleted (result);

	}

	void PreperQuest()
	{
		// The stamp is reset first, so a failed lookup below retries only after another full
		// interval.
		questTimeStamp = Time.time;
		int curId = PlayerPrefs.GetInt ("CurQuest");
		// With 5 story quests, random quests are used from saved index 5 on.
		if (curId > quests.Length - 1 && randomQuests!=null && randomQuests.Length > 0) {

			curQuest = randomQuests [Random.Range (0, randomQuests.Length)];
			curQuestName = curQuest.name;
			curQuestDescr = curQuest.descr;
			curQuestEndingText = curQuest.ending_text;
			curQuestTime = curQuest.time;
			curQuestEnemies = curQuest.enames;
			curQuestIcon = curQuest.icon;
			curGoldAd = curQuest.gold;
			curXPAd = curQuest.xp;

			questIsReady = true;

			if(OnQuestAvaibaile!=null)OnQuestAvaibaile ();

		} else {

			if (quests == null) {

				return;
			}

			if (curId < 0 || curId > quests.Length - 1) {

				return;
			}

			if (quests [curId] == null) {

				return;
			}

			curQuest = quests [curId];
			curQuestName = quests[curId].name;
			curQuestDescr = quests[curId].descr;
			curQuestEndingText = quests[curId].ending_text;
			curQuestTime = quests[curId].time;
			curQuestEnemies = quests[curId].enames;
			curQuestIcon = quests [curId].icon;
			curGoldAd = quests [curId].gold;
			curXPAd = quests [curId].xp;

			questIsReady = true;

			if(OnQuestAvaibaile!=null)OnQuestAvaibaile ();
		}
	}

}

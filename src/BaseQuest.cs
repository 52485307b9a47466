/*
 * Holds one quest's settings and ends it. Update counts time down and fails the quest when it runs
 * out. Completed reports the result to GTAQuestSystem.inst and destroys the quest object, and on
 * success pays gold and XP and shows the ending comic.
 */
using UnityEngine;

public class BaseQuest : MonoBehaviour {

	public string name = "test";
	public string descr = "test";
	public string ending_text = "test";
	public int enames=0;
	public float time = 100;
	public int gold;
	public int xp;
	public Sprite icon;

	public Transform endingComix;

	float startTime;
	// Use this for initialization
	void Start () {
		startTime = time;
	}
	
	// Update is called once per frame
	void Update () {
		// Only a quest whose starting time was positive counts down; with zero or less it ends
		// only through Completed.
		if (startTime > 0) {
			time -= Time.deltaTime;
			if (time < 0) {
				GTAQuestSystem.inst.QuestCompletedInter(false);
				Destroy (gameObject);
			}
		}
	}

	public void Completed(bool result)
	{
		GTAQuestSystem.inst.QuestCompletedInter (result);
		Destroy (gameObject);
		// Destroy takes effect at the end of the frame, so the rewards below still run.
		if (result) {
			AchievementsManager.AddGold (gold);
			if(xp>0)AchievementsManager.AddXP (xp);

			if (endingComix)
			{
				Transform _comix = Instantiate (endingComix);
				_comix.SetParent (GameMenu.Instance.userPanel.transform);
				_comix.GetComponent<RectTransform> ().localScale = Vector3.one;
				_comix.GetComponent<RectTransform> ().offsetMax = Vector2.zero;
				_comix.GetComponent<RectTransform> ().offsetMin = Vector2.zero;

			}
		}
			
	}

	void Work()
	{
		
	}
}

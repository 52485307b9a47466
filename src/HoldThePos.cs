/*
 * Area the player must stay inside for time seconds, and the countdown runs only while the
 * character is inside. It shows the remaining whole seconds on a nearby TextMesh turned toward the
 * camera. Leaving resets the full time, and reaching zero completes the parent BaseQuest.
 */
using UnityEngine;


public class HoldThePos : MonoBehaviour {

	public float time;
	float maxTime;
	// Use this for initialization
	void Start () {
		maxTime = time;
		tm = transform.parent.GetComponentInChildren<TextMesh> ();
		if (tm) {
			tm.text=string.Empty;
		}

	}

	bool stay = false;
	TextMesh tm;

	// Update is called once per frame
	void Update () {
		if (stay) {
			time -= Time.deltaTime;
			if (time < 0) {
				GetComponentInParent<BaseQuest> ().Completed (true);
			}
			if(tm){
				tm.text=string.Empty+(int)time;
				tm.transform.LookAt (Camera.main.transform);
				tm.transform.Rotate (transform.up,180);
			}
		}
	}

	void OnTriggerEnter(Collider c)
	{
		if (c.GetComponent<CharParameters> ()) {
			stay = true;
		}
	}

	void OnTriggerExit(Collider c)
	{
		if (c.GetComponent<CharParameters> ()) {
			time = maxTime;
			stay = false;
			if (tm) {
				tm.text = string.Empty;
			}
		}
	}
}

/*
 * Runs a chase job that starts in StartQuest. StartQuest activates this AI car near the camera,
 * starts its engine and opens a dialog whose slider shows the distance to the target. Each frame
 * the AI keeps chasing the target. Once that distance exceeds distanceToEscape, the dialog closes
 * and the parent BaseQuest is completed as a success.
 */
using UnityEngine;
using UnityEngine.UI;

public class BreakAwayFromPersecution : MonoBehaviour {

	Transform dialogWin;
	public Transform dialogWindow;
	Slider slider;

	public float distanceToEscape;

	Transform target;

	public Vector3 offset;

	// Use this for initialization
	void Start () {
		// Stays hidden, and so runs no Update, until StartQuest is called.
		gameObject.SetActive (false);
	}

	public void StartQuest()
	{
		gameObject.SetActive (true);
		target = Camera.main.transform;
		StartCoroutine (GetComponent<RCC_CarControllerV3> ().StartEngine ());
		dialogWin = Instantiate (dialogWindow);
		slider = dialogWin.GetComponentInChildren<Slider> ();
		slider.maxValue = distanceToEscape;
		// Places the car at the camera position minus offset in world space, so it starts the
		// chase that far from the player.
		transform.position = target.transform.position - offset;
	}

	private float value;

	// Update is called once per frame
	void Update () {
		if (target) {
			GetComponent<RCC_AICarController> ().target = target;
		}
		UpdateSlider ();

	}

	void UpdateTarget()
	{
		if (CharParameters.inst.gameObject.activeSelf) {
			target = CharParameters.inst.gameObject.transform;
		} else if(Camera.main.transform.root.GetComponent<RCC_Camera>().playerCar != null)
			target = Camera.main.transform.root.GetComponent<RCC_Camera>().playerCar;
		else Debug.Log("player died");
	}

	void UpdateSlider()
	{
		if (target) {
			value = (transform.position - target.transform.position).magnitude;
			slider.value = value;
		}

		if (slider.maxValue < value) {

			Destroy (dialogWin.gameObject);
			GetComponentInParent<BaseQuest> ().Completed (true);

		}
	}
}

/*
 * Listens to the car-entry button's event. When the player gets into carToHijeck, it hides that
 * car's map marker and starts the chase of carToEscape.
 */
using UnityEngine;
using UnityEngine.Events;

public class HijackTheCar : MonoBehaviour {


	public Transform carToHijeck;
	public Transform carToEscape;
	// Use this for initialization
	void Start () {
		// Detaches the car, so it no longer moves with the quest object and is not destroyed along
		// with it.
		carToHijeck.SetParent (null);
	}

	void OnEnable()
	{
		if(CarEnterBtn.inst)
		CarEnterBtn.inst.OnGetInTheCar.AddListener (CheckForThisCar);
	}

	void OnDisable ()
	{
		CarEnterBtn.inst.OnGetInTheCar.RemoveListener (CheckForThisCar);
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void CheckForThisCar(CharLife chl,CarLife cl)
	{
		if (cl.Equals ( carToHijeck.gameObject.GetComponent<CarLife> ())) {
			carToHijeck.GetComponent<IndicateObjOnMap> ().enabled = false;
			carToEscape.GetComponent<BreakAwayFromPersecution> ().StartQuest ();
		}
	}
}

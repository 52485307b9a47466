using UnityEngine;

public class ComixShower : MonoBehaviour {

	public static ComixShower Instance;

	public GameObject comix;



	/// <summary>
	/// Instance is set in Awake, so it exists before any Start runs.
	/// </summary>
	void Awake()
	{
		Instance = this;
	}


	// Use this for initialization
	void Start () {
		ShowComix();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void ShowComix()
	{
		comix.SetActive (true);
	}
}

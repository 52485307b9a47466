/*
 * Shows comic pages while the game is paused and the "MMusic" source is stopped, and each left
 * click shows the next page. After the last page it saves the "ComisShown" flag, resumes time and
 * music, and destroys itself. If the saved flag is already set, it does this at once.
 */
using UnityEngine;
using UnityEngine.UI;

public class ComixScript : MonoBehaviour {

	public GameObject back;

	public Image comixImage;
	public Text comixText;

	public Sprite[] comixSprites;
	public string[] comixTexts;

	private int currentComixID;
	AudioSource aS;

	bool comixShown = false;

	void Start()
	{
		aS = GameObject.Find ("MMusic").GetComponent<AudioSource> ();aS.Stop ();
		Time.timeScale = 0;
		LoadComix();
		if (comixShown) 
		{
			EndComix();
		}
		// Starts at -1 so that the first NextComix call shows page 0.
		currentComixID = -1;
		NextComix();
	}

	void Update () 
	{
		if (Input.GetMouseButtonDown(0)) 
		{
			NextComix();
		}
	}

	void SaveComix()
	{
		PlayerPrefs.SetInt ("ComisShown", comixShown ? 1 : 0);
	}

	void LoadComix()
	{
		comixShown = PlayerPrefs.GetInt ("ComisShown", 0) == 1;
	}

	void NextComix()
	{
		currentComixID++;
		if (currentComixID >= comixSprites.Length) 
		{
			EndComix();
			return;
		}
		comixImage.sprite = comixSprites [currentComixID];
		comixText.text = XLocalization.Get(comixTexts [currentComixID]);
	}

	void EndComix()
	{
		comixShown = true;
		SaveComix ();
		Time.timeScale = 1;
		aS.Play();
		Destroy(gameObject);
	}

	public void ShowComix()
	{
		back.SetActive (true);
	}
}

/*
 * Two tests: a comic that pauses music and time, steps through its panels on mouse clicks, records
 * in PlayerPrefs that it was shown, and afterwards closes at once when used as a quest's ending;
 * and screenshots from the backslash key and from Take, numbered from 0.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ComixTests : SceneTest {

	[Fact]
	public void ComicPausesGameClicksThroughPanelsAndOnceSeenClosesAtOnce () {
		var music = new GameObject ("MMusic", typeof (AudioSource)).GetComponent<AudioSource> ();
		music.Play ();
		var comic = Prefab ("Comic", typeof (RectTransform));
		var script = comic.AddComponent<ComixScript> ();
		script.comixImage = Child<Image> (comic);
		script.comixText = Child<Text> (comic);
		script.comixSprites = new [] { new Sprite (), new Sprite () };
		// One key with a localized text and one missing, which shows as the key itself.
		script.comixTexts = new [] { "comix_1", "no_such_key" };
		new GameObject ("ComixShower", typeof (ComixShower)).GetComponent<ComixShower> ().comix = comic;
		Run (2);
		Assert.False (music.isPlaying);
		Assert.Equal (0, Time.timeScale);
		Assert.Same (script.comixSprites [0], script.comixImage.sprite);
		Assert.StartsWith ("Another night", script.comixText.text);
		// Mouse button 0 is down for the next frame only, since each frame clears pressed keys.
		Input.Press (0);
		Run (1);
		Assert.Equal ("no_such_key", script.comixText.text);
		Input.Press (0);
		Run (1);
		Assert.True (script == null && music.isPlaying && Time.timeScale == 1);
		Assert.Equal (1, PlayerPrefs.GetInt ("ComisShown"));
		var prefab = NewQuest ();
		prefab.endingComix = Prefab ("Ending", typeof (RectTransform)).transform;
		prefab.endingComix.gameObject.AddComponent<ComixScript> ().comixSprites = new Sprite [0];
		// With ComisShown already set, the ending comic is expected to open and then close after a
		// single frame.
		Accept (prefab).Completed (true);
		Assert.NotNull (panel.transform.GetComponentInChildren<ComixScript> ());
		Run (1);
		Assert.True (panel.transform.GetComponentInChildren<ComixScript> () == null && Time.timeScale == 1);
	}

	[Fact]
	public void BackslashAndTakeSaveNumberedScreenshots () {
		File.Delete ("Screenshot_0.png");
		File.Delete ("Screenshot_1.png");
		var log = new StringWriter ();
		// Console output is captured to look for the save message.
		System.Console.SetOut (log);
		var screenshot = new GameObject ("Screenshot", typeof (TakeScreenshot)).GetComponent<TakeScreenshot> ();
		Input.Press (KeyCode.Backslash);
		Run (1);
		screenshot.Take ();
		Assert.True (File.Exists ("Screenshot_0.png") && File.Exists ("Screenshot_1.png"));
		Assert.Contains ("Screenshot saved: Screenshot_1", log.ToString ());
	}
}

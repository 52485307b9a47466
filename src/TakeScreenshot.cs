/*
 * Saves numbered screenshots, with resolution multiplied by supersize, when Backslash is pressed
 * or from the context menu, also in edit mode.
 */
using UnityEngine;

[ExecuteInEditMode]
public class TakeScreenshot : MonoBehaviour 
{ 
	int screenshotIndex = 0; 
	public int supersize = 4;
	void Start () { } 
	void Update () { 
		if (Input.GetKeyDown(KeyCode.Backslash)) {
			Take (); 
		} 
	} 

	[ContextMenu("Take screenshot")] 
	public void Take () { 
		Application.CaptureScreenshot("Screenshot_" + screenshotIndex++ + ".png", supersize);
		Debug.Log("Screenshot saved: Screenshot_" + (screenshotIndex - 1)); 
	} 
}

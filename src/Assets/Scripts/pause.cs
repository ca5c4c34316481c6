/*
 * Pause screen whose buttons, or the Q and C keys, play a click sound and call the controller's
 * sQuit or sContinue.
 */
using UnityEngine;

[System.Serializable]
public class pause  : MonoBehaviour 
{
	
	public GUISkin mySkin;
	
	public masterScript ms;
	
	private int buttonY = 160;
	
	public AudioSource buttonSound;
	
	public void OnGUI () {
	GUI.skin = mySkin;
	
	GUI.Label (new Rect (70,  80, 350, 150), "Game Paused", "pauseText");
	
	if (GUI.Button (new Rect(100, buttonY, 100, 50),"Q - QUIT")) {
		buttonSound.Play();
		ms.sQuit ();
	}
	
	if (GUI.Button (new Rect(260, buttonY, 140, 50),"C - Continue")) {
		buttonSound.Play();
		ms.sContinue ();
	}
	
			
}
	
	/// <summary>
	/// Update still runs while Time.timeScale is 0, so these keys work during the pause.
	/// </summary>
	public void Update () {
		if (Input.GetKeyDown(KeyCode.Q)){
			buttonSound.Play();
			ms.sQuit();
		}
		if (Input.GetKeyDown(KeyCode.C)){
			buttonSound.Play();
			ms.sContinue();
		}
		
	}
}

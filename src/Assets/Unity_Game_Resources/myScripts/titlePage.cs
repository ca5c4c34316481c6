using UnityEngine;

/// <summary>
/// Title screen. It draws text labels and an invisible full-screen button that starts the game.
/// </summary>
[System.Serializable]
 
public class titlePage : MonoBehaviour
{
	public GUISkin mySkin;
	public masterScript ms;
	
	public AudioSource buttonSound;public titlePage()
	{
	}
	
	
	public virtual void  OnGUI (){
		
		/* skin is there, but i didn't really get time to implement it
		 * fuzzy green text and font etc
		 */ 
		GUI.skin = mySkin;
		
		/*
		 * Plain old text....
		 */
		GUI.Label( new Rect(0, 85, Screen.width, 30), "Click To Start", "plainText");
		  // Anchored 40 pixels above the bottom edge, so it follows the window height.
		  GUI.Label( new Rect(0, Screen.height-40, 160, 30), "By\nSam Porter", "plainText");
		  GUI.Label( new Rect(320, Screen.height-40, 180, 30), "Music\nLee Norton", "plainText"); 
		
		/*
		 * click anywhere on the screen to play
		 */
		if (GUI.Button( new Rect( 0, 0, Screen.width, Screen.height ), "", "playButton")) {
			// The button covers the whole screen, so a click anywhere plays the sound and calls
			// ms.sPlay.
			buttonSound.Play();
			ms.sPlay();
		}
	}
	
	
	/* I decided to use the OnGui and the gui button for the start, posibly becuase
	 I was thinking of animating the MrO or something after the start, or putting like,
	 a super cool 3D menu thingy behind the play thing.. but i ran out of time
	 
	 Use this function to listen for ANY key is pressesd, but to be honest,
	 the input Events in Unity suck... especially the move forward and strafing etc functions
	 i managed to make it work in stages, but it just was never production ready.
	 */
	public virtual void  Update_dontuse (){
		
		// Unity only calls Update by that exact name, so this runs only if something calls it
		// directly.
		if (Input.anyKey) {
			buttonSound.Play();
			ms.sPlay();
		}
	}
}

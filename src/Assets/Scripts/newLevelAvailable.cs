/*
 * Draws a bobbing "New Levels Available !" label on top of other GUI.
 */
using UnityEngine;

[System.Serializable]
public class newLevelAvailable  : MonoBehaviour 
{
	
	public GUISkin mySkin;
	
	private float yAdd = 0;
	
	private float x = 0;
	
	public void OnGUI () {
	GUI.skin = mySkin;
	GUI.depth = -100;
	// Phase advances 3 radians per second and wraps within 0 to 2π.
	x += 3*Time.deltaTime;
	x %= 2*Mathf.PI;
	yAdd = Mathf.Sin(x)*10;
	// Taking the negative absolute value makes the label bounce upward only, up to 10 pixels, once
	// every π/3 (about 1.05) seconds.
	yAdd = -Mathf.Abs(yAdd);
	
	GUI.color = new Color(1, 0.7f, 0.7f);
	
	GUI.Label(new Rect(220, 165+yAdd, 230, 60), "New Levels Available !", "redText");
	
	GUI.color = Color.white;
	
	}
	
}

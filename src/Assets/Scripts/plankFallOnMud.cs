/*
 * Drops a plank into mud after a trigger, playing a splash and impact sound once it sinks far
 * enough.
 */
using UnityEngine;

[System.Serializable]
public class plankFallOnMud  : MonoBehaviour 
{

	public Transform t;
	
	private float yvel;
	
	private float grav;
	
	private bool triggered;
	
	private float counter = 0;
	
	private int counterAdder = 0;
	
	public AudioSource splash;
	
	public AudioSource hitMud;
	
	private float pauseTime = 0.9f;
	
	private bool splashPlayed;
	
	public void OnTriggerEnter (Collider other) {
		if (!triggered){
			triggered = true;
			// counter does not advance until this is set, so the 0.9-second delay starts only
			// after the trigger.
			counterAdder = 1;
			grav = 0.2f;
		}
	}
	
	public void Update () {
		if (counter < pauseTime){
			counter += counterAdder*Time.deltaTime;
		}
		else {
			// Falling stops once the plank is below y = -5.
			if (t.position.y > -5){
				t.Translate(new Vector3(0, yvel*Time.deltaTime, 0));
				// Speed grows by grav each frame, so the drop accelerates.
				yvel = yvel - grav;
			}
			if (!splashPlayed){
				if (t.position.y < -0.08f){
					splashPlayed = true;
					// Random.value gives a volume between 0 and 1 for variety.
					splash.volume = Random.value;
					splash.Play();
					hitMud.Play();
				}
			}
		}
	}
	
	/// <summary>
	/// Clears all fall state so the plank waits again for the next trigger; its position is not
	/// restored here.
	/// </summary>
	public void sReset(){
		yvel = 0;
		grav = 0;
		triggered = false;
		splashPlayed = false;
		counter = 0;
		counterAdder = 0;
	}
}

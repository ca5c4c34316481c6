using UnityEngine;

[System.Serializable]
 
public class trigger_playSound : MonoBehaviour
{
	public Collider playerBodyCollider ;
	
	public AudioSource audioSourceToPlay ;
	
	public virtual void  OnTriggerEnter ( Collider other  ){
		// Play restarts the clip if the body enters again while it is still playing.
		if (other  == playerBodyCollider) {
			// ummm just play it ya lazzzy bugger!
			audioSourceToPlay.Play();
		}
		
	}
}

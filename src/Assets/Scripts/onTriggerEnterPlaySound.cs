/*
 * Plays the set audio source when the one chosen collider enters this trigger.
 */
using UnityEngine;

[System.Serializable]
public class onTriggerEnterPlaySound  : MonoBehaviour {
	
	public Collider otherCollider;
	
	public AudioSource audioSourceToPlay;
	
	public void OnTriggerEnter (Collider other) {
		if (other == otherCollider){
			audioSourceToPlay.Play();
		}
		
	}
	
}

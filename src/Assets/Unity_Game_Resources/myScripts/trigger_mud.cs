/*
 * Tells the player script when each wheel or the body enters or leaves mud. It keeps a flag per
 * part, so the squelch sound plays while any part is inside and stops once all three have left.
 */
using UnityEngine;

[System.Serializable]
 
public class trigger_mud : MonoBehaviour
{
	public playerControl playerScript;
	
	public Collider backWheelCollider;
	public Collider frontWheelCollider;
	public Collider bodyCollider;
	
	private   bool frontWheelInMud;
private   bool backWheelInMud;
private   bool bodyInMud;
	
	/// <summary>
	/// Each entry starts this sound only if it is idle, so several parts arriving together do not
	/// restart it.
	/// </summary>
	public AudioSource mudSound ;
	
	public virtual void  OnTriggerEnter ( Collider other  ){
		
		if (other  == backWheelCollider) {
			playerScript.setBackWheelInMud();
			backWheelInMud = true;
			
			// Play mud squidge sound
			if (!mudSound.isPlaying)
				mudSound.Play(); 
		}
		
		else if (other  == frontWheelCollider) {
			playerScript.setFrontWheelInMud();
			frontWheelInMud = true;
			
			if (!mudSound.isPlaying)
				mudSound.Play(); 
		}
		else if (other  == bodyCollider) {
			playerScript.setBodyInMud();
			bodyInMud = true;
			
			if (!mudSound.isPlaying)
				mudSound.Play(); 
		}
		
	}
	
	
	
	
	
	public virtual void  OnTriggerExit ( Collider other  ){
		if (other  == backWheelCollider) {
			playerScript.setBackWheelNormal();
			backWheelInMud = false;
		}
	
		else if(other == frontWheelCollider)
		{
		
			playerScript.setFrontWheelNormal();
			frontWheelInMud = false;
		}
		
		else if(other == bodyCollider)
		{
		
			playerScript.setBodyNormal();
			bodyInMud = false;
		}
		
		
		// Checked after every exit, including exits by unrelated colliders.
		if (!bodyInMud && !frontWheelInMud && !backWheelInMud) {
			mudSound.Stop();
		}
		
	}
	
	
	/// <summary>
	/// Stops the sound but leaves the mud flags as they are.
	/// </summary>
	public virtual void  sReset (){ mudSound.Stop(); }
}

using UnityEngine;

/// <summary>
/// Plays while the body has any z velocity. Volume is |z speed|, clamped by AudioSource to 0..1.
/// </summary>
[System.Serializable]
 
public class tyre_sound : MonoBehaviour
{
	public AudioSource tyreSound ;
	
	private float vel;
	
	public virtual void  Update (){
		vel = (transform.rigidbody.velocity.z);
		// only play the sound while the velocity is not zero
		if (transform.rigidbody.velocity.z != 0) {
			
			// see hen sound isnt playing, and play
			if (!tyreSound.isPlaying)
				tyreSound.Play();
			
			// I chose to use the builtin AudioSource volume
			// because the one on the audioclip AudioSoure
			// is just one larger, and as such this controls the speed
			// but it needs to alter with the speed of the GO
			tyreSound.volume = Mathf.Abs(transform.rigidbody.velocity.z);
			
			
			
		} else
			tyreSound.Stop();
	}
}

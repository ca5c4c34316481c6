using UnityEngine;

[System.Serializable]
 
public class tyre_moving : MonoBehaviour
{
	public Rigidbody tyre;
	
	public Collider backWheelCollider ;
public Collider frontWheelCollider ;



	
	public AudioSource tyreSound ;
	
	private   bool triggered ;
	
	private   Vector3 startPositon ;
	
	private   bool backWheelTouching;
private   bool frontWheelTouching;
	
	
	
	/// <summary>
	/// AudioSource volume is clamped to 0..1, so a z speed of 1 or more plays at full volume, and
	/// backward motion is silent.
	/// </summary>
	public virtual void Update (){
		// Have to use the aduo source until the audio clip
		// implements ocntros more accurateb with respect to its
		// intensity factor...volume
		tyreSound.volume = (tyre.velocity.z);
	}
	
	/// <summary>
	/// Pushes 500 along z on every physics step while either wheel is inside, so the push lasts as
	/// long as the contact.
	/// </summary>
	public virtual void  FixedUpdate (){
		if (!backWheelTouching && !frontWheelTouching) return;
		tyre.AddForce(new Vector3(0, 0, 500 ));
	}
	
	/// <summary>
	/// Clears the contact flags, so FixedUpdate stops pushing.
	/// </summary>
	public virtual void  sReset (){
		backWheelTouching = false;
		frontWheelTouching = false;
	}
	
	public virtual void  OnTriggerEnter ( Collider other  ){
		// apply to the wherle colliders
		if (other  == backWheelCollider)
		backWheelTouching = true; 
		
		else if (other  == frontWheelCollider)
		frontWheelTouching = true; 
		
		
	}
	
	public virtual void  OnTriggerExit ( Collider other  ){
		// apply to the wherle colliders
		if (other  == backWheelCollider)
		backWheelTouching = false; 
		
		else if (other  == frontWheelCollider)
		frontWheelTouching = false; 
		
	}
}

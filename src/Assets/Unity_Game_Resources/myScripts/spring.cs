using UnityEngine;

/// <summary>
/// Drives the wheels up and forward while a wheel or the body is inside this trigger. springForce
/// is zero otherwise, so FixedUpdate then adds no force.
/// </summary>
[System.Serializable]
 
public class spring : MonoBehaviour
{
	private playerControl playerScript;			
	
	private Collider backWheelCollider;
	private Rigidbody backWheelRigidbody;
		
	private Collider frontWheelCollider;
	private Rigidbody frontWheelRigidbody;
	
	private float springForce;
	 

	private Collider bodyCollider; 
	private Rigidbody bodyRigidbody;
	
	private   bool backWheelTouching;
private   bool frontWheelTouching;
private   bool bodyTouching;
	
	private   int sprungForce ;
	
	private   int maxAllowedVelocity ;
	
	public spring()
	{
		// sprungForce is the force switched on by any contact. maxAllowedVelocity caps the body's
		// upward speed, in units per second.
		sprungForce          = 2500;
		maxAllowedVelocity   = 6;
	}
	
	public virtual void  Start (){
		GameObject obj;
		
		// Get reference to player and control script
		obj				= GameObject.FindWithTag ("Player");
		// FindWithTag returns null when no object has the tag, so a missing tag makes Start throw
		// here.
		playerScript	= (playerControl)obj.GetComponent ("playerControl");
		
		// Get refernce to wheel collider and rigidbody
		obj					= GameObject.FindWithTag ("backWheel");
		backWheelCollider	= obj.collider;
		backWheelRigidbody	= obj.rigidbody;
		
		// Get refernce to wheel collider and rigidbody
		obj					= GameObject.FindWithTag ("frontWheel");
		frontWheelCollider	= obj.collider;
		frontWheelRigidbody	= obj.rigidbody;
		
		// Get reference to body collider and rigidbody
		obj			= GameObject.FindWithTag ("MrOBodyCollider");
		bodyCollider		= obj.collider;
		
		// Get reference to player rigidbody
		obj = GameObject.FindWithTag ("Player");
		bodyRigidbody = obj.rigidbody;
		
	}
		
		/*
		 * Always fired before collisions are processed!
		 */
		public virtual void  FixedUpdate (){
			
			// Add upward and forward force to the wheel
			frontWheelRigidbody.AddForce(new Vector3( 1.5f, 1, 0)*springForce);
			backWheelRigidbody.AddForce (new Vector3( 1.5f, 1, 0)*springForce);	
		
		// Stop MrO from spinning after a collision
			if (springForce != 0) {
				// Runs on every physics step while the force is on, so the body cannot build up
				// spin until every part has left.
				bodyRigidbody.angularVelocity =  Vector3.zero;
			}
		
		
		// Was going to use a dynamic material thing to set the max allowed velocity on the first spring
		// but, it was cool just capping it like this :)
		if (bodyRigidbody.velocity.y > maxAllowedVelocity)
		{
			// velocity is a struct copy, so it is changed and written back. For example, (3, 9, 0)
			// becomes (3, 6, 0).
			Vector3 velocity = bodyRigidbody.velocity;
			velocity.y = maxAllowedVelocity;
			bodyRigidbody.velocity = velocity;
		}
		
	}
	
	public virtual void  OnTriggerEnter ( Collider other  ){
		if (other  == frontWheelCollider) {
			// Any contact sets the full force, giving 2500 * (1.5, 1, 0) = (3750, 2500, 0) on each
			// wheel.
			springForce = sprungForce;
			frontWheelTouching = true;
		}
		
		if (other  == backWheelCollider) {
			springForce = sprungForce;
			backWheelTouching = true;
		}
		
		// Stop MrO from sinking into the floor after a collision
		if (other  == bodyCollider) {
			springForce = sprungForce;
			bodyTouching = true;
		}
		
		// Plays on every collider that enters, not only the wheels and body.
		audio.Play();
		
	}
	
	/// <summary>
	/// The else-if means one exit clears at most one flag. The force drops only once all three are
	/// clear.
	/// </summary>
	public virtual void  OnTriggerExit ( Collider other  ){
		if (other  == frontWheelCollider) {
			frontWheelTouching = false;
		} else if (other == backWheelCollider) {
			backWheelTouching = false;
				} else if (other == bodyCollider) {
					bodyTouching = false;
		}
		
		// Switching off a force here means that the spring
		// force is removed from the rigidbody forces list
		// fast rather than waiting for the trigger script to
		// do it when it falls nicely to the bottom
		if (!frontWheelTouching && !backWheelTouching && !bodyTouching)
		{
			springForce = 0;
		}
		
	}
	
	/// <summary>
	/// Clears the force and all contact flags, so the next FixedUpdate adds nothing.
	/// </summary>
	public virtual void  sReset (){
		springForce = 0;
		frontWheelTouching = false;
		backWheelTouching = false;
		bodyTouching = false;
	}
}

/*
 * Gives a rigidbody one push along +z the first time either player wheel enters this trigger. The
 * colliders are found by tag in Start. A latch blocks further pushes until sReset clears it.
 */
using UnityEngine;

[System.Serializable]
 
public class trigger_moveTire : MonoBehaviour
{
	private playerControl playerScript;
	
	private Collider backWheelCollider;
	private Collider frontWheelCollider;
	private Collider bodyCollider;
	
	public Rigidbody rigidBodyToEffect ;
	
	public float forceToApplyZ ;
	
	private   bool alreadyTriggered ;
	
	public   trigger_moveTire()
	{
		forceToApplyZ        = 3000;
	}
		/// <summary>
		/// Looks objects up by tag, so every tag used here must exist in the scene.
		/// </summary>
		public virtual void  Start (){
			GameObject obj;
			obj            			=  GameObject.FindWithTag( "Player" );
			playerScript   			= (playerControl)obj.GetComponent( "playerControl" );
			
			obj           			= GameObject.FindWithTag( "backWheel" );
			backWheelCollider   	= obj.collider;
			
			obj           			= GameObject.FindWithTag( "frontWheel" );
			frontWheelCollider   	= obj.collider;
			
			obj          			= GameObject.FindWithTag( "MrOBodyCollider" );
			bodyCollider 			= obj.collider;
		}
		
		/*
		 * Push the tire when a wheel enters the trigger
		 */
		public virtual void  OnTriggerEnter ( Collider other  ){
			// Once latched, every later entry is ignored.
			if (alreadyTriggered)
			{
				return;

			}
		
			else
			{
				if (other  == backWheelCollider ||
					other  == frontWheelCollider)
				{
					// A single impulse-like call made in one frame, not a force that continues
					// over time.
					rigidBodyToEffect.AddForce(new Vector3(0,0,forceToApplyZ));
					alreadyTriggered = true;
				}
				
			}
			
		}
		
		/*
		 * other parts of the body are ignored
		 */
		public virtual void  OnTriggerExit ( Collider other  ){
			// No exit case changes any state.
			if (other  == backWheelCollider) return;
			
			else if (other  == frontWheelCollider) return;
		
			else if (other  == bodyCollider) {
			}
			
		
		}
		
		/// <summary>
		/// Re-arms the push, for example when the level restarts.
		/// </summary>
		public virtual void  sReset (){ alreadyTriggered = false; }
}

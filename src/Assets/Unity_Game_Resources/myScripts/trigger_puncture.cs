/*
 * Tells the player script that a wheel is punctured when that wheel enters this trigger. The
 * wheels are found by tag in Start.
 */
using UnityEngine;

[System.Serializable]
 
public class trigger_puncture : MonoBehaviour
{
	private playerControl playerScript;
	
	private Collider backWheelCollider;
	private Collider frontWheelCollider;
	
	public virtual void  Start (){
		GameObject obj;
		obj            			= GameObject.FindWithTag( "Player" );
		playerScript   			= (playerControl)obj.GetComponent( "playerControl" );
		
		obj           			= GameObject.FindWithTag( "backWheel" );
		backWheelCollider   	= obj.collider;
		
		obj           			= GameObject.FindWithTag( "frontWheel" );
		frontWheelCollider   	= obj.collider;
	}
	
	/// <summary>
	/// The two tests are separate ifs, although a collider can only ever match one of them.
	/// </summary>
	public virtual void  OnTriggerEnter ( Collider other  ){
		if (other  == backWheelCollider) {
			playerScript.setPunctureBackWheel();
		}
		
		if (other  == frontWheelCollider) {
			playerScript.setPunctureFrontWheel();
		}
		
	}
}

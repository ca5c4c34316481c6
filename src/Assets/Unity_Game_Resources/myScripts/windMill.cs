using UnityEngine;

[System.Serializable]
 
public class windMill : MonoBehaviour
{
	public Transform collisionHub;
	public Transform sailsMesh;
	
	
	private   int speed ;
	
	
	private Quaternion originalSailRotation;
	private Quaternion originalCollisionHubRotation;
	
	public   windMill()
	{
		// 30 degrees per second is one full turn every 12 seconds for both sails and hub.
		speed = 30;
	}
	/// <summary>
	/// Captured in Awake, before any Update turns them, so sReset restores the scene's starting
	/// pose.
	/// </summary>
	public virtual void  Awake (){
		// save teh rotation angles when the game starts
		originalSailRotation             = this.sailsMesh.rotation;
		originalCollisionHubRotation     = this.collisionHub.rotation;
	}
	
	
	public virtual void  Update (){
		// mill sails rotation
		this.sailsMesh.Rotate(new Vector3 (0,0,speed)*Time.deltaTime);
		
		// The hub turns about its local x while the sails turn about local z, at the same rate.
		this.collisionHub.Rotate(new Vector3 (speed,0,0)*Time.deltaTime);
	}
	
	public virtual void  sReset (){
		// reset rotation of sails
		this.sailsMesh.rotation = originalSailRotation;
		// reset rotationg of collision hubj (its a cylinder to be precisde!_
		this.collisionHub.rotation = originalCollisionHubRotation;
	}
}

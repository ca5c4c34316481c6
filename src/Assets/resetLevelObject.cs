using UnityEngine;

[System.Serializable]
public class resetLevelObject : MonoBehaviour {

	
	//	on awake we set up our variables
	public void Awake(){
		// This world pose is what sReset restores when playerControl broadcasts it.
		startRotation=transform.rotation;
		startPosition=transform.position;
	}
	
	
	
	private Quaternion startRotation;
	private Vector3 startPosition;
	
	
	//	single function to reset to the saved starting position
	public void sReset () 
	{
		transform.rotation=startRotation;
		transform.position=startPosition;
		
		// Kinematic bodies only get their pose reset.
		if(rigidbody && !rigidbody.isKinematic){
			rigidbody.velocity=Vector3.zero;
			rigidbody.angularVelocity=Vector3.zero;
		}
	}
	
	
	
}

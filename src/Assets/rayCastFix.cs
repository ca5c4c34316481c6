/*
 * Stops a fast rigidbody from passing through layer-8 colliders. When one physics step moves it
 * farther than its diameter, it raycasts along its velocity and, on a hit, jumps to resetPoint.
 */
using UnityEngine;

[System.Serializable]
public class rayCastFix : MonoBehaviour {

	public Transform resetPoint;
	
	float diameter=0.26f;
	
	RaycastHit hit;
	
	float distanceThisFrame;
	
	Vector3 direction;
	
	
	int layerMask=1<<8;
	
	public void FixedUpdate () {
		
		distanceThisFrame= rigidbody.velocity.magnitude*Time.deltaTime;
		
		// At a 0.02 s step, this needs a speed above 13 units/s.
		if(distanceThisFrame>diameter){
			direction=rigidbody.velocity.normalized;
			if(Physics.Raycast(transform.position, direction,out hit ,distanceThisFrame,layerMask)){
				transform.position=resetPoint.position;
				
				
				
				
				print ("happend:"+hit.collider.gameObject.name);
			}
		}
		
	}
	
	
	public void OnDrawGizmos(){
		Gizmos.color=Color.red;
		Gizmos.DrawRay(transform.position,direction);
	}
	
}

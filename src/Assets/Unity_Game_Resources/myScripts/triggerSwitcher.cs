using UnityEngine;

/// <summary>
/// Turns every object in colliders on while a non-player object is inside this trigger, and all of
/// them off when one leaves.
/// </summary>
[System.Serializable]
 
public class triggerSwitcher : MonoBehaviour
{
	public GameObject player;
	
	/* The all powerful array............*/
	public GameObject [] colliders;
	
	private   int collidersLength;
	
	
	// Use the start function over the awake
	// it seems that scripts aren't started
	// in the order they are cretaed
	public virtual void  Start (){
		// The length is cached here, so resizing the array after Start is not seen by the loops. A
		// null entry throws.
		collidersLength = colliders.Length;
		switchOffColliders();
	}
	
	
	public virtual void  sReset (){ switchOffColliders(); }
		
	public virtual void  switchOffColliders (){
		for (int i=0;i<collidersLength;i++)
		{
			colliders[i].active = false;
		}
	}
	
	public virtual void  OnTriggerEnter ( Collider other  ){
		
		
		
		// skip the player collider
		// he doesnt have a trigger component, using the
		// tag to identify
		if (other.gameObject.CompareTag ("Player") ) return;
		
		for (int i=0;i<collidersLength;i++)
		{
			colliders[i].active = true;
		}
	}
	
	public virtual void  OnTriggerExit ( Collider other  ){
		
		// Unlike the player ANY other object going through the bushes will trigger the
		// current collider.
		if (other.gameObject.CompareTag ("Player") ) return;
		// One non-player exit switches everything off, even if another non-player object is still
		// inside.
		switchOffColliders();
		
	}
}

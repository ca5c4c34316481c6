/*
 * When the one chosen collider enters, sends a named message to a target object; a missing
 * receiver is tolerated.
 */
using UnityEngine;

[System.Serializable]
 
public class trigger_function : MonoBehaviour
{
	public Collider triggerCollider ;
	
	public GameObject gameObjectToMessage ;
	
	public string functionNameString ;
	

	
	public virtual void  OnTriggerEnter ( Collider other  ){
		if (other  == triggerCollider) {
			gameObjectToMessage.SendMessage (functionNameString,SendMessageOptions.DontRequireReceiver);
		}
		
	}
}

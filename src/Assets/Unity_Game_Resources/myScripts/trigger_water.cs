/*
 * On first entry, stops the player's camera processing. After one second it resets the player and
 * then re-arms itself.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
 
public class trigger_water : MonoBehaviour
{
	public playerControl playerScript;
	
	public   bool alreadyTriggered;
	
	
	
	
	
	public virtual void  sReset (){ alreadyTriggered = false; }
	
	public virtual IEnumerator  OnTriggerEnter ( Collider other  ){
		
		// Trigger fire once only
		if (alreadyTriggered) yield break;
		alreadyTriggered = true;
		
		playerScript.setShouldProcessCamera(false);
		
		
		
		
		// As a coroutine, it resumes here one second later.
		yield return new WaitForSeconds (1);
		
		
		playerScript.sReset();
		
		alreadyTriggered = false;
	}
}

/*
 * Any trigger entry asks playerControl to play sound soundID.
 */
using UnityEngine;

[System.Serializable]
public class setPlaySound : MonoBehaviour {

	public playerControl playerScript;
	
	public int soundID=1;
	
	public void OnTriggerEnter(Collider other){
		playerScript.setPlaySound(soundID);
	}
}

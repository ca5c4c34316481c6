/*
 * Follows playerTransform at the offset captured in Start or sReset, easing x toward 17 plus 1.5
 * times the player's recorded z velocity.
 */
using UnityEngine;

[System.Serializable]
public class processCamera : MonoBehaviour {

	public Transform playerTransform;
	public playerControl playerScript;
	
	int cameraOriginalZoom;
	float cameraOriginalZ;
	
	Vector3 cameraOffset;

	public void Start () {
		
		sReset();
		
	}
	
	
	public void sReset () 
	{
		cameraOriginalZoom=(int)transform.localPosition.x;
		cameraOriginalZ=17;
		
		cameraOffset=transform.position-playerTransform.position;
	}
	
	
	public void LateUpdate () 
	{
		// Unlike ProcessCamera, there is no floor at 17 here.
		cameraOffset.x=Mathf.Lerp(cameraOffset.x,17+playerScript.vel.z*1.5f,Time.deltaTime*0.6f);
		
		transform.position=playerTransform.position+cameraOffset;
	}
	
	
}

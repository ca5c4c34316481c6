/*
 * Moves this object to the set x, y, z position once, on the first LateUpdate after it starts or
 * is reset through sReset.
 */
using UnityEngine;

[System.Serializable]
public class moveStartPosition  : MonoBehaviour {

	public float x = 0.13f;
	public float y = 0.69f;
	public float z = 3.65f;

	private bool alreadyRun;
	
	public void LateUpdate () {
		if (alreadyRun){
			return;
		}
		else{
			alreadyRun = true;
		}
		transform.position = new Vector3(x, y, z);
	}
	
	public void sReset () {
		alreadyRun = false;
	}
	 
}

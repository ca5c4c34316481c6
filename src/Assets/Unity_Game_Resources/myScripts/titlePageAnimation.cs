/*
 * Animates the title scene. Two ground planes scroll toward -z and jump back once they pass the
 * far end, the two wheels spin and two clouds drift and wrap. Update scales every step by
 * Time.deltaTime, so speeds are per second.
 */
using UnityEngine;

[System.Serializable]
 
public class titlePageAnimation : MonoBehaviour
{
	/* The scene is  just a plane with a texture
	 * it just moves in a circle using 2 planes.
	 * Wasted really because there is only a title screen........
	 */
	public GameObject scene1;
	public GameObject scene2;
	public GameObject cloud1;
	public GameObject cloud2;
	public GameObject wheelFront;
	public GameObject wheelBack;
	
	
	/// <summary>
	/// At 4 units per second over the -40 to 40 range, one plane loops every 20 seconds.
	/// </summary>
	private   float sceneSpeed ;
	
	private   float sceneLength ;
	
	private   int wheelSpeed ;
	
	
	public   titlePageAnimation()
	{
		sceneSpeed          = 4;
		sceneLength         = 40;
		wheelSpeed          = 180;
	}
	
	public virtual void  Start (){}
	
	public virtual void  FixedUpdate (){
		
	}
	
	public virtual void  Update (){
		scene1.transform.Translate( new Vector3(0, 0, -sceneSpeed )*Time.deltaTime);
		scene2.transform.Translate( new Vector3(0, 0, -sceneSpeed )*Time.deltaTime);
		
		// The wrap test reads world z, while Translate moves the plane along its own axes.
		if (scene1.transform.position.z <= -sceneLength) {
			Vector3 position1 = scene1.transform.position;
			position1.z = sceneLength;
			scene1.transform.position = position1;
		}
		if (scene2.transform.position.z <= -sceneLength) {
			Vector3 position2 = scene2.transform.position;
			position2.z = sceneLength;
			scene2.transform.position = position2;
		}
		
		// Spins each wheel 180 degrees per second about its local z axis.
		wheelBack.transform.Rotate(new Vector3(0,0,wheelSpeed)*Time.deltaTime);
		wheelFront.transform.Rotate(new Vector3(0,0,wheelSpeed)*Time.deltaTime);
		
		
		
		// The cloud moves along its local x axis, but the wrap tests world z. A cloud that goes
		// below -50 is moved to 50, and cloud2 below -70 is moved to 70.
		cloud1.transform.Translate(new Vector3(2,0,0)*Time.deltaTime);
		if (cloud1.transform.position.z < -50) {
			Vector3 cloudPosition1 = cloud1.transform.position;
			cloudPosition1.z = 50;
			cloud1.transform.position = cloudPosition1;
		}
		
		
		cloud2.transform.Translate(new Vector3(1,0,0)*Time.deltaTime);
		if (cloud2.transform.position.z < -70) {
			Vector3 cloudPosition2 = cloud2.transform.position;
			cloudPosition2.z = 70;
			cloud2.transform.position = cloudPosition2;
		}
		
	}
}

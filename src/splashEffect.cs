using UnityEngine;

[System.Serializable]
public class splashEffect : MonoBehaviour {

	public Collider playerBodyCollider;//the player bodycollider gameobject
	
	public Transform[] drops;//transform references for each drop
	
	float variationY=0.5f;//how high up we want the object to seem to bob when we're splashing
	
	//updateable variabes (for efficiency)
	
	Transform currentDrop;
	
	int i;
	
	Vector3 originalPosition;
	
	bool splashOn=false;//is the splash currenlty active?
	
	public void Start () {
		
		originalPosition=transform.position;
		
		resetDrops();
	
	}
	
	
	public void resetDrops () 
	{
		
		transform.position=originalPosition;
		
		splashOn=false;
		
		//randomize the direction of each splash, and reset the position based on variationY to create a bobbing effect
		for(i=0;i<drops.Length;i++){
			// Drops are spaced 0.1 apart along z from -0.5, so drop 5 sits at 0, with a random
			// depth down to -0.5 and a tilt of -20 to 20 degrees.
			drops[i].localPosition=new Vector3(0,0-variationY*Random.value,-0.5f+0.1f*i);
			float zRot=-20+40*Random.value;
			Vector3 dropAngles=drops[i].eulerAngles;
			dropAngles.z=zRot;
			drops[i].eulerAngles=dropAngles;
			drops[i].gameObject.active=false;
		}
		
	}
	
	
	public void OnTriggerEnter(Collider other){
		if(other==playerBodyCollider){
			doSplash();
		}
	}

	public void doSplash () 
	{
		
		//activate all the drops
		for(i=0;i<drops.Length;i++){
			drops[i].gameObject.active=true;
		}
		
		Vector3 splashPosition=transform.position;
		// The splash moves to the player's z so it appears where the body entered.
		splashPosition.z=playerBodyCollider.transform.position.z;
		transform.position=splashPosition;
		
		splashOn=true;
		
	}
	
	
	public void Update () {
		
		//if the splash is on
		
		if(splashOn){
			
			//process each drop
			for(i=0;i<drops.Length;i++){
				//get a reference to the current drop
				currentDrop=drops[i];
				
				//move the objects upward
				currentDrop.Translate(new Vector3(0,5,0)*Time.deltaTime);
				
				//spin the objects (-ve rotation clockwise, so if we have set the splash up vertically, and it can be viewed 
				//left to right,  then we would want to flip spin between rotations
				if(i<5){
				// Drops 0 to 4 spin clockwise at one turn per second, the rest the other way.
				currentDrop.Rotate(new Vector3(0,0,-360)*Time.deltaTime);
				}
				else{
				currentDrop.Rotate(new Vector3(0,0,360)*Time.deltaTime);
				}
				
				//if the objects have dropped below their bobbing level, then reset them
				
				if(currentDrop.localPosition.y<-variationY){
				// One drop below -variationY resets every drop and ends the splash.
				resetDrops();
				}
				
				
			}
			
		}
		
		
		
		
	}
	
	
}

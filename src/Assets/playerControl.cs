/*
 * Drives a physics bicycle. ProcessTouches reads the keyboard axes each frame into tilt, drive and
 * brake state, and FixedUpdate turns that state into torque. Every third Update refreshes the
 * timer, pedal animation speed, sounds and the basket flash. Other objects report ground contact,
 * collisions, punctures, mud and items leaving the basket through the public setters, which change
 * flags or drag values that sReset later restores from the values cached in init. LateUpdate keeps
 * the camera following the bike and tilts the rider's head. LevelFinished plays a happy or sad
 * reaction and then reports the time to masterScript.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class playerControl : MonoBehaviour {

	int buttonWidth=150;
	int buttonHeight=200;
	int buttonY=320-200;
	int screenWidth=480;
	/// <summary>
	/// Drive request: 1 while forward input is held, otherwise 0. ProcessTouches sets it and
	/// FixedUpdate consumes and clears it.
	/// </summary>
	public int direction;
	
	Rect buttonARect=new Rect(0,320-200,150,320);
	/// <summary>
	/// 1 while the Vertical axis is negative; FixedUpdate then zeroes both wheels' spin as a brake.
	/// </summary>
	int buttonAState=0;
	
	Rect buttonBRect=new Rect(0,0,70,70);
	int buttonBState=0;
	
	Rect buttonDRect=new Rect(480-150,320-200,150,200);
	
	Rect buttonCRect=new Rect(480-70,0,70,70);
	int buttonCState=0;
	
	Rect pauseRect=new Rect(430,0,50,50);

	int count=0;
	int countIndex;
	Touch touch;
	int fingerId;
	Vector2 pos;
	
	/// <summary>
	/// Lean input of -1, 0 or 1 from the Horizontal axis, used both for body torque and for the
	/// head angle.
	/// </summary>
	float tilt;

	public Rigidbody backWheel;
	public GameObject backWheelPunctured;
	public GameObject backWheelNormal;
	public GameObject frontWheelPunctured;
	public GameObject frontWheelNormal;
	public Rigidbody frontWheel;
	public Transform gameCamera;
	
	
	public Transform helper;
	
	
	public GameObject onion;
	public GameObject baguette;
	public GameObject cheese;

	public GameObject bloke;

	
	public masterScript ms;
	
	
	
	public Transform itemStartPoint1;
	public Transform itemStartPoint2;
	
	

	
	public GameObject gameRoot;

	public Transform head;
	
	public GameObject bodyCollider;
	
	public timer timerScript;
	
	public Transform backdrop;
	
	public GameObject levelRootObject;
	
	public GameObject basketFlash;
	
	
	public AudioSource chainSound;
	public AudioSource pedalSound;
	
	public AudioSource bang1Sound;
	public AudioSource bang2Sound;
	public AudioSource oofSound;
	public AudioSource wheelTurningSound;
	public AudioSource woohoo;
	
	public AudioSource hmmm;
	public AudioSource burstSound;
	public AudioSource complainSound;
	
	
	
	/// <summary>
	/// Body velocity captured each physics step; the camera code reads its z to pull the view back
	/// at speed.
	/// </summary>
	public Vector3 vel=Vector3.zero;
	
	int brakeEnergy=120;
	
	int brakeForce=0;
	
	int topRPM=300;
	
	
	AnimationState pedalAnimation;
	
	int accelForce=90;
	
	int tiltForce=2500;
	int maxTiltVel=10;
	
	float oldTilt;
	float newTilt;
	
	float backWheelAngVelX;
	float frontWheelAngVelX;
	
	
	bool backWheelOnGround;
	bool frontWheelOnGround;
	
	
	
	/// <summary>
	/// Cached in init so the normal setters and sReset can undo mud and puncture drag.
	/// </summary>
	float originalWheelAngularDrag;
	float originalWheelDrag;
	
	int punctureAngularDrag=10;
	
	
	bool frontWheelHasPuncture;
	bool backWheelHasPuncture;
	
	float originalMainRigidbodyAngularDrag;
	float originalMainRigidbodyDrag;
	
	
	Vector3 cameraOffset;
	
	
	float normalizedSpeed;
	float normalizedVelY;
	
	
	int cameraOriginalZoom;
	float cameraOriginalZ;
	
	
	bool shouldProcessCamera=true;
	
	
	
	/// <summary>
	/// When false, driving, timing and lean torque stop. sReset sets it true and LevelFinished sets
	/// it false.
	/// </summary>
	bool allowInput;
	
	
	
	
	
	
	/// <summary>
	/// Counts Update calls so the slower per-frame work runs only on every third frame.
	/// </summary>
	int updateCounter=0;


	
	
	float levelTime=0;
	float levelStartTime=0;
	
	
	
	float countDownStart=30;
	
	
	/// <summary>
	/// ItemFellOut clears these and ItemBackIn sets them; all three true means the basket is full.
	/// </summary>
	bool baguetteInBasket=true;
	bool onionInBasket=true;
	bool cheeseInBasket=true;
	
	float basketTimer=0;
	
	
	int wheelInMudAngularDrag=15;
	int wheelInMudDrag=20;
	int bodyInMudAngularDrag=20;
	int bodyInMudDrag=5;

	
	//	on awake we set up our variables
	public void Awake(){
		init();
	}
	
	
	
	
	public void Start () 
	{
			GetAnimations();
	}
	
	
	
	public void init(){
		
		originalWheelAngularDrag=backWheel.angularDrag;
		originalWheelDrag=backWheel.drag;

		originalMainRigidbodyAngularDrag=rigidbody.angularDrag;
		originalMainRigidbodyDrag=rigidbody.drag;
		
		// Only the whole-number part of the camera's local x is kept; sReset restores the x offset
		// from it.
		cameraOriginalZoom=(int)gameCamera.localPosition.x;
		
		
		cameraOriginalZ=gameCamera.localPosition.z;
		
		GetAnimations();
		
		//	place the center of mass
		rigidbody.centerOfMass=helper.localPosition;
		
		// World offset between camera and bike, which ProcessCamera re-applies every LateUpdate.
		cameraOffset=gameCamera.position-transform.position;
	}

	
	
	public void GetAnimations(){
		pedalAnimation=bloke.animation["pedal"];
	}
	
	
	
	public void Update () 
	{
		ProcessTouches();
		
			updateCounter++;
		// At 60 fps these four calls run 20 times a second.
		if(updateCounter==3){
		ProcessTimer();
		ProcessAnimation();
		ProcessSound();
		ProcessCheckBasket();
		updateCounter=0;
		}
		
	}
	
	public void ProcessCheckBasket(){
		if(baguetteInBasket && onionInBasket && cheeseInBasket){
			
			basketFlash.active=false;
			
			
		}
		else{
			// This runs only every third frame, so adding three frames' worth of deltaTime keeps
			// basketTimer close to real seconds. The flash stays off for about 0.2 s, stays on
			// until 0.4 s, and then the cycle restarts.
			basketTimer+=Time.deltaTime*3;
			if(basketTimer<=0.2f){
			basketFlash.active=false;
			}
			else{
			basketFlash.active=true;
			if(basketTimer>0.4f){
			basketTimer=0;
			}			
			}
		}
	}
	


	public void ProcessCamera () 
	{
		// Eases the x offset toward 17 plus 1.5 times forward speed. For example, vel.z 10 gives a
		// target of 32, and the offset is never allowed below 17.
		cameraOffset.x=Mathf.Lerp(cameraOffset.x,17+vel.z*1.5f,Time.deltaTime*0.6f);
		if(cameraOffset.x<17){
			cameraOffset.x=17;
		}
		gameCamera.position=transform.position+cameraOffset;
	}
	
	
	
	//	We process the camera and the driver's head tilt here
	
	public void LateUpdate(){
	


		if(shouldProcessCamera){
			ProcessCamera();
		}
	
	
	
		// The head only follows tilt after a change of more than 0.02, so it holds still while the
		// input is steady.
		if(Mathf.Abs(oldTilt-tilt)>0.02f){
		newTilt=tilt;
		}
		
		// Tilt 1 gives 17.15+55 = 72.15 degrees, tilt 0 gives 17.15, and tilt -1 gives -37.85.
		float zAdd=17.15f+55*newTilt;
		
		
		Vector3 headAngles=head.localEulerAngles;
		headAngles.z=zAdd;
		head.localEulerAngles=headAngles;
		
		oldTilt=tilt;
	}
	
	
	public void ProcessBackdrop () 
	{
		Vector3 backdropPosition=backdrop.position;
		// Keeps the backdrop level with the bike along z while leaving its x and y fixed.
		backdropPosition.z=transform.position.z;
		backdrop.position=backdropPosition;
	}
	
	
	
	
	
	
	
	/// <summary>
	/// ProcessSound silences the pedal sound while both ground flags are false.
	/// </summary>
	public void setBackWheelOnGround(bool state){
		backWheelOnGround=state;
	}
	
	public void setFrontWheelOnGround(bool state){
		frontWheelOnGround=state;
	}
	
	
	public void setPunctureBackWheel () 
	{
		// A wheel bursts only once; repeat calls return until sReset clears the flag.
		if(backWheelHasPuncture){
			return;
		}
		
		
		backWheelHasPuncture=true;
		
		
		// Raises spin drag to 10 so the flat wheel resists rolling; setBackWheelNormal or sReset
		// put back the cached value.
		backWheel.angularDrag=punctureAngularDrag;
		
		backWheelPunctured.SetActiveRecursively(true);
		backWheelNormal.active=false;
		burstSound.Play();
		// A complaint already playing is not restarted, so two bursts in quick succession give one
		// complaint.
		if(!complainSound.isPlaying){
		complainSound.Play();
		}
	}
	
	
	
	public void setPunctureFrontWheel () 
	{
		if(frontWheelHasPuncture){
			return;
		}
		
		
		
		frontWheelHasPuncture=true;
		
		frontWheel.angularDrag=punctureAngularDrag;
		
		frontWheelPunctured.SetActiveRecursively(true);
		frontWheelNormal.active=false;
		burstSound.Play();
		if(!complainSound.isPlaying){
		complainSound.Play();
		}
		
	}
	
	/// <summary>
	/// Mud values replace the current drag outright, and setBackWheelNormal returns it to the
	/// values cached in init.
	/// </summary>
	public void setBackWheelInMud(){
		backWheel.angularDrag=wheelInMudAngularDrag;
		backWheel.drag=wheelInMudDrag;
	}
	
	public void setFrontWheelInMud(){
		frontWheel.angularDrag=wheelInMudAngularDrag;
		frontWheel.drag=wheelInMudDrag;
	}
	
	
	public void setBackWheelNormal(){
		backWheel.angularDrag=originalWheelAngularDrag;
		backWheel.drag=originalWheelDrag;
	}
	
	public void setFrontWheelNormal(){
		frontWheel.angularDrag=originalWheelAngularDrag;
		frontWheel.drag=originalWheelDrag;
	}
	
	/// <summary>
	/// Same replacement for the main body; setBodyNormal undoes it.
	/// </summary>
	public void setBodyInMud(){
		rigidbody.angularDrag=bodyInMudAngularDrag;
		rigidbody.drag=bodyInMudDrag;
	}
	
	
	public void setBodyNormal(){
		rigidbody.angularDrag=originalMainRigidbodyAngularDrag;
		rigidbody.drag=originalMainRigidbodyDrag;
	}
	
	
	
	public void ProcessAnimation () 
	{
		
		// Pedalling speed follows rear-wheel spin only while driving. For example, spin 20 at dt
		// 0.0167 gives 3.3, which is clamped to 3. With direction 0 the result is 0 and the legs
		// stop.
		pedalAnimation.speed=Mathf.Clamp(backWheel.angularVelocity.x*10*Time.deltaTime*direction,0,3);
		
	}
	
	
	
	public void ProcessSound(){
		// Forward speed is scaled so that 15 units/s maps to 1; for example, 7.5 gives pedal
		// volume 0.5 and pitch 0.75.
		normalizedSpeed=Mathf.Abs(rigidbody.velocity.z/15);
		
		
		backWheelAngVelX=backWheel.angularVelocity.x;
		
		
		
		// The chain sound plays only while coasting with the rear wheel turning forward faster
		// than 1.
		if(direction==0 && backWheelAngVelX>1){
			chainSound.volume=0.1f+normalizedSpeed;
			chainSound.pitch=0.8f+backWheelAngVelX*0.01f;
		}
		else{
			chainSound.volume=0;
		}
		
		
		if(direction!=0){
			// Volume grows with rear spin; for example, a spin of 100 gives 0.1.
			wheelTurningSound.volume=backWheelAngVelX*0.001f;
			if(!wheelTurningSound.isPlaying){
				wheelTurningSound.Play();
			}
		}
		else{
			wheelTurningSound.Stop();
		}
		
		// The pedal sound needs at least one wheel on the ground.
		if(backWheelOnGround || frontWheelOnGround){
			pedalSound.volume=normalizedSpeed;
			pedalSound.pitch=0.5f+0.5f*normalizedSpeed;
			
		
		}
		else{
			pedalSound.volume=0;
		}
		
		
		
		
		
	}
	
	
	
	public void setPlaySound(int sound){
		// Only sound 1 is handled; any other ID does nothing.
		switch(sound){
			case 1:
			if(!oofSound.isPlaying){
			oofSound.Play();
			}
			break;
			
		}
	}
	
	
	public void backWheelCollided(float yVel){
		// A hit while the bang is still playing is ignored, so volume is set only when a new play
		// starts; for example, yVel -2 gives 0.45.
		if(!bang1Sound.isPlaying){
			bang1Sound.Play();
			bang1Sound.volume=0.05f+Mathf.Abs(yVel*0.2f);
		}
	}
	
	
	public void frontWheelCollided(float yVel){
		if(!bang2Sound.isPlaying){
			bang2Sound.Play();
			
			// Unlike the rear wheel, yVel is used here unscaled and signed.
			bang2Sound.volume=0.05f+yVel;
		}
	}
	
	
	
	public void FixedUpdate () 
	{
		
		//forward drive	
		
		if(direction==1){
			// Torque is added only while the sum of x and z speed is under 10, which caps how fast
			// pedalling can push the bike.
			if(rigidbody.velocity.x+rigidbody.velocity.z<10){
			backWheel.AddRelativeTorque(new Vector3(200,0,0));
			}
		}
		
		
		
		//	turning
		if(allowInput){
		// Lean torque is skipped once the body spins faster than 3 about x, limiting how fast it
		// can rotate.
		if(Mathf.Abs(rigidbody.angularVelocity.x)<3){
		rigidbody.AddRelativeTorque(new Vector3(650*tilt,0,0));
		}
		
		}
		
		// Braking zeroes only the x spin of both wheels on every physics step it is held, leaving
		// the other axes alone.
		if(buttonAState==1){
		
		Vector3 backAngularVelocity=backWheel.angularVelocity;
		backAngularVelocity.x=0;
		backWheel.angularVelocity=backAngularVelocity;
		Vector3 frontAngularVelocity=frontWheel.angularVelocity;
		frontAngularVelocity.x=0;
		frontWheel.angularVelocity=frontAngularVelocity;
		
		}
		
		vel=rigidbody.velocity;
		
		// Cleared after one physics step, so ProcessTouches must set it again. If several steps
		// run in one frame, only the first one pushes.
		direction=0;
	}
	
	
	void stopAllSounds () 
	{
				bang1Sound.Stop();
				bang2Sound.Stop();
				oofSound.Stop();
				wheelTurningSound.Stop();
				woohoo.Stop();
				hmmm.Stop();
				burstSound.Stop();
				complainSound.Stop();
	}
	
	
	/// <summary>
	/// Leaves allowInput untouched; callers that need input off set it themselves.
	/// </summary>
	public void ClearInput () 
	{
		buttonAState=0;
		buttonBState=0;
		buttonCState=0;
		direction=0;
		tilt=0;
	}
	
	
	public IEnumerator LevelFinished () 
	{
		
		var allThreeItems=false;
		
		// Input is cut and cleared first, so the bike stops driving and the timer freezes during
		// the reaction.
		allowInput=false;
		
		ClearInput();
		
		if(cheeseInBasket && onionInBasket && baguetteInBasket){
		//THEY ARE ALL IN THE BASKET!!!!!!!!
		bloke.animation.CrossFade("happy",0.5f);
		bloke.animation["happy"].speed=1;
		woohoo.Play();
		allThreeItems=true;
		}
		else{
		bloke.animation.CrossFade("sad",0.5f);
		bloke.animation["sad"].speed=1;
		hmmm.Play();
		}
		
		// The reaction plays for two seconds before masterScript is told; allThreeItems fills all
		// three flag arguments.
		yield return new WaitForSeconds(2.0f);
		
		ms.LevelFinished(levelTime, allThreeItems, allThreeItems, allThreeItems);
		
	}
	
	
	
	
	public void ItemFellOut(int itemNumber){
		// Item numbers are 1 baguette, 2 cheese and 3 onion; other numbers are ignored.
		switch(itemNumber){
			case 1:
			baguetteInBasket=false;
			break;
			case 2:
			cheeseInBasket=false;
			break;
			case 3:
			onionInBasket=false;
			break;
		}
	}
	
	public void ItemBackIn(int itemNumber){
		switch(itemNumber){
			case 1:
			baguetteInBasket=true;
			break;
			case 2:
			cheeseInBasket=true;
			break;
			case 3:
			onionInBasket=true;
			break;
		}
	}
	
	
	
public void ProcessTimer () 
	{
		// Skips updating once input is off, so the displayed time freezes at the finish.
		if(!allowInput){
		return;
		}
		// Seconds since sReset stored levelStartTime.
		levelTime=Time.time-levelStartTime;
		
		timerScript.setTime(levelTime);
		
		
	}
	
	public void setShouldProcessCamera(bool state){
		shouldProcessCamera=state;
	}
	
	
	
	
	public void sReset () 
	{
		
		// Restores sounds, the drag values cached in init, pose and velocities, wheels, items,
		// camera, timer and animation.
		stopAllSounds();
		
		shouldProcessCamera=true;
		
		
		backWheel.angularDrag=originalWheelAngularDrag;
		frontWheel.angularDrag=originalWheelAngularDrag;
		
		
		backWheel.drag=originalWheelDrag;
		frontWheel.drag=originalWheelDrag;
		
		
		rigidbody.angularDrag=originalMainRigidbodyAngularDrag;
		rigidbody.drag=originalMainRigidbodyDrag;
		
		
		rigidbody.centerOfMass=helper.localPosition;
		
		
		
		transform.localPosition=new Vector3(0,-0.24f,0);
		rigidbody.velocity=new Vector3(0,0,0);
		transform.rotation=Quaternion.identity;
		rigidbody.angularVelocity=Vector3.zero;
		
		//	reset the wheels, and force the colliders to know it
		backWheel.transform.localPosition=new Vector3(0.021f,-0.002f,-0.747f);
		frontWheel.transform.localPosition=new Vector3(0.027f,-0.026f,0.770f);
		backWheel.transform.rotation=Quaternion.identity;
		frontWheel.transform.rotation=Quaternion.identity;
		
		
	
		backWheel.angularVelocity=Vector3.zero;
		backWheel.velocity=Vector3.zero;
		frontWheel.angularVelocity=Vector3.zero;
		frontWheel.velocity=Vector3.zero;
		
		backWheel.gameObject.SetActiveRecursively(false);
		backWheel.gameObject.SetActiveRecursively(true);
		frontWheel.gameObject.SetActiveRecursively(false);
		frontWheel.gameObject.SetActiveRecursively(true);
		
		//	bring back the normal wheels
		backWheelPunctured.SetActiveRecursively(false);
		backWheelNormal.active=true;
		
		frontWheelPunctured.SetActiveRecursively(false);
		frontWheelNormal.active=true;
		
		frontWheelHasPuncture=false;
		backWheelHasPuncture=false;
		
		//	reset the control variables
		ClearInput();
		
		
		
		// All items count as in the basket again before they are moved back to their start points.
		baguetteInBasket=true;
		onionInBasket=true;
		
		cheeseInBasket=true;
		
		
		
		//	reset all the three items
		onion.transform.position=itemStartPoint2.position+new Vector3(-0.123f,0,0);
		onion.rigidbody.velocity=new Vector3(0,0,0);
		onion.rigidbody.angularVelocity=new Vector3(0,0,0);
		onion.transform.rotation=Quaternion.identity;
		
		baguette.transform.position=itemStartPoint1.position+new Vector3(-0.4f,0,0);
		baguette.rigidbody.velocity=new Vector3(0,0,0);
		baguette.rigidbody.angularVelocity=new Vector3(0,0,0);
		baguette.transform.rotation=Quaternion.identity;
		
		cheese.transform.position=itemStartPoint2.position+new Vector3(-0.27f,0,0);
		cheese.rigidbody.velocity=new Vector3(0,0,0);
		cheese.rigidbody.angularVelocity=new Vector3(0,0,0);
		cheese.transform.rotation=Quaternion.identity;
		
		
		
		//	reset the camera
		
		cameraOffset.x=cameraOriginalZoom;
		cameraOffset.z=cameraOriginalZ;
		
		
		// Input and the timer restart only after everything has been placed.
		allowInput=true;		
		
		
		
		levelStartTime=Time.time;
		
		
		levelTime=0;
		
		
		
		GetAnimations();
		
		
		//	play the pedal animation
		bloke.animation.Play("pedal");
		
		
		
		basketFlash.active=false;
		
		
		// Every component under levelRootObject with an sReset method, such as resetLevelObject,
		// resets too; objects without one are skipped.
		levelRootObject.BroadcastMessage("sReset", SendMessageOptions.DontRequireReceiver);
		
			
	}
	
	
	
	
	public void setAllowInput(bool allow){
		allowInput=allow;
	}
	
	
	
	public void ProcessTouches () 
	{
		
		
		
		// Button and drive states are cleared every frame, so they last only while a key is held.
		buttonAState=0;
		buttonBState=0;
		
		direction=0;
		
		if(!allowInput){
			
			// With input off, the wheels' x spin is zeroed every frame, holding the bike in place;
			// tilt keeps its last value.
			Vector3 backAngularVelocity=backWheel.angularVelocity;
			backAngularVelocity.x=0;
			backWheel.angularVelocity=backAngularVelocity;
			Vector3 frontAngularVelocity=frontWheel.angularVelocity;
			frontAngularVelocity.x=0;
			frontWheel.angularVelocity=frontAngularVelocity;
			return;
		}
		
		tilt=0;
		
		
		// Any positive or negative Horizontal value snaps tilt to a full lean, never a partial
		// one.
		if(Input.GetAxis("Horizontal")>0){
			tilt=1;
		}
		else if(Input.GetAxis("Horizontal")<0){
			tilt=-1;
		}
		
		
		// Up drives and down brakes; the two cannot be active at the same time.
		if(Input.GetAxis("Vertical")>0){
			direction=1;
		}
		else if(Input.GetAxis("Vertical")<0){
			buttonAState=1;
		}
		
		// GetKey is true on every frame the key is down, so holding Return resets repeatedly, and
		// P likewise calls sPause each frame.
		if(Input.GetKey(KeyCode.Return)){
			sReset();
		}
		
		if(Input.GetKey(KeyCode.P)){
			ms.sPause();
		}
		
	}
	
	
	//	draw any Gui elements
	public void OnGUI_dontrun()
	{
		GUI.color=Color.white;
		
		GUI.Box(buttonARect,"A");
		
		GUI.Box(buttonBRect,"B");
		
		GUI.Box(buttonCRect,"C");
		
		GUI.Box(buttonDRect,"D");
		
	}
	
}

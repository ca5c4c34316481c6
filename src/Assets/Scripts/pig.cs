/*
 * Moves a pig back and forth along the z axis between two boundary transforms, flipping its mesh
 * at each turn. It stops when playerInWay is called and starts again when the player's wheels or
 * body enter its trigger.
 */
using UnityEngine;

[System.Serializable]
public class pig  : MonoBehaviour 
{
	/// <summary>
	/// Found in Awake through the "Player" tag.
	/// </summary>
	private playerControl playerScript;
	
	private Collider backWheelCollider;
	
	private Collider frontWheelCollider;
	
	private Collider bodyCollider;
	
	public Transform pigMesh;
	
	/// <summary>
	/// 1 moves along positive z, -1 along negative z; it also sets which way the mesh faces.
	/// </summary>
	private int direction = 1;
	
	private int speed = 3;
	
	private bool isTriggered;
	
	public Transform leftBoundaryTransform;
	
	public Transform rightBoundaryTransform;
	
	private float pigZ;
	
	private float rightBoundary;
	
	private float leftBoundary;
	
	private Vector3 originalPosition;
	
	
	/// <summary>
	/// Starts the pig moving as soon as the scene starts, without waiting for a trigger.
	/// </summary>
	public void Start(){
			isTriggered = true;
	}
	
	
	
	public void Awake () {
		Vector3 meshScale = pigMesh.transform.localScale;
		// With direction 1 this gives an x scale of -1, the same facing the left-boundary turn
		// uses.
		meshScale.x = 0-direction;
		pigMesh.transform.localScale = meshScale;
		originalPosition = transform.position;
		// Only the z of each boundary is kept, and Update compares the pig's world z against them.
		rightBoundary = rightBoundaryTransform.position.z;
		leftBoundary = leftBoundaryTransform.position.z;
		var playerObject = GameObject.FindWithTag("Player");
		// Colliders are looked up by tag, so a player with any of these tags missing fails here.
		playerScript = (playerControl)playerObject.GetComponent("playerControl");
		var backWheelObject = GameObject.FindWithTag("backWheel");
		backWheelCollider = backWheelObject.collider;
		var frontWheelObject = GameObject.FindWithTag("frontWheel");
		frontWheelCollider = frontWheelObject.collider;
		var bodyObject = GameObject.FindWithTag("MrOBodyCollider");
		bodyCollider = bodyObject.collider;
		
	}
	
	public void OnTriggerEnter (Collider other) {
		if (other == frontWheelCollider || other == backWheelCollider ||other == bodyCollider){
			isTriggered = true;
		}
		
	}
	
	public void Update () {
		if (isTriggered){
			// Translate moves in the pig's local space by default, so z means its own forward
			// axis, scaled by speed and frame time.
			transform.Translate(new Vector3(0, 0, speed*direction)*Time.deltaTime);
			pigZ = transform.position.z;
			// After passing either boundary the pig turns back, and the mesh is mirrored on x to
			// face the new way.
			if (pigZ > rightBoundary){
				direction = -1;
				Vector3 rightScale = pigMesh.transform.localScale;
				rightScale.x = 1;
				pigMesh.transform.localScale = rightScale;
			}
			if (pigZ < leftBoundary){
				direction = 1;
				Vector3 leftScale = pigMesh.transform.localScale;
				leftScale.x = -1;
				pigMesh.transform.localScale = leftScale;
			}
		}	
	}
	
	public void OnTriggerExit (Collider other) {
	}

	public void playerInWay(){
		isTriggered = false;
	}

	public void sReset(){
	}
}

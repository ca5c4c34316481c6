/*
 * Unity components for a physics riding level and its menu screens. Wheel, item and trigger
 * scripts forward contacts to a playerControl instance, while other scripts move or drop
 * obstacles, limit which colliders touch each other, swap fog and background colours, and draw the
 * instruction, get-ready, level-complete and game-finished screens. Several components expose
 * sReset, which either reapplies their start-up setup or clears their runtime state. Progress is
 * shared through PlayerPrefs keys such as "firstTime" and "levelNCup", which the screens read and
 * write around calls into masterScript.
 */
using UnityEngine;

[System.Serializable]
public class Camera_start_position : MonoBehaviour
{
	public Camera_start_position()
	{
	}

	public virtual void Awake()
	{
		// Vector3 is a struct, so z is changed on a copy and the copy is written back, keeping x
		// and y as placed.
		Vector3 position = transform.position;
		position.z = 2.66f;
		transform.position = position;
	}

	public virtual void Main()
	{
	}
}
[System.Serializable]
public class FallingLog : MonoBehaviour
{
	public Transform t;
	/// <summary>
	/// Vertical speed, driven downward by grav each frame once the fall begins.
	/// </summary>
	private float yvel;
	private float grav;
	private bool triggered;
	/// <summary>
	/// Counts seconds after the trigger; it stays at zero while counterAdder is 0, so the log waits
	/// indefinitely until something enters the trigger.
	/// </summary>
	private float counter;
	private int counterAdder;
	private float pauseTime;
	public AudioSource splash;
	private bool splashPlayed;

	public FallingLog()
	{
		pauseTime = 0.9f;
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		// Only the first entry arms the fall; later entries are ignored until sReset clears the
		// flag.
		if (!triggered)
		{
			triggered = true;
			counterAdder = 1;
			grav = 0.2f;
		}
	}

	public virtual void Update()
	{
		// Hold phase: returns early until counter reaches pauseTime, about 0.9 s after the
		// trigger, since counterAdder is then 1.
		if (!(counter >= pauseTime))
		{
			counter += counterAdder * Time.deltaTime;
			return;
		}
		// Falls in local space until y reaches -5, then stops moving; grav is subtracted per
		// frame, not per second, so the acceleration depends on frame rate.
		if (!(t.position.y <= -5f))
		{
			t.Translate(new Vector3(0f, yvel * Time.deltaTime, 0f));
			yvel -= grav;
		}
		// The splash plays once, the first frame y drops below -0.08, at a random volume from 0 to
		// 1.
		if (!splashPlayed && !(t.position.y >= -0.08f))
		{
			splashPlayed = true;
			splash.volume = Random.value;
			splash.Play();
		}
	}

	public virtual void sReset()
	{
		yvel = 0f;
		grav = 0f;
		triggered = false;
		splashPlayed = false;
		counter = 0f;
		counterAdder = 0;
	}

	public virtual void Main()
	{
	}
}
[System.Serializable]
public class IgnoreCollisionInList : MonoBehaviour
{
	public Collider[] collisionArray;
	
	public IgnoreCollisionInList()
	{
	}

	public virtual void sReset()
	{
		DoIt();
	}

	public virtual void Start()
	{
		DoIt();
	}

	/// <summary>
	/// Disables contacts between this object's collider and each listed collider; sReset and Start
	/// both call it so the pairs can be set again.
	/// </summary>
	public virtual void DoIt()
	{
		for (int i = 0; i < collisionArray.Length; i++)
		{
			Physics.IgnoreCollision(collider, collisionArray[i]);
		}
	}

	public virtual void Main()
	{
	}
}
[System.Serializable]
public class Log_moving : MonoBehaviour
{
	public float startMove;
	public float endMove;
	public int speed;
	public Transform ripple;
	public Transform ripple1;
	public float s;
	private int direction;
	private float t;
	private float sinValue;
	private float velocity;

	public Log_moving()
	{
		speed = 5;
		direction = 1;
	}

	public virtual void Update()
	{
		doMove();
		doRipple();
	}

	public virtual void doMove()
	{
		// Velocity eases toward ±speed rather than snapping; at 60 fps the factor is about 0.0083,
		// so each frame closes under 1% of the gap and the log overshoots the limits before
		// turning.
		velocity = Mathf.Lerp(velocity, direction * speed, Time.deltaTime * 0.5f);
		transform.Translate(0f, 0f, velocity * Time.deltaTime);
		t = transform.localPosition.z;
		// Reversal happens only when the log has passed a bound while moving toward it, so it
		// cannot flip back and forth while still outside the range.
		if (!(t <= endMove) && direction == 1)
		{
			direction = -1;
		}
		if (!(t >= startMove) && direction == -1)
		{
			direction = 1;
		}
	}

	public virtual void doRipple()
	{
		// Phase advances per frame, so the pulse, which keeps s between 0.9 and 1.1, runs faster
		// at higher frame rates.
		sinValue += 0.1f;
		s = 1f + 0.1f * Mathf.Sin(sinValue);
		// Both ripples scale with -0.3 times velocity; at velocity -5 that gives y 1.5 and x
		// 1.5·s.
		ripple.localScale = new Vector3(s * (-velocity * 0.3f), -velocity * 0.3f, 1f);
		ripple1.localScale = new Vector3(s * (-velocity * 0.3f), -velocity * 0.3f, 1f);
	}

	public virtual void sReset()
	{
		direction = 1;
		velocity = 0f;
	}

	public virtual void Main()
	{
	}
}
[System.Serializable]
public class attachScript : MonoBehaviour
{
	public string scriptNameToAttach;
	public GameObject objectToAttachTo;
	
	public attachScript()
	{
	}

	public virtual void OnCollisionEnter()
	{
		// Adds a new component by name on every collision enter, so repeated hits add repeated
		// copies.
		objectToAttachTo.AddComponent(scriptNameToAttach);
	}

	public virtual void Main()
	{
	}
}
[System.Serializable]
public class backWheel : MonoBehaviour
{
	public playerControl playerScript;
	
	public backWheel()
	{
	}

	/// <summary>
	/// Reports ground contact and this wheel's vertical rigidbody speed at the moment of impact.
	/// </summary>
	public virtual void OnCollisionEnter()
	{
		playerScript.setBackWheelOnGround(true);
		playerScript.backWheelCollided(rigidbody.velocity.y);
	}

	public virtual void OnCollisionStay()
	{
		// Restates contact every physics step while touching, so an exit from one contact is
		// overridden on the next step if another contact remains.
		playerScript.setBackWheelOnGround(true);
	}

	public virtual void OnCollisionExit()
	{
		playerScript.setBackWheelOnGround(false);
	}

	public virtual void Main()
	{
	}
}
[System.Serializable]
public class centerOfGravity : MonoBehaviour
{
	public float x;
	public float y;
	public float z;
	
	public centerOfGravity()
	{
	}

	public virtual void Start()
	{
		doit();
	}

	public virtual void sReset()
	{
		doit();
	}

	public virtual void doit()
	{
		// Overriding centerOfMass stops the rigidbody from computing it automatically; sReset
		// reapplies the same local offset.
		rigidbody.centerOfMass = new Vector3(x, y, z);
	}

	public virtual void OnDrawGizmosSelected()
	{
		Gizmos.color = Color.yellow;
		// The gizmo adds the offset in world axes without the object's rotation.
		Gizmos.DrawSphere(transform.position + new Vector3(x, y, z), 0.05f);
	}

	public virtual void Main()
	{
	}
}
[System.Serializable]
public class collideOnlyWithTAG : MonoBehaviour
{
	public string collideTag;
	
	public collideOnlyWithTAG()
	{
	}

	public virtual void Awake()
	{
		doit();
	}

	public virtual void Start()
	{
		doit();
	}

	public virtual void OnEnable()
	{
		doit();
	}

	public virtual void sReset()
	{
		doit();
	}

	/// <summary>
	/// Runs in two passes: first it ignores every other collider found, then it re-enables only
	/// those whose tag equals collideTag. It is called from Awake, Start, OnEnable and sReset
	/// because FindObjectsOfType returns only active objects, so colliders that appear later need
	/// another call.
	/// </summary>
	public virtual void doit()
	{
		Object[] colliderList = Object.FindObjectsOfType(typeof(Collider));
		for (int i = 0; i < colliderList.Length; i++)
		{
			Collider other = colliderList[i] as Collider;
			if (other != collider)
			{
				Physics.IgnoreCollision(collider, other);
			}
		}
		int j = 0;
		while (j < colliderList.Length)
		{
			Collider other = colliderList[j] as Collider;
			if (other != collider && other.gameObject.tag == collideTag)
			{
				Physics.IgnoreCollision(collider, other, false);
			}
			j++;
		}
	}

	public virtual void Main()
	{
	}
}
[System.Serializable]
public class cushion : MonoBehaviour
{
	private playerControl playerScript;
	private Collider backWheelCollider;
	private Rigidbody backWheelRigidbody;
	private Collider frontWheelCollider;
	private Rigidbody frontWheelRigidbody;
	private float springForce;
	private Collider bodyCollider;
	private Rigidbody playerRigidbody;
	private bool triggerActive;
	public float reductionPercentage;
	
	public cushion()
	{
		reductionPercentage = 0.5f;
	}

	public virtual void Start()
	{
		GameObject obj;
		// Every reference is found by tag once at Start; a missing tagged object throws here.
		obj = GameObject.FindWithTag("Player");
		playerScript = (playerControl)obj.GetComponent("playerControl");
		obj = GameObject.FindWithTag("backWheel");
		backWheelCollider = obj.collider;
		backWheelRigidbody = obj.rigidbody;
		obj = GameObject.FindWithTag("frontWheel");
		frontWheelCollider = obj.collider;
		frontWheelRigidbody = obj.rigidbody;
		obj = GameObject.FindWithTag("MrOBodyCollider");
		bodyCollider = obj.collider;
		obj = GameObject.FindWithTag("Player");
		playerRigidbody = obj.rigidbody;
	}

	public virtual void FixedUpdate()
	{
		if (triggerActive)
		{
			// While a wheel is inside the trigger, upward speed above 2 is scaled each physics
			// step; with factor 0.5, a speed of 10 goes to 5, then 2.5, then 1.25, and stops being
			// reduced.
			if (!(playerRigidbody.velocity.y <= 2f))
			{
				Vector3 velocity = playerRigidbody.velocity;
				velocity.y = playerRigidbody.velocity.y * reductionPercentage;
				playerRigidbody.velocity = velocity;
			}
		}
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		// Only the wheel colliders switch the cushion on or off; other colliders are ignored.
		if (other == frontWheelCollider || other == backWheelCollider)
		{
			triggerActive = true;
		}
	}

	public virtual void OnTriggerExit(Collider other)
	{
		if (other == frontWheelCollider || other == backWheelCollider)
		{
			triggerActive = false;
		}
	}

	public virtual void sReset()
	{
		triggerActive = false;
	}

	public virtual void Main()
	{
	}
}
[System.Serializable]
public class endOfLevelTrigger : MonoBehaviour
{
	public Collider playerCollider;
	public playerControl playerScript;
	
	public endOfLevelTrigger()
	{
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other == playerCollider)
		{
			// The coroutine runs on the player's script, so it keeps going even if this trigger is
			// later disabled.
			playerScript.StartCoroutine_Auto(playerScript.LevelFinished());
		}
	}

	public virtual void Main()
	{
	}
}
[System.Serializable]
public class enviromentChange : MonoBehaviour
{
	private Camera gameCamera;
	public float newFogDensity;
	public Color newFogColor;
	public Color newBackgroundColour;
	private Color originalAmbient;
	private Color originalFogColor;
	private float originalFogDensity;
	private Color originalBackGroundColor;

	public enviromentChange()
	{
	}

	/// <summary>
	/// Awake runs before the first OnEnable, so the scene's fog, ambient and background values are
	/// saved before this component overrides them.
	/// </summary>
	public virtual void Awake()
	{
		GameObject cameraObject = GameObject.FindWithTag("MainCamera");
		gameCamera = (Camera)cameraObject.GetComponent("Camera");
		originalAmbient = RenderSettings.ambientLight;
		originalFogColor = RenderSettings.fogColor;
		originalFogDensity = RenderSettings.fogDensity;
		originalBackGroundColor = gameCamera.backgroundColor;
	}

	public virtual void OnEnable()
	{
		// Guards against a missing camera reference.
		if (gameCamera)
		{
			gameCamera.backgroundColor = newBackgroundColour;
		}
		RenderSettings.fogDensity = newFogDensity;
		RenderSettings.fogColor = newFogColor;
	}

	public virtual void OnDisable()
	{
		if (gameCamera)
		{
			gameCamera.backgroundColor = originalBackGroundColor;
		}
		// Ambient light is restored even though OnEnable never changes it.
		RenderSettings.ambientLight = originalAmbient;
		RenderSettings.fogColor = originalFogColor;
		RenderSettings.fogDensity = originalFogDensity;
	}

	public virtual void Main()
	{
	}
}
[System.Serializable]
public class excludeColliders : MonoBehaviour
{
	public Collider[] collisionArray;
	
	public excludeColliders()
	{
	}

	public virtual void sReset()
	{
		Start();
	}

	/// <summary>
	/// Same two-pass approach as collideOnlyWithTAG: ignore every collider, then re-enable only
	/// those in collisionArray; sReset simply runs Start again.
	/// </summary>
	public virtual void Start()
	{
		Object[] colliderList = Object.FindObjectsOfType(typeof(Collider));
		for (int i = 0; i < colliderList.Length; i++)
		{
			Collider other = colliderList[i] as Collider;
			if (other != collider)
			{
				Physics.IgnoreCollision(collider, other);
			}
		}
		int j = 0;
		while (j < collisionArray.Length)
		{
			Physics.IgnoreCollision(collider, collisionArray[j], false);
			j++;
		}
	}

	public virtual void Main()
	{
	}
}
[System.Serializable]
public class fadeGUI : MonoBehaviour
{
	private Color color;
	private float fade;
	private Material mat;
	
	public fadeGUI()
	{
		color = Color.white;
		fade = 1f;
	}

	public virtual void Awake()
	{
		reset();
	}

	public virtual void OnEnable()
	{
		reset();
	}

	public virtual void reset()
	{
		fade = 1f;
		mat = gameObject.guiText.material;
		// Each reset puts the GUIText material back to half-transparent white and resets fade to
		// 1.
		mat.color = new Color(1f, 1f, 1f, 0.5f);
	}

	public virtual void Update_dontuse()
	{
		if (!(fade <= 0f))
		{
			fade -= 0.1f * Time.deltaTime;
			mat.color = new Color(1f, 1f, 1f, fade);
		}
	}

	public virtual void Main()
	{
	}
}
[System.Serializable]
public class frontWheel : MonoBehaviour
{
	public playerControl playerScript;
	
	public frontWheel()
	{
	}

	public virtual void OnCollisionEnter()
	{
		playerScript.setFrontWheelOnGround(true);
		playerScript.frontWheelCollided(rigidbody.velocity.y);
	}

	public virtual void OnCollisionStay()
	{
		playerScript.setFrontWheelOnGround(true);
	}

	public virtual void OnCollisionExit()
	{
		playerScript.setFrontWheelOnGround(false);
	}

	public virtual void Main()
	{
	}
}
[System.Serializable]
public class gameFinished : MonoBehaviour
{
	public GUISkin mySkin;
	public masterScript ms;
	public GameObject levelSelect;
	private int buttonY;
	public AudioSource buttonSound;
	public Texture finishImage;
	private bool alreadyCalled;
	private int textWidth;
	private int textHeight;
	
	public gameFinished()
	{
		buttonY = 160;
		textWidth = 100;
		textHeight = 20;
	}

	public virtual void OnGUI()
	{
		GUI.skin = mySkin;
		// The finish image is stretched to the full screen size.
		GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), finishImage);
		GUI.Label(new Rect(230f, 20f, 200f, 100f), "You finished the game!\nMr Onions can now enjoy his\nsandwich.\n\nWELL DONE!", "plainText");
		// An empty full-screen button styled "playButton" makes any click return to level select;
		// the object hierarchy is then deactivated so this OnGUI stops drawing.
		if (GUI.Button(new Rect(0f, 0f, Screen.width, Screen.height), string.Empty, "playButton"))
		{
			buttonSound.Play();
			ms.sLevelSelect();
			gameObject.SetActiveRecursively(false);
		}
	}

	public virtual void Main()
	{
	}
}
[System.Serializable]
public class getReady : MonoBehaviour
{
	public GUISkin mySkin;
	public masterScript ms;
	private int buttonY;
	
	public getReady()
	{
		buttonY = 160;
	}

	public virtual void OnGUI()
	{
		GUI.skin = mySkin;
		GUI.Label(new Rect(180f, 80f, 130f, 60f), "GET READY!", "pauseText");
	}

	public virtual void Main()
	{
	}
}
[System.Serializable]
public class instructions : MonoBehaviour
{
	public GUISkin mySkin;
	public masterScript ms;
	public AudioSource buttonSound;
	public Texture instruction1;
	public Texture instruction1a;
	public Texture instruction2;
	public Texture instruction3;
	private int padding;
	private int butSize;
	private int screenNumber;
	private string nextButtonText;
	/// <summary>
	/// Read from PlayerPrefs on enable; a missing key gives 0, which marks a first run.
	/// </summary>
	private int firstTime;
	
	public instructions()
	{
		padding = 12;
		butSize = 60;
		screenNumber = 1;
		nextButtonText = "Next";
	}

	/// <summary>
	/// Each time the screen opens it starts again at page 1.
	/// </summary>
	public virtual void OnEnable()
	{
		screenNumber = 1;
		nextButtonText = "Next";
		firstTime = PlayerPrefs.GetInt("firstTime");
	}

	public virtual void OnGUI()
	{
		GUI.skin = mySkin;
		// Pages 1 to 4 each draw one image and their labels; after Done, screenNumber is 5 and
		// nothing draws until OnEnable resets it.
		switch (screenNumber)
		{
		case 1:
			GUI.DrawTexture(new Rect(0f, 0f, 480f, 320f), instruction1);
			GUI.Label(new Rect(75f, 40f, 300f, 300f), "lean", "instructions");
			GUI.Label(new Rect(140f, 250f, 300f, 300f), "Return - quick restart\n'P' - pause quit menu", "instructions");
			GUI.Label(new Rect(190f, 130f, 300f, 300f), "   lean\nbackward", "instructions");
			GUI.Label(new Rect(405f, 130f, 300f, 300f), "lean\nforward", "instructions");
			GUI.Label(new Rect(300f, 60f, 300f, 300f), "accelerate", "instructions");
			GUI.Label(new Rect(315f, 170f, 300f, 300f), "brake", "instructions");
			break;
		case 2:
			GUI.DrawTexture(new Rect(0f, 0f, 480f, 320f), instruction1a);
			GUI.Label(new Rect(260f, 15f, 420f, 30f), "Cross the finish line\nwith all 3 items still\nin your basket to\nwin a star.", "instructions");
			GUI.Label(new Rect(260f, 130f, 420f, 30f), "As your total stars\nincrease new levels\nwill open up!", "instructions");
			GUI.Label(new Rect(150f, 230f, 420f, 30f), "Basket flashes white\nif you've dropped an\nitem.", "instructions");
			break;
		case 3:
			GUI.DrawTexture(new Rect(0f, 0f, 480f, 320f), instruction2);
			GUI.Label(new Rect(260f, 100f, 300f, 300f), "For extra speed\nlean back and\naccelerate to pull\na little wheelie.", "instructions");
			break;
		case 4:
			GUI.DrawTexture(new Rect(0f, 0f, 480f, 320f), instruction3);
			GUI.Label(new Rect(260f, 100f, 300f, 300f), "Lean back and\naccelerate to\ntackle obstacles.", "instructions");
			break;
		}
		if (screenNumber < 4)
		{
			nextButtonText = "Next";
		}
		else
		{
			nextButtonText = "Done";
		}
		// Shown only in debug builds: deletes the level-one time and asks masterScript to rebuild
		// the saved values.
		if (ms.getDebugVersion() && GUI.Button(new Rect(0f, 0f, 60f, 30f), "RSGD"))
		{
			PlayerPrefs.DeleteKey("level1Time");
			ms.generatePlayerPrefs();
		}
		if (GUI.Button(new Rect(380f, 235f, 80f, 70f), nextButtonText))
		{
			buttonSound.Play();
			screenNumber++;
			// Pressing Done sets "firstTime" to 1 and goes to level select; the local firstTime
			// copy updates only at the next OnEnable.
			if (screenNumber > 4)
			{
				PlayerPrefs.SetInt("firstTime", 1);
				ms.sLevelSelect();
			}
		}
		// On a first run the Back button is hidden on page 1; otherwise, Back from page 1 returns
		// to level select, and screenNumber is clamped to 1.
		if ((firstTime != 0 || screenNumber != 1) && GUI.Button(new Rect(20f, 235f, 80f, 70f), "Back"))
		{
			buttonSound.Play();
			screenNumber--;
			if (firstTime == 1 && screenNumber < 1)
			{
				ms.sLevelSelect();
			}
			if (screenNumber < 1)
			{
				screenNumber = 1;
			}
		}
	}

	public virtual void Main()
	{
	}
}
[System.Serializable]
public class item : MonoBehaviour
{
	public int itemNumber;
	public Collider basketCollider;
	public playerControl playerScript;
	
	public item()
	{
	}

	/// <summary>
	/// Leaving the basket trigger reports this item as dropped, and entering it again reports it
	/// back in, each by its itemNumber.
	/// </summary>
	public virtual void OnTriggerExit(Collider other)
	{
		if (other == basketCollider)
		{
			playerScript.ItemFellOut(itemNumber);
		}
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other == basketCollider)
		{
			playerScript.ItemBackIn(itemNumber);
		}
	}

	public virtual void Main()
	{
	}
}
[System.Serializable]
public class levelComplete : MonoBehaviour
{
	public GUISkin mySkin;
	public masterScript ms;
	private int ySpacing;
	private int iconSize;
	private int iconPadding;
	private int buttonY;
	public Texture baguetteTexture;
	public Texture onionTexture;
	public Texture cheeseTexture;
	public Texture cupTexture;
	public Texture cupGreyedTexture;
	public GameObject levelSelect;
	public GameObject gameComplete;
	public AudioSource titleTune;
	public AudioSource buttonSound;
	private bool allowNextLevel;
	private int nextLevel;
	public GameObject newLevelGO;
	private float levelTime;
	private int[] cupsRequired;
	
	public levelComplete()
	{
		ySpacing = 22;
		iconSize = 50;
		iconPadding = 10;
		buttonY = 160;
		// Entry n is the cup total needed to unlock level n, compared against getNumCups() below;
		// for example, levels 4 to 6 need 2.
		cupsRequired = new int[31]
		{
			-1,
			0,
			0,
			0,
			2,
			2,
			2,
			5,
			5,
			5,
			7,
			7,
			7,
			10,
			10,
			10,
			15,
			15,
			15,
			18,
			18,
			20,
			20,
			20,
			23,
			23,
			23,
			26,
			26,
			26,
			29
		};
	}

	public virtual void OnEnable()
	{
		// Cleared on every show, so Return cannot skip ahead before OnGUI has checked the unlock
		// for this visit.
		allowNextLevel = false;
	}

	public virtual void OnGUI()
	{
		GUI.skin = mySkin;
		Rect position = new Rect(0f, 0f, 295f, 215f);
		int labelWidth = 180;
		GUI.BeginGroup(new Rect(180f, 5f, 460f, 230f));
		// The heading and the title tune depend on whether all items were kept; the tune restarts
		// whenever it is not already playing.
		if (ms.getAllItems())
		{
			GUI.Box(position, "Level Complete!");
			if (!titleTune.isPlaying)
			{
				titleTune.Play();
				titleTune.volume = 1f;
			}
		}
		else
		{
			GUI.Box(position, "Nice try...\nBut all three items are needed..");
		}
		// Offsets the star text and "New Best Time!" label up and down by up to 2 pixels.
		float wobble = Mathf.Sin(Time.timeSinceLevelLoad * 10f) * 2f;
		// The "#.00" format prints values under 1 without a leading zero, so 0.5 shows as ".50".
		GUI.Label(new Rect(0f, ySpacing * 3, labelWidth, 30f), "Best Time: " + ms.getOldRecord().ToString("#.00"), "plainText");
		GUI.color = new Color(0.3f, 1f, 0.3f);
		GUI.Label(new Rect(0f, ySpacing * 4, labelWidth, 30f), "Your Time: " + ms.getLevelTime().ToString("#.00"), "plainText");
		GUI.color = new Color(1f, 1f, 1f);
		GUI.Label(new Rect(100f, -10f + wobble, 100f, 100f), ms.getStarText(), "redText");
		// A new best is shown only with all items kept and a time strictly below the old record.
		if (ms.getAllItems() && !(ms.getLevelTime() >= ms.getOldRecord()))
		{
			GUI.color = new Color(1f, 0.5f, 0.5f);
			GUI.Label(new Rect(0f, ySpacing * 5 + wobble, labelWidth, 30f), "New Best Time!", "redText");
			GUI.color = Color.white;
		}
		// Nested group: its origin is relative to the outer group, giving screen position (370,
		// 65).
		GUI.BeginGroup(new Rect(190f, 60f, 100f, 100f));
		if (ms.getLevelCupWon() == 1)
		{
			GUI.DrawTexture(new Rect(0f, 0f, 100f, 100f), cupTexture);
		}
		else
		{
			GUI.DrawTexture(new Rect(0f, 0f, 100f, 100f), cupGreyedTexture, ScaleMode.StretchToFill, true);
			GUI.Label(new Rect(0f, 0f, 100f, 100f), "3 Items\n required", "smallText");
		}
		GUI.EndGroup();
		GUI.EndGroup();
		// On the final level with all items, only the WELL DONE button appears, and it opens the
		// game-complete screen; otherwise the level-select and play-again buttons are drawn.
		if (ms.getCurrentLevel() == ms.getTotalLevels() && ms.getAllItems())
		{
			if (GUI.Button(new Rect(10f, Screen.height - 80, Screen.width - 20, 70f), "WELL DONE!!!"))
			{
				gameComplete.SetActiveRecursively(true);
				ms.sQuit();
				levelSelect.SetActiveRecursively(false);
				gameObject.SetActiveRecursively(false);
			}
		}
		else
		{
			if (GUI.Button(new Rect(10f, 230f, 80f, 80f), "level\n select"))
			{
				buttonSound.Play();
				ms.sLevelSelect();
			}
			if (GUI.Button(new Rect(390f, 230f, 80f, 80f), "Play\n Again"))
			{
				buttonSound.Play();
				ms.sPlayAgain();
			}
		}
		if (ms.getCurrentLevel() < ms.getTotalLevels())
		{
			nextLevel = ms.getCurrentLevel() + 1;
			// Unlock check: if cups on levels 1 to 3 each store 1, the total is 3, so level 4
			// opens (needs 2), but level 7 would not (needs 5).
			if (getNumCups() >= cupsRequired[nextLevel])
			{
				if (GUI.Button(new Rect(140f, 230f, 200f, 80f), "press RETURN\nfor next level"))
				{
					newLevelGO.SetActiveRecursively(false);
					ms.playNextLevel(nextLevel);
				}
				// Set during OnGUI so Update can let the Return key start the same next level.
				allowNextLevel = true;
			}
			else
			{
				allowNextLevel = false;
			}
		}
	}

	public virtual void Update()
	{
		if (allowNextLevel && Input.GetKeyDown(KeyCode.Return))
		{
			ms.playNextLevel(nextLevel);
			newLevelGO.SetActiveRecursively(false);
		}
	}

	public virtual int getNumCups()
	{
		// Sums the cup value stored for each of the 30 levels; a key that is missing counts as 0.
		return PlayerPrefs.GetInt("level1Cup") + PlayerPrefs.GetInt("level2Cup") + PlayerPrefs.GetInt("level3Cup") + PlayerPrefs.GetInt("level4Cup") + PlayerPrefs.GetInt("level5Cup") + PlayerPrefs.GetInt("level6Cup") + PlayerPrefs.GetInt("level7Cup") + PlayerPrefs.GetInt("level8Cup") + PlayerPrefs.GetInt("level9Cup") + PlayerPrefs.GetInt("level10Cup") + PlayerPrefs.GetInt("level11Cup") + PlayerPrefs.GetInt("level12Cup") + PlayerPrefs.GetInt("level13Cup") + PlayerPrefs.GetInt("level14Cup") + PlayerPrefs.GetInt("level15Cup") + PlayerPrefs.GetInt("level16Cup") + PlayerPrefs.GetInt("level17Cup") + PlayerPrefs.GetInt("level18Cup") + PlayerPrefs.GetInt("level19Cup") + PlayerPrefs.GetInt("level20Cup") + PlayerPrefs.GetInt("level21Cup") + PlayerPrefs.GetInt("level22Cup") + PlayerPrefs.GetInt("level23Cup") + PlayerPrefs.GetInt("level24Cup") + PlayerPrefs.GetInt("level25Cup") + PlayerPrefs.GetInt("level26Cup") + PlayerPrefs.GetInt("level27Cup") + PlayerPrefs.GetInt("level28Cup") + PlayerPrefs.GetInt("level29Cup") + PlayerPrefs.GetInt("level30Cup");
	}

	public virtual float levelRecord_dontrun()
	{
		switch (ms.getCurrentLevel())
		{
		case 1:
			return PlayerPrefs.GetFloat("level1Time");
		case 2:
			return PlayerPrefs.GetFloat("level2Time");
		case 3:
			return PlayerPrefs.GetFloat("level3Time");
		default:
			return -1f;
		}
	}

	public virtual void Main()
	{
	}
}

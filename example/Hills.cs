// The host's scenes, built in code: "loading" (one object with the loading script) and "hills", the
// game's scene, with every object that the scripts' fields and FindWithTag calls need. Art and sounds
// are blank placeholders that carry their names; level 1 also holds one object of every other script.
using System;
using UnityEngine;

public static class Hills
{
	/// <summary>
	/// Fills the Engine's scene table, which Engine.load reads by name when a level is pending; a
	/// name that was never registered here makes that dictionary lookup throw.
	/// </summary>
	public static void register()
	{
		// The builder only creates objects: Engine.load sets its loading flag around the call and
		// only afterwards gives Awake and OnEnable to the scripts of active objects, so the
		// loading script wakes after this lambda returns.
		Engine.scenes["loading"] = () => new GameObject("loading").AddComponent<loading>();
		Engine.scenes["hills"] = build;
	}

	/// <summary>
	/// Parents first, then sets localPosition, so x, y and z count from the parent: the player at
	/// (0, -0.24, 0) sits just below the bike's origin. A null parent gives a root object; the
	/// parent is tested through its bool conversion, not compared with null.
	/// </summary>
	static GameObject make(string name, GameObject parent, float x = 0, float y = 0, float z = 0)
	{
		GameObject g = new GameObject(name);
		g.transform.parent = parent ? parent.transform : null;
		g.transform.localPosition = new Vector3(x, y, z);
		return g;
	}

	// an object with a collider: a trigger or a solid, as the host's contacts treat it
	static GameObject solid(string name, GameObject parent, float x = 0, float y = 0, float z = 0)
	{
		GameObject g = make(name, parent, x, y, z);
		// The Collider has no shape of its own: Physics.Raycast treats it as a box of the object's
		// localScale centred on its position.
		g.AddComponent<Collider>();
		return g;
	}

	/// <summary>
	/// Only the name is set; cupTexture is made twice, for levelSelect and for levelComplete, as
	/// two separate objects.
	/// </summary>
	static Texture art(string name)
	{
		return new Texture { name = name };
	}

	/// <summary>
	/// Runs inside Engine.load after the previous scene's objects are cleared. masterScript comes
	/// first because nearly every script below is handed ms, and its fields are filled step by step
	/// as the menus, camera, player, timer and levels are made.
	/// </summary>
	static void build()
	{
		masterScript ms = make("masterScript", null).AddComponent<masterScript>();
		GUISkin skin = new GUISkin { name = "mrOnionsSkin" };
		GameObject sounds = make("sounds", null);
		// Each sound is its own child of sounds, named after the field it feeds, so show can find
		// it by that name; a sound handed to several scripts, such as buttonSound, is one shared
		// AudioSource.
		Func<string, AudioSource> sound = name => make(name, sounds).AddComponent<AudioSource>();
		AudioSource buttonSound = sound("buttonSound");
		ms.titleTune = sound("titleTune");

		// menus
		titlePage title = make("titlePage", null).AddComponent<titlePage>();
		// Every menu gets this same GUISkin object.
		title.mySkin = skin;
		title.ms = ms;
		title.buttonSound = buttonSound;
		// masterScript keeps each menu's GameObject and, for levelSelect only, the script as well.
		ms.titlePage = title.gameObject;
		levelSelect select = make("levelSelect", null).AddComponent<levelSelect>();
		select.ms = ms;
		select.mySkin = skin;
		select.scrollArrow = art("scrollArrow");
		select.scrollArrowDown = art("scrollArrowDown");
		select.cupTexture = art("cupTexture");
		select.buttonSound = buttonSound;
		ms.levelSelect = select.gameObject;
		ms.levelSelectScript = select;
		instructions help = make("instructions", null).AddComponent<instructions>();
		help.mySkin = skin;
		help.ms = ms;
		help.buttonSound = buttonSound;
		help.instruction1 = art("instruction1");
		help.instruction1a = art("instruction1a");
		help.instruction2 = art("instruction2");
		help.instruction3 = art("instruction3");
		ms.instructions = help.gameObject;
		pause paused = make("pauseMenu", null).AddComponent<pause>();
		paused.mySkin = skin;
		paused.ms = ms;
		paused.buttonSound = buttonSound;
		ms.pauseMenu = paused.gameObject;
		getReady ready = make("getReady", null).AddComponent<getReady>();
		ready.mySkin = skin;
		ready.ms = ms;
		ms.getReady = ready.gameObject;
		// An empty object with no script; only its GameObject is handed to masterScript.
		ms.pauseAndRestart = make("pauseAndRestart", null);
		newLevelAvailable newLevels = make("newLevelMenu", null).AddComponent<newLevelAvailable>();
		newLevels.mySkin = skin;
		ms.newLevelMenu = newLevels.gameObject;
		gameFinished finished = make("gameFinished", null).AddComponent<gameFinished>();
		finished.mySkin = skin;
		finished.ms = ms;
		// gameFinished and levelComplete point back at the levelSelect object, and levelComplete
		// also at gameFinished and the new-level menu, so those objects must exist before these
		// fields are set.
		finished.levelSelect = select.gameObject;
		finished.buttonSound = buttonSound;
		finished.finishImage = art("finishImage");
		levelComplete complete = make("levelComplete", null).AddComponent<levelComplete>();
		complete.mySkin = skin;
		complete.ms = ms;
		complete.baguetteTexture = art("baguetteTexture");
		complete.onionTexture = art("onionTexture");
		complete.cheeseTexture = art("cheeseTexture");
		complete.cupTexture = art("cupTexture");
		complete.cupGreyedTexture = art("cupGreyedTexture");
		complete.levelSelect = select.gameObject;
		complete.gameComplete = finished.gameObject;
		// The same AudioSource as masterScript's title tune, not a second one.
		complete.titleTune = ms.titleTune;
		complete.buttonSound = buttonSound;
		complete.newLevelGO = newLevels.gameObject;
		ms.levelComplete = complete.gameObject;
		// saved inactive in the scene: nothing at the start hides these two, and they cover the title
		newLevels.gameObject.active = false;
		finished.gameObject.active = false;

		// title page scenery
		GameObject titleObjects = make("titlePageObjects", null);
		titlePageAnimation animation = titleObjects.AddComponent<titlePageAnimation>();
		animation.scene1 = make("scene1", titleObjects);
		// scene2 and cloud2 start 40 and 30 units further along z than scene1 and cloud1, and the
		// two title wheels sit one unit either side in z.
		animation.scene2 = make("scene2", titleObjects, 0, 0, 40);
		animation.cloud1 = make("cloud1", titleObjects, 0, 8, 0);
		animation.cloud2 = make("cloud2", titleObjects, 0, 9, 30);
		animation.wheelFront = make("titleWheelFront", titleObjects, 0, 0, 1);
		animation.wheelBack = make("titleWheelBack", titleObjects, 0, 0, -1);
		ms.titlePageObjects = titleObjects;
		// backDrop is handed over as its Transform; the player script receives the same Transform
		// later.
		ms.backDrop = make("backDrop", null, -20, 0, 0).transform;
		GameObject camera = make("camera", null, 17, 1, 0);
		// The camera stands at (17, 1, 0), the same place as the follow camera in level 1.
		camera.tag = "MainCamera";
		// show camera prints this colour together with RenderSettings' fog colour and density.
		camera.AddComponent<Camera>().backgroundColor = new Color(0.5f, 0.7f, 1);
		ms.gameCam = camera;

		// the player: bike, wheels, basket and items, Mr Onions, the timer
		GameObject gameRoot = make("gameRoot", null);
		ms.gameRootObject = gameRoot;
		GameObject bike = make("bike", gameRoot);
		// The player is a solid child of the bike and carries the Rigidbody and playerControl;
		// body, basket, head, helper, bloke and the item start points are its children.
		GameObject player = solid("player", bike, 0, -0.24f, 0);
		player.tag = "Player";
		Rigidbody playerBody = player.AddComponent<Rigidbody>();
		// In the Physics stub, AddForce adds force times deltaTime divided by mass, so mass 10
		// needs ten times the force of the default 1; angularDrag 5 multiplies angular velocity by
		// 1 - 5/60, about 0.92, in each 1/60 s step.
		playerBody.mass = 10;
		playerBody.angularDrag = 5;
		playerControl pc = player.AddComponent<playerControl>();
		pc.ms = ms;
		pc.gameRoot = gameRoot;
		ms.playerGameObject = player;
		ms.playerScript = pc;
		// The back wheel sits at z -0.747 and the front at 0.770, about 1.5 apart along the bike.
		GameObject back = solid("backWheel", bike, 0.021f, -0.002f, -0.747f);
		back.AddComponent<backWheel>().playerScript = pc;
		GameObject front = solid("frontWheel", bike, 0.027f, -0.026f, 0.770f);
		front.AddComponent<frontWheel>().playerScript = pc;
		// Each wheel is tagged with its own name, backWheel or frontWheel, and gets a Rigidbody of
		// mass 5 whose angularDrag 0.5 keeps about 99.2 percent of its spin per 1/60 s step.
		foreach (GameObject wheel in new[] { back, front })
		{
			wheel.tag = wheel.name;
			Rigidbody wheelBody = wheel.AddComponent<Rigidbody>();
			wheelBody.mass = 5;
			wheelBody.angularDrag = 0.5f;
		}
		// These read the Rigidbody that the loop just added, so they must come after it.
		pc.backWheel = back.rigidbody;
		pc.frontWheel = front.rigidbody;
		pc.backWheelNormal = make("backWheelNormal", back);
		pc.backWheelPunctured = make("backWheelPunctured", back);
		pc.frontWheelNormal = make("frontWheelNormal", front);
		pc.frontWheelPunctured = make("frontWheelPunctured", front);
		// The body child, tagged MrOBodyCollider, sits 0.8 above the player; level 1's triggers
		// are given its collider, not the player's own.
		GameObject body = solid("body", player, 0, 0.8f, 0);
		body.tag = "MrOBodyCollider";
		pc.bodyCollider = body;
		GameObject basket = solid("basket", player, 0, 0.9f, -0.45f);
		pc.basketFlash = make("basketFlash", basket);
		pc.itemStartPoint1 = make("itemStartPoint1", player, 0, 1, -0.4f).transform;
		pc.itemStartPoint2 = make("itemStartPoint2", player, 0, 1, -0.5f).transform;
		// Each item is a solid child of the bike, not of the player, and has its own Rigidbody.
		// itemNumber is 1, 2 and 3 for baguette, cheese and onion, and every item gets the
		// basket's collider and the player script.
		Func<string, int, GameObject> basketItem = (name, number) =>
		{
			GameObject g = solid(name, bike);
			g.AddComponent<Rigidbody>();
			item it = g.AddComponent<item>();
			it.itemNumber = number;
			it.basketCollider = basket.collider;
			it.playerScript = pc;
			return g;
		};
		pc.baguette = basketItem("baguette", 1);
		pc.cheese = basketItem("cheese", 2);
		pc.onion = basketItem("onion", 3);
		pc.bloke = make("bloke", player, 0, 0.6f, 0);
		pc.bloke.AddComponent<Animation>();
		pc.head = make("head", player, 0, 1.5f, 0).transform;
		pc.helper = make("helper", player, 0, -0.3f, 0).transform;
		pc.gameCamera = camera.transform;
		pc.backdrop = ms.backDrop;
		// Each name must be a public field of playerControl: GetField returns null for any other
		// name, and SetValue on that null throws, which stops the scene build.
		foreach (string name in new[] { "chainSound", "pedalSound", "bang1Sound", "bang2Sound", "oofSound", "wheelTurningSound", "woohoo", "hmmm", "burstSound", "complainSound" })
		{
			typeof(playerControl).GetField(name).SetValue(pc, sound(name));
		}
		GameObject timerObject = make("timer", gameRoot);
		timer digits = timerObject.AddComponent<timer>();
		// Makes thirty digit objects, hundreds_0 to units_9, each a child of the timer and stored
		// through reflection in the timer field of the same name, which must therefore exist.
		foreach (string place in new[] { "hundreds", "tens", "units" })
		{
			for (int digit = 0; digit < 10; digit++)
			{
				typeof(timer).GetField(place + "_" + digit).SetValue(digits, make(place + "_" + digit, timerObject));
			}
		}
		ms.timerObject = timerObject;
		pc.timerScript = digits;

		// the levels, each with its end trigger
		GameObject levels = make("levels", null);
		ms.levelObjectsRoot = levels;
		pc.levelRootObject = levels;
		// Makes thirty levels, Level 1 to Level 30, all at the origin of levels, each stored in
		// masterScript's field level1 to level30 and each with an end trigger at local z 60 that
		// knows the player's collider.
		for (int i = 1; i <= 30; i++)
		{
			GameObject level = make("Level " + i, levels);
			typeof(masterScript).GetField("level" + i).SetValue(ms, level);
			endOfLevelTrigger end = solid("end" + i, level, 0, 0, 60).AddComponent<endOfLevelTrigger>();
			end.playerCollider = player.collider;
			end.playerScript = pc;
		}
		// Only level 1 is filled; the sound function is passed on so that its sounds also go under
		// sounds.
		levelOne(ms.level1, pc, sound);
	}

	static void levelOne(GameObject level, playerControl pc, Func<string, AudioSource> sound)
	{
		// These collider references are taken once and shared by the level's triggers;
		// bodyCollider belongs to the body child.
		Collider backCollider = pc.backWheel.collider, frontCollider = pc.frontWheel.collider, bodyCollider = pc.bodyCollider.collider;

		// hazards
		solid("puncture", level, 0, 0, 5).AddComponent<trigger_puncture>();
		trigger_mud mud = solid("mud", level, 0, 0, 8).AddComponent<trigger_mud>();
		mud.playerScript = pc;
		mud.backWheelCollider = backCollider;
		mud.frontWheelCollider = frontCollider;
		mud.bodyCollider = bodyCollider;
		// mudSound is a new child of sounds, not part of the mud object.
		mud.mudSound = sound("mudSound");
		solid("water", level, 0, -1, 12).AddComponent<trigger_water>().playerScript = pc;

		// moving things
		GameObject springObject = solid("spring", level, 0, 0, 15);
		springObject.AddComponent<AudioSource>();
		springObject.AddComponent<spring>();
		// With drag 1, the Physics stub keeps 1 - 1/60 of the tyre's velocity in each 1/60 s step;
		// tyreSound is one AudioSource shared by tyre_moving and tyre_sound.
		GameObject tyre = solid("tyre", level, 0, 0.3f, 18);
		Rigidbody tyreBody = tyre.AddComponent<Rigidbody>();
		tyreBody.mass = 10;
		tyreBody.drag = 1;
		AudioSource tyreSound = sound("tyreSound");
		tyre_moving rolling = tyre.AddComponent<tyre_moving>();
		rolling.tyre = tyreBody;
		rolling.backWheelCollider = backCollider;
		rolling.frontWheelCollider = frontCollider;
		rolling.tyreSound = tyreSound;
		tyre.AddComponent<tyre_sound>().tyreSound = tyreSound;
		// The trigger sits one unit before the tyre and is handed the tyre's Rigidbody.
		solid("tyreTrigger", level, 0, 0, 17).AddComponent<trigger_moveTire>().rigidBodyToEffect = tyreBody;
		windMill mill = make("windmill", level, 0, 3, 22).AddComponent<windMill>();
		mill.sailsMesh = make("sails", mill.gameObject).transform;
		mill.collisionHub = solid("hub", mill.gameObject).transform;
		pig pigScript = solid("pig", level, 0, 0, 26).AddComponent<pig>();
		pigScript.pigMesh = make("pigMesh", pigScript.gameObject).transform;
		// The pig starts at z 26 between boundaries at 24 and 29; pigStop at 25 is given the body
		// collider, the pig's object and the method name playerInWay.
		pigScript.leftBoundaryTransform = make("pigLeft", level, 0, 0, 24).transform;
		pigScript.rightBoundaryTransform = make("pigRight", level, 0, 0, 29).transform;
		trigger_function pigStop = solid("pigStop", level, 0, 0, 25).AddComponent<trigger_function>();
		pigStop.triggerCollider = bodyCollider;
		pigStop.gameObjectToMessage = pigScript.gameObject;
		pigStop.functionNameString = "playerInWay";
		FallingLog log = solid("fallingLog", level, 0, 0, 31).AddComponent<FallingLog>();
		log.t = make("log", log.gameObject, 0, 1, 0).transform;
		log.splash = sound("splashSound");
		plankFallOnMud plank = solid("plankTrigger", level, 0, 0, 34).AddComponent<plankFallOnMud>();
		plank.t = make("plank", plank.gameObject, 0, 1, 0).transform;
		// The plank shares the log's splash AudioSource and has a separate hitMud sound.
		plank.splash = log.splash;
		plank.hitMud = sound("hitMudSound");
		Log_moving movingLog = make("movingLog", level, 0, -0.2f, 36).AddComponent<Log_moving>();
		// startMove and endMove are 36 and 40, the first equal to the moving log's own local z.
		movingLog.startMove = 36;
		movingLog.endMove = 40;
		movingLog.ripple = make("ripple", movingLog.gameObject).transform;
		movingLog.ripple1 = make("ripple1", movingLog.gameObject).transform;
		solid("cushion", level, 0, 0, 42).AddComponent<cushion>();
		triggerSwitcher bushes = solid("bushes", level, 0, 0, 45).AddComponent<triggerSwitcher>();
		bushes.player = pc.gameObject;
		// The bushes get two collider children of their own and the player's object.
		bushes.colliders = new[] { solid("bushCollider1", bushes.gameObject), solid("bushCollider2", bushes.gameObject) };

		// effects
		splashEffect splash = solid("splash", level, 0, -0.5f, 12).AddComponent<splashEffect>();
		splash.playerBodyCollider = bodyCollider;
		splash.drops = new Transform[8];
		for (int i = 0; i < splash.drops.Length; i++)
		{
			splash.drops[i] = make("drop" + i, splash.gameObject).transform;
		}
		onTriggerEnterPlaySound sheep = solid("sheepTrigger", level, 0, 0, 47).AddComponent<onTriggerEnterPlaySound>();
		sheep.otherCollider = bodyCollider;
		sheep.audioSourceToPlay = sound("sheepSound");
		trigger_playSound bird = solid("birdTrigger", level, 0, 0, 48).AddComponent<trigger_playSound>();
		bird.playerBodyCollider = bodyCollider;
		bird.audioSourceToPlay = sound("birdSound");
		solid("oofTrigger", level, 0, 0, 49).AddComponent<setPlaySound>().playerScript = pc;
		enviromentChange fog = make("fogZone", level).AddComponent<enviromentChange>();
		// The fog zone carries density 0.05 and its new fog and background colours.
		fog.newFogDensity = 0.05f;
		fog.newFogColor = new Color(0.5f, 0.5f, 0.6f);
		fog.newBackgroundColour = new Color(0.2f, 0.2f, 0.3f);
		GameObject fadeText = make("fadeText", level);
		fadeText.AddComponent<GUIText>();
		fadeText.AddComponent<fadeGUI>();
		make("levelCompleteMusic", level).AddComponent<levelCompleteMusic>();

		// helpers
		solid("filterList", level, 0, 0, 50).AddComponent<IgnoreCollisionInList>().collisionArray = new[] { frontCollider, bodyCollider };
		solid("filterTag", level, 0, 0, 51).AddComponent<collideOnlyWithTAG>().collideTag = "backWheel";
		solid("filterExclude", level, 0, 0, 52).AddComponent<excludeColliders>().collisionArray = new[] { backCollider };
		GameObject seesaw = solid("seesaw", level, 0, 0, 53);
		seesaw.AddComponent<Rigidbody>();
		centerOfGravity centre = seesaw.AddComponent<centerOfGravity>();
		centre.y = -0.5f;
		centre.z = 0.2f;
		GameObject crate = solid("crate", level, 0, 0.5f, 54);
		crate.AddComponent<Rigidbody>();
		crate.AddComponent<resetLevelObject>();
		make("startPosition", level).AddComponent<moveStartPosition>();
		make("camStart", level).AddComponent<Camera_start_position>();
		processCamera follow = make("followCamera", level, 17, 1, 0).AddComponent<processCamera>();
		follow.playerTransform = pc.transform;
		follow.playerScript = pc;
		GameObject wall = solid("wall", level, 0, 0, 5);
		// On layer 8, Physics.Raycast sees the wall only with a mask that has bit 1 << 8 = 256
		// set. With scale (2, 2, 0.2) and the level at the origin, its box spans x and y from -1
		// to 1 and z from 4.9 to 5.1.
		wall.layer = 8;
		wall.transform.localScale = new Vector3(2, 2, 0.2f);
		// rayCastFix goes on the front wheel itself, and its reset point is in level 1 at z 2, 0.5
		// up.
		pc.frontWheel.gameObject.AddComponent<rayCastFix>().resetPoint = make("wheelResetPoint", level, 0, 0.5f, 2).transform;
		attachScript attach = solid("attacher", level, 0, 0, 56).AddComponent<attachScript>();
		// The string names the same class that camStart carries, so it has to match that class
		// name exactly.
		attach.scriptNameToAttach = "Camera_start_position";
		attach.objectToAttachTo = make("attachTarget", level, 0, 0, 57);
		// The ground is a bare solid half a unit below the level's origin.
		solid("ground", level, 0, -0.5f, 0);
	}
}

/*
 * Central game-state controller that switches menu and level objects on and off, runs the start of
 * each level and records results. Start seeds the saved data and shows the title page. sPlay opens
 * level select, and playNextLevel or sStartGame then runs the initGame coroutine, which activates
 * the chosen level's object and holds input during a one-second get-ready screen. LevelFinished
 * stores best times and stars in PlayerPrefs under keys "level{n}Time" and "level{n}Cup", and the
 * level-complete screen reads the results through the getters. Objects under the game root are
 * reset by broadcasting "sReset" to them.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class masterScript  : MonoBehaviour {
	
	public bool debugVersion;
	
	/// <summary>
	/// Value written to every "level{n}Cup" key when the saved data is first seeded; Awake sets it
	/// to 0.
	/// </summary>
	private int valueToWrite;
	
	public GameObject titlePage;
	
	public GameObject levelSelect;
	
	public GameObject instructions;
	
	public GameObject pauseMenu;
	
	public GameObject levelComplete;

	public GameObject getReady;
	
	public GameObject timerObject;
	
	public GameObject pauseAndRestart;
	
	public GameObject newLevelMenu;
	
	/// <summary>
	/// Camera position captured in Start; sTitlePage moves the camera back to it.
	/// </summary>
	private Vector3 cameraStartPosition;
	
	//Every game object a part of the game prior to the level select screen should be a child of this object - it makes it easy to hide and const for instance
	public GameObject gameRootObject;
	
	public GameObject titlePageObjects;
	
	/// <summary>
	/// Holds "Star earned!" only right after a finish that earned a level's star for the first
	/// time; otherwise it is empty.
	/// </summary>
	private string gotStarFirstTimeText = "";
	
	/// <summary>
	/// One-based level number; it picks which levelN object initGame activates and which
	/// PlayerPrefs keys LevelFinished uses.
	/// </summary>
	private int currentSelectedLevel = 1;

	public GameObject levelObjectsRoot;
	
	public Transform backDrop;
	
	private float levelTime;
	
	private bool gotOnion;
	
	private bool gotCheese;
	
	private bool gotBaguette;
	
	private bool allItems;
	
	/// <summary>
	/// Best time stored before the latest finish, so the results screen can compare the new time
	/// with it.
	/// </summary>
	private float oldRecord = 0;
	
	/// <summary>
	/// Matches the thirty levelN fields and the thirty pairs of keys seeded in generatePlayerPrefs.
	/// </summary>
	private int totalLevels = 30;
	
	public GameObject level1;
	
	public GameObject level2;

	public GameObject level3;

	public GameObject level4;
	
	public GameObject level5;

	public GameObject level6;
	
	public GameObject level7;
	
	public GameObject level8;
	
	public GameObject level9;
	
	public GameObject level10;

	public GameObject level11;
	
	public GameObject level12;
	
	public GameObject level13;

	public GameObject level14;
	
	public GameObject level15;

	public GameObject level16;
	
	public GameObject level17;
	
	public GameObject level18;
	
	public GameObject level19;
	
	public GameObject level20;
	
	public GameObject level21;
	
	public GameObject level22;
	
	public GameObject level23;
	
	public GameObject level24;
	
	public GameObject level25;
	
	public GameObject level26;
	
	public GameObject level27;
	
	public GameObject level28;
	
	public GameObject level29;

	public GameObject level30;
	
	public levelSelect levelSelectScript;
	
	public AudioSource titleTune;

	public GameObject gameCam;

	public GameObject playerGameObject;
	
	public playerControl playerScript;
	
	public void Awake () {
		// Overrides whatever value the inspector set on this public field.
		debugVersion = false; //FALSE
		valueToWrite = 0;
	}
	
	public void Start () {
		deactivateAllMenus();
		generatePlayerPrefs();
		// The game root and level objects stay hidden until a level is started.
		gameRootObject.SetActiveRecursively(false);
		levelObjectsRoot.SetActiveRecursively(false);
		gameRootObject.BroadcastMessage("sReset", SendMessageOptions.DontRequireReceiver );
		// Taken after the scene loads, before any level can move the camera.
		cameraStartPosition = gameCam.transform.position;
		sTitlePage();
	}
	
	
	
	public void sTitlePage(){
		deactivateAllMenus();
		ResetGameRoot();
		levelObjectsRoot.SetActiveRecursively(false);
		// Vector3 is a struct, so the position is copied, changed and assigned back.
		Vector3 backDropPosition = backDrop.position;
		backDropPosition.z = 0;
		backDrop.position = backDropPosition;
		titlePageObjects.SetActiveRecursively(true);
		timerObject.SetActiveRecursively(false);
		this.titlePage.SetActiveRecursively(true);
		gameCam.transform.position = cameraStartPosition;
		if (titleTune.isPlaying == false){
			titleTune.Play();
		}
	}

	public void playNextLevel(int level){
		currentSelectedLevel = level;		
		changeLevel(level);
		sStartGame();
	}
	
	/// <summary>
	/// Coroutine that resets the per-run results, shows only the selected level and gates input
	/// behind a one-second get-ready screen.
	/// </summary>
	IEnumerator initGame(){
		levelTime = 0;
		gotBaguette = false;
		gotCheese = false;
		gotOnion = false;
		oldRecord = 0;
		
		// Exactly one of these tests can match; a level number outside 1 to 30 activates no level
		// object.
		if (currentSelectedLevel == 1){
			level1.SetActiveRecursively(true);
		}

		if (currentSelectedLevel == 2){
			level2.SetActiveRecursively(true);
		}

		if (currentSelectedLevel == 3){
			level3.SetActiveRecursively(true);
		}
		
		if (currentSelectedLevel == 4){
			level4.SetActiveRecursively(true);
		}
		
		if (currentSelectedLevel == 5){
			level5.SetActiveRecursively(true);
		}

		if (currentSelectedLevel == 6){
			level6.SetActiveRecursively(true);
		}
		
		if (currentSelectedLevel == 7){
			level7.SetActiveRecursively(true);
		}
		

		if (currentSelectedLevel == 8){
			level8.SetActiveRecursively(true);
		}
		
		if (currentSelectedLevel == 9){
			level9.SetActiveRecursively(true);
		}
		
		if (currentSelectedLevel == 10){
			level10.SetActiveRecursively(true);
		}
		
		if (currentSelectedLevel == 11){
			level11.SetActiveRecursively(true);
		}
		
		if (currentSelectedLevel == 12){
			level12.SetActiveRecursively(true);
		}
		
		if (currentSelectedLevel == 13){
			level13.SetActiveRecursively(true);
		}		
		
		if (currentSelectedLevel == 14){
			level14.SetActiveRecursively(true);
		}
		
		if (currentSelectedLevel == 15){
			level15.SetActiveRecursively(true);
		}
		
		if (currentSelectedLevel == 16){
			level16.SetActiveRecursively(true);
		}
		
		if (currentSelectedLevel == 17){
			level17.SetActiveRecursively(true);
		}
		
		if (currentSelectedLevel == 18){
			level18.SetActiveRecursively(true);
		}
		
		if (currentSelectedLevel == 19){
			level19.SetActiveRecursively(true);
		}
		
		if (currentSelectedLevel == 20){
			level20.SetActiveRecursively(true);
		}
		if (currentSelectedLevel == 21){
			level21.SetActiveRecursively(true);
		}
		
		if (currentSelectedLevel == 22){
			level22.SetActiveRecursively(true);
		}
		
		if (currentSelectedLevel == 23){
			level23.SetActiveRecursively(true);
		}
		
		if (currentSelectedLevel == 24){
			level24.SetActiveRecursively(true);
		}
		
		if (currentSelectedLevel == 25){
			level25.SetActiveRecursively(true);
		}
		
		if (currentSelectedLevel == 26){
			level26.SetActiveRecursively(true);
		}
		
		if (currentSelectedLevel == 27){
			level27.SetActiveRecursively(true);
		}
		if (currentSelectedLevel == 28){
			level28.SetActiveRecursively(true);
		}
		
		if (currentSelectedLevel == 29){
			level29.SetActiveRecursively(true);
		}
		
		if (currentSelectedLevel == 30){
			level30.SetActiveRecursively(true);
		}
		// The music stops here and sTitlePage or sQuit start it again.
		titleTune.Stop();
		deactivateAllMenus();
		titlePageObjects.SetActiveRecursively(false);
		gameRootObject.SetActiveRecursively(true);
		pauseAndRestart.SetActiveRecursively(true);
		// Reset runs with input off so every listener under the game root starts from its reset
		// state before the get-ready screen.
		gameRootObject.BroadcastMessage("sReset", SendMessageOptions.DontRequireReceiver );
		playerScript.setAllowInput(false);
		getReady.SetActiveRecursively(true);
		// WaitForSeconds runs on scaled time, so pausing during the get-ready screen lengthens the
		// wait.
		yield return new WaitForSeconds(1);
		getReady.SetActiveRecursively(false);
		// A second reset after the wait puts objects back in their reset state once more just
		// before input is re-enabled.
		gameRootObject.BroadcastMessage("sReset", SendMessageOptions.DontRequireReceiver );
		playerScript.setAllowInput(true);
	}
	
	public void changeLevel(int levelNum){
		currentSelectedLevel = levelNum;				
	}
	
	public void sPlay(){
		deactivateAllMenus();
		titlePageObjects.SetActiveRecursively(false);
		this.levelSelect.SetActiveRecursively(true);
	}
	
	
	/// <summary>
	/// Replays currentSelectedLevel without first hiding the level objects.
	/// </summary>
	public void sPlayAgain(){
		newLevelMenu.SetActiveRecursively(false);
		StartCoroutine(initGame());		
	}
	
	
	public void sLevelSelect(){
		newLevelMenu.SetActiveRecursively(false);		
		sQuit();
	}
	
	public void sInstructions(){
		deactivateAllMenus();
		this.instructions.SetActiveRecursively(true);
	}
	
	public void sStartGame(){
		// Hides every level object first so the one initGame activates is the only one showing.
		levelObjectsRoot.SetActiveRecursively(false);
		deactivateAllMenus();
		StartCoroutine(initGame());
	}
	
	public void sPause(){
		// A time scale of 0 freezes time-based movement and the level timer; sContinue and sQuit
		// set it back to 1.
		Time.timeScale = 0;
		playerScript.setAllowInput(false);
		AudioListener.volume = 0.0f;
		pauseMenu.SetActiveRecursively(true);
	}
	
	public void sContinue(){
		pauseMenu.SetActiveRecursively(false);
		Time.timeScale = 1;
		playerScript.setAllowInput(true);
		AudioListener.volume = 1.0f;
	}
	
	/// <summary>
	/// Can be reached from the pause menu, so it also restores the time scale and volume that
	/// sPause changed.
	/// </summary>
	public void sQuit(){
		deactivateAllMenus();
		this.levelSelect.SetActiveRecursively(true);
		if (titleTune.isPlaying == false){
			titleTune.Play();
		}
		ResetGameRoot();
		// The root is marked active before the recursive deactivation, which then turns off the
		// root and every level under it.
		levelObjectsRoot.active = true;
		levelObjectsRoot.SetActiveRecursively(false);
		Time.timeScale = 1;
		AudioListener.volume = 1.0f;
	}

	/// <summary>
	/// The root is switched on for the broadcast so that its scripts receive sReset, then hidden
	/// again.
	/// </summary>
	private void ResetGameRoot(){
		gameRootObject.SetActiveRecursively(true);
		gameRootObject.BroadcastMessage("sReset", SendMessageOptions.DontRequireReceiver );
		gameRootObject.SetActiveRecursively(false);
		
	}
	
	/// <summary>
	/// Menus not in this list, such as newLevelMenu, are shown and hidden only by their own calls.
	/// </summary>
	private void deactivateAllMenus(){
		this.instructions.SetActiveRecursively(false);
		this.levelSelect.SetActiveRecursively(false);
		this.pauseMenu.SetActiveRecursively(false);
		this.titlePage.SetActiveRecursively(false);
		this.levelComplete.SetActiveRecursively(false);
		this.getReady.SetActiveRecursively(false);
		this.pauseAndRestart.SetActiveRecursively(false);
		this.timerObject.SetActiveRecursively(false);
	}
	
	private int getNumCups(){
		int toReturn = 0;
		for (int i = 0; i < 20; i++){
			string theName = "level"+i+"Cup";
			if (PlayerPrefs.GetInt(theName) == 1){
				toReturn++;
			}
		}
		return toReturn;
	}
	
	private void newLevelAvailable(){
		newLevelMenu.SetActiveRecursively(true);
	}

	
	public string getStarText(){
		return this.gotStarFirstTimeText;
	}
	
	public bool getDebugVersion(){
		return this.debugVersion;	
	}
	
	public int getTotalLevels(){
		return this.totalLevels;	
	}
	
	/// <summary>
	/// Records a finished run; a level's star and best time change only when all three items were
	/// collected.
	/// </summary>
	public void LevelFinished (float timeIn, bool gotCheeseIn, bool gotOnionIn, bool gotBaguetteIn){
		levelTime = timeIn;
		gotBaguette=gotBaguetteIn;
		gotCheese=gotCheeseIn;
		gotOnion=gotOnionIn;
		gotStarFirstTimeText = "";
		string timeString = "level" + currentSelectedLevel.ToString() + "Time";
		string cString = "level"+ currentSelectedLevel.ToString()+"Cup";
		// Read before any update so getOldRecord returns the previous best even when this run
		// beats it.
		oldRecord = PlayerPrefs.GetFloat(timeString);
		if (gotBaguette && gotCheese && gotOnion){
			allItems = true;
			// A stored 0 means no star yet, so the star text and the new-level check happen only
			// on the first full clear of a level.
			if (PlayerPrefs.GetInt(cString) == 0){
				gotStarFirstTimeText = "Star earned!";
				PlayerPrefs.SetInt(cString, 1);
				// The new-levels notice appears only when the star count reaches 2, 5, 7, 10 or
				// 15.
				if (getNumCups() == 2 || getNumCups() == 5 || getNumCups() == 7 || getNumCups() == 10 || getNumCups() == 15){
					newLevelAvailable();
				}
				
			}
		}
		else {
			allItems = false;
			gotStarFirstTimeText = "";
		}
		if (allItems){
			// The stored time starts as the seeded target, e.g. 12 for level 1: finishing with all
			// items in 10.5 stores 10.5, while 13 leaves 12.
			if (levelTime < PlayerPrefs.GetFloat(timeString)){
				PlayerPrefs.SetFloat(timeString, levelTime);
			}
		}
			
		deactivateAllMenus();
		levelComplete.SetActiveRecursively(true);
	}
	
	public void gameEndingHasFinished(){
		levelComplete.SetActiveRecursively(true);
	}
	
	public bool getAllItems(){
		return this.allItems;
	}
	
	public float getLevelTime(){
		return this.levelTime;	
	}
	public float getOldRecord(){
		return this.oldRecord;
	}
	public bool getBaguette(){
		return this.gotBaguette;
	}
	public bool getCheese(){
		return this.gotCheese;	
	}
	public bool getOnion(){
		return this.gotOnion;
	}
	
	public int getCurrentLevel(){
		return this.currentSelectedLevel;
	}
	
	/// <summary>
	/// Returns 1 once the current level's star is earned and 0 before that.
	/// </summary>
	public int getLevelCupWon(){
		string cupString = "level"+ currentSelectedLevel.ToString()+"Cup";
		return PlayerPrefs.GetInt(cupString);
	}
	
	/// <summary>
	/// Seeds the saved data, and runs only when the "level1Time" key is missing.
	/// </summary>
	public void generatePlayerPrefs(){
		if (!PlayerPrefs.HasKey("level1Time")){//FirstTime Run
			PlayerPrefs.SetInt("firstTime", 0);
			// Seeded target times in seconds; LevelFinished only replaces a time with a smaller
			// one.
			PlayerPrefs.SetFloat("level1Time", 12);
			PlayerPrefs.SetFloat("level2Time", 26);
			PlayerPrefs.SetFloat("level3Time", 21);
			PlayerPrefs.SetFloat("level4Time", 13);
			PlayerPrefs.SetFloat("level5Time", 19);
			PlayerPrefs.SetFloat("level6Time", 13);
			PlayerPrefs.SetFloat("level7Time", 14);
			PlayerPrefs.SetFloat("level8Time", 16);
			PlayerPrefs.SetFloat("level9Time", 13);
			PlayerPrefs.SetFloat("level10Time", 18);
			PlayerPrefs.SetFloat("level11Time", 14);
			PlayerPrefs.SetFloat("level12Time", 14);
			PlayerPrefs.SetFloat("level13Time", 13);
			PlayerPrefs.SetFloat("level14Time", 9);
			PlayerPrefs.SetFloat("level15Time", 11);
			PlayerPrefs.SetFloat("level16Time", 25);
			PlayerPrefs.SetFloat("level17Time", 18);
			PlayerPrefs.SetFloat("level18Time", 20);
			PlayerPrefs.SetFloat("level19Time", 21);
			PlayerPrefs.SetFloat("level20Time", 21);
			PlayerPrefs.SetFloat("level21Time", 15);
			PlayerPrefs.SetFloat("level22Time", 25);
			PlayerPrefs.SetFloat("level23Time", 20);
			PlayerPrefs.SetFloat("level24Time", 11);
			PlayerPrefs.SetFloat("level25Time", 14);
			PlayerPrefs.SetFloat("level26Time", 13);
			PlayerPrefs.SetFloat("level27Time", 26);
			PlayerPrefs.SetFloat("level28Time", 14);
			PlayerPrefs.SetFloat("level29Time", 19);
			PlayerPrefs.SetFloat("level30Time", 40);
			PlayerPrefs.SetInt("level1Cup", valueToWrite);
			PlayerPrefs.SetInt("level2Cup", valueToWrite);
			PlayerPrefs.SetInt("level3Cup", valueToWrite);
			PlayerPrefs.SetInt("level4Cup", valueToWrite);
			PlayerPrefs.SetInt("level5Cup", valueToWrite);
			PlayerPrefs.SetInt("level6Cup", valueToWrite);
			PlayerPrefs.SetInt("level7Cup", valueToWrite);
			PlayerPrefs.SetInt("level8Cup", valueToWrite);
			PlayerPrefs.SetInt("level9Cup", valueToWrite);
			PlayerPrefs.SetInt("level10Cup", valueToWrite);
			PlayerPrefs.SetInt("level11Cup", valueToWrite);
			PlayerPrefs.SetInt("level12Cup", valueToWrite);
			PlayerPrefs.SetInt("level13Cup", valueToWrite);
			PlayerPrefs.SetInt("level14Cup", valueToWrite);
			PlayerPrefs.SetInt("level15Cup", valueToWrite);
			PlayerPrefs.SetInt("level16Cup", valueToWrite);
			PlayerPrefs.SetInt("level17Cup", valueToWrite);
			PlayerPrefs.SetInt("level18Cup", valueToWrite);
			PlayerPrefs.SetInt("level19Cup", valueToWrite);
			PlayerPrefs.SetInt("level20Cup", valueToWrite);
			PlayerPrefs.SetInt("level21Cup", valueToWrite);
			PlayerPrefs.SetInt("level22Cup", valueToWrite);
			PlayerPrefs.SetInt("level23Cup", valueToWrite);
			PlayerPrefs.SetInt("level24Cup", valueToWrite);
			PlayerPrefs.SetInt("level25Cup", valueToWrite);
			PlayerPrefs.SetInt("level26Cup", valueToWrite);
			PlayerPrefs.SetInt("level27Cup", valueToWrite);
			PlayerPrefs.SetInt("level28Cup", valueToWrite);
			PlayerPrefs.SetInt("level29Cup", valueToWrite);
			PlayerPrefs.SetInt("level30Cup", valueToWrite);



		}
	}
	
}

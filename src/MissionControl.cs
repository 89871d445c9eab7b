/*
 * Runs a separate mission script for each level and draws its on-screen messages. Start reads the
 * level name inherited from GlobalData, picks the briefing text by the name's last digit, and may
 * strengthen levelGroup before hiding it. Update then moves currentEvent through a small state
 * machine whose tests depend on the level, and OnGUI draws whatever the flags set by Update and
 * displayMessage ask for. Phase 0 is the objective and phase 1 is flying home. Within the same
 * frame, a landing, win or game-over code becomes the resting phase 3, and stars are saved on the
 * way only for wins.
 */
using UnityEngine;
// 
// Class: MissionControl
//
// Summary: Controls mission events logic and user interface messages.
//
public class MissionControl : GlobalData
{
	// 
	// Group: Variables
	private bool showTextDialog;						// Show text dialog message.
	/// <summary>
	/// Public, so other components can raise the briefing box; while true it is drawn every frame,
	/// separately from the level-start box.
	/// </summary>
	public bool showMissionText;						// Show instructions.
	private float displayMessageTimer;					// Timer to decide display length.
	private string displayText;							// Message to display.
	/// <summary>
	/// Phases: 0 objective, 1 return and land, 2 landed, 4, 5 and 6 game-over reasons, 7 war won,
	/// 33 save stars, 3 finished; no branch acts on 3, so it ends the script.
	/// </summary>
	public int currentEvent = 0;						// Which event to check at which point? "0" by default.
	private Texture2D mapButtonStarTexture;				// Star texture.
	private Rect imageBarAwardsStarRect1;
	private Rect imageBarAwardsStarRect2;
	private Rect imageBarAwardsStarRect3;
	/// <summary>
	/// Thresholds read by calulateStars: reaching the score, finishing within the time and staying
	/// within the damage each earn one star.
	/// </summary>
	public int scoreTargetStar;
	public float scoreTimerStar;
	public int scoreDamageStar;
	private GUIStyle styleMissionText;					// GUIStyle used with "MissionText".
	/// <summary>
	/// Keeps the one-time activation of levelGroup in levels 004, 007 and 008 from repeating every
	/// frame.
	/// </summary>
	private bool missionFlagSet = false;				// Mission flag set.
	private bool levelStart;							// Show the mission text at level start.
	private string LevelMissionText;					// Mission text if exists.
	/// <summary>
	/// Stays 0 until calulateStars runs, so game-over messages show no stars.
	/// </summary>
	private int showStars = 0;							// Show stars to display.

	/// <summary>
	/// Hidden in Start and shown later by the level's script; for some levels its zero component is
	/// tuned first.
	/// </summary>
	public GameObject levelGroup;


	/// <summary>
	/// Divides the integer screen size before storing, e.g. a 1024-pixel-wide screen gives an X and
	/// width of 341, which puts the box in the middle third horizontally.
	/// </summary>
	private float textAPosX = Screen.width / 3;			// Box position X.
	private float textAPosY = Screen.height / 5;			// Box position Y.
	private float textASizeX = Screen.width / 3;			// Box size X.
	private float textASizeY = Screen.height / 5.5f;			// Box size Y.


	/// <summary>
	/// Static, so all instances share one rectangle; Start overwrites it with the size computed
	/// from the screen.
	/// </summary>
	private static Rect TextRect = new Rect(0.0f, 0.0f, 0.0f, 0.0f);
	/// <summary>
	/// Boxes are drawn in call order, so the level-start and briefing boxes, drawn later, cover the
	/// timed message when several flags are set at once.
	/// </summary>
	void OnGUI()
	{
		GUI.skin = textSkin;
		if (showTextDialog)
		{
			GUI.Box(TextRect, string.Empty);
			GUI.Label(TextRect, string.Empty + displayText, styleMissionText);
			// One star per count, filling the top half of the box from left to right.
			if (showStars >=1) {
				GUI.DrawTexture(imageBarAwardsStarRect1,mapButtonStarTexture);
			}
			if (showStars >=2) {
				GUI.DrawTexture(imageBarAwardsStarRect2,mapButtonStarTexture);
			}
			if (showStars >=3) {
				GUI.DrawTexture(imageBarAwardsStarRect3,mapButtonStarTexture);
			}
		}
		if (levelStart) {
			GUI.Box(TextRect, string.Empty);
			GUI.Label(TextRect, string.Empty + LevelMissionText, styleMissionText);
		}
		if(showMissionText)
		{
			GUI.Box(TextRect, string.Empty);
			GUI.Label(TextRect, string.Empty + LevelMissionText, styleMissionText);
		}
	}

	void Start ()
	{
		showStars = 0;
		mapButtonStarTexture = Resources.Load("UI/UIgraphics/starGold") as Texture2D;
		// Each star is a third of the box wide and half as tall, e.g. a 1200-pixel-wide screen
		// gives a box at 400 with width 400 and stars at 400, 533.3 and 666.7.
		imageBarAwardsStarRect1 = new Rect(textAPosX, textAPosY, textASizeX/3, textASizeY/2);
		imageBarAwardsStarRect2 = new Rect(textAPosX+textASizeX/3, textAPosY, textASizeX/3, textASizeY/2);
		imageBarAwardsStarRect3 = new Rect(textAPosX+textASizeX/3+textASizeX/3, textAPosY, textASizeX/3, textASizeY/2);

		styleMissionText = new GUIStyle();
		styleMissionText.alignment = TextAnchor.MiddleCenter;
		// Integer arithmetic: a 1080-pixel-high screen gives font size 21.
		styleMissionText.fontSize = (Screen.height * 2) / 100;
		styleMissionText.normal.textColor = new Color(1.0f, 1.0f, 1.0f, 1.0f);
		styleMissionText.wordWrap = true;
		TextRect = new Rect(textAPosX, textAPosY, textASizeX, textASizeY);

		// These three levels make levelGroup's zero component tougher before it is hidden; the
		// level's script activates the group later.
		if (CurrenLevelString == "Level004" || CurrenLevelString == "Level007" || CurrenLevelString == "Level008") {
			levelGroup.GetComponent<zero>().planeTypeIsBaron = true; // Stronger player
			levelGroup.GetComponent<zero>().max_air_forward_speed = 5; // Stronger player
			levelGroup.GetComponent<zero>().distanceTurnToBreak = 9; // Stronger player
			levelGroup.GetComponent<zero>().unitHealth = 1000; // Stronger player
			levelGroup.GetComponent<zero>().unitHealthMax = 1000; // Stronger player
			levelGroup.GetComponent<zero>().distanceAttackPlayer = 10000; // Stronger player
		}
		if (levelGroup != null) {
			// Deactivated so the group waits until the script's event shows it.
			levelGroup.SetActive(false);
		}

		missionFlagSet		= false;
		levelStart			= true;

		// Only the last character of the level name is parsed, e.g. "Level007" gives 7, which
		// selects the mission text.
		int levelNumber = int.Parse(CurrenLevelString.Substring(CurrenLevelString.Length-1));
		LevelMissionText = GetComponent<MissionText>().getMissionTextIndex(levelNumber);
	}

	
	void Update () {

		// The briefing shown at start stays until the left mouse button is held on any frame.
		if (levelStart) {
			if (Input.GetMouseButton(0)) {
				levelStart = false;
			}
		}

		// Messages from displayMessage disappear 10 seconds after the latest call, because each
		// call restarts the timer.
		if ((Time.time-displayMessageTimer) > 10) {
			showTextDialog = false;
		}

		if (CurrenLevelString == "Level000")
		{
			// Phase changes take effect at once, so tests further down in the same Update already
			// see the new value and can act on it in this frame.
			if (currentEvent == 0 && playerScore >= 300)
			{
				displayMessage("Well done, now let's land.");
				currentEvent = 1;
			}
			if (currentEvent == 1) { 
				// A crash during the return sends the script back to phase 0; here the score test
				// then passes again at once and the message repeats.
				if (playerObject.GetComponent<UserInput>().crashPlane == true) {
					currentEvent = 0;
				}
				if (playerObject.GetComponent<UserInput>().playerLanded == true) {
					currentEvent = 2;
				}
			}
		}
		else if (CurrenLevelString == "Level001")
		{
			if (currentEvent == 0) {
				// While the player is left of -130 but not yet below 0, the hint is shown every
				// frame, so it stays on screen until the player descends.
				if (playerObject.transform.position.x < -130 ) {
					if (playerObject.transform.position.y < 0 ) {
						displayMessage("Well done. Let's head back.");
						currentEvent = 1;
					}
					else {
						displayMessage("Go lower. Cant see a thing from up here.");
					}
				}
			}
			if (currentEvent == 1) { 
				if (playerObject.GetComponent<UserInput>().crashPlane == true) {
					currentEvent = 0;
				}
				// A landing only counts on the positive X side.
				if (playerObject.transform.position.x > 0 && playerObject.GetComponent<UserInput>().playerLanded == true) {
					currentEvent = 2;
				}
			}
		}
		else if (CurrenLevelString == "Level002")
		{
			if (currentEvent == 0) { 
				// Looks up the strip by name every frame; the objective is met once its
				// runwaypieces count is 4 or fewer.
				if ((GameObject.Find("landingStrip").GetComponent<LandingStripController>().runwaypieces <= 4)) {
					displayMessage("Well done. Let's head back.");
					currentEvent = 1;
				}
			}
			if (currentEvent == 1) { 
				if (playerObject.GetComponent<UserInput>().crashPlane == true) {
					currentEvent = 0;
				}
				if (playerObject.transform.position.x > 0 && playerObject.GetComponent<UserInput>().playerLanded == true) {
					currentEvent = 2;
				}
			}
		}		
		else if (CurrenLevelString == "Level003")
		{
			if (currentEvent == 0) { 
				if (playerScore >= 700) {
					displayMessage("That should stop them. Lets land.");
					// Zeroes the fighter and bomber entries for the current levelArrayIndex in the
					// EnemyAi on LevelGameData.
					GameObject.Find("LevelGameData").GetComponent<EnemyAi>().levelTotalFighterArray[ GameObject.Find("LevelGameData").GetComponent<EnemyAi>().levelArrayIndex ] = 0;
					GameObject.Find("LevelGameData").GetComponent<EnemyAi>().levelTotalBomberArray[ GameObject.Find("LevelGameData").GetComponent<EnemyAi>().levelArrayIndex ] = 0;
					currentEvent = 1;
				}
				// Tested after the score, and only in phase 0; if both pass in one frame,
				// game-over code 5 replaces the phase 1 just set.
				if (bombingTargetsDestroyed == true) {
					gameOver = true;
					levelComplete = true;
					currentEvent = 5;
				}
			}
			if (currentEvent == 1) { 
				if (playerObject.GetComponent<UserInput>().crashPlane == true) {
					currentEvent = 0;
				}
				if (playerObject.transform.position.x > 0 && playerObject.GetComponent<UserInput>().playerLanded == true) {
					currentEvent = 2;
				}
			}
		}
		else if (CurrenLevelString == "Level004")
		{
			if (currentEvent == 0)
			{
				// Fires once, when levelTimer passes 10, showing levelGroup and turning on its
				// shadow's renderer.
				if (!missionFlagSet && levelTimer > 10) {
					displayMessage("Here he comes!");
					levelGroup.SetActive(true);

					levelGroup.GetComponent<zero>().zeroShadow.GetComponent<Renderer>().enabled = true;

					missionFlagSet = true;
				}
				if (playerScore >= 1000) {
					displayMessage("You got him! look at him go.");
					GameObject.Find("LevelGameData").GetComponent<EnemyAi>().levelTotalFighterArray[ GameObject.Find("LevelGameData").GetComponent<EnemyAi>().levelArrayIndex ] = 0;
					currentEvent = 1;
				}
			}
			if (currentEvent == 1) { 
				if (playerObject.GetComponent<UserInput>().crashPlane == true) {
					currentEvent = 0;
				}
				if (playerObject.transform.position.x > 0 && playerObject.GetComponent<UserInput>().playerLanded == true) {
					currentEvent = 2;
				}
			}
		}
		else if (CurrenLevelString == "Level005")
		{
			if (currentEvent == 0) {
				// The landing must happen beyond -150 on X; then levelGroup is shown and its
				// children released.
				if (playerObject.transform.position.x < -150 ) {
					if (playerObject.GetComponent<UserInput>().playerLanded == true) {
						displayMessage("Well done. Agent is onboard lets get back quick.");
						activateGroup(levelGroup);
						currentEvent = 1;
					}
				}
			}
			if (currentEvent == 1) { 
				if (playerObject.GetComponent<UserInput>().crashPlane == true) {
					currentEvent = 0;
				}
				// The return landing needs X above 150, at the opposite end.
				if (playerObject.transform.position.x > 150 && playerObject.GetComponent<UserInput>().playerLanded == true) {
					currentEvent = 2;
				}
			}
		}
		else if (CurrenLevelString == "Level006")
		{
			if (currentEvent == 0) {
				if (playerScore >= 2000) {
					displayMessage("That should stop them. Lets land.");
					GameObject.Find("LevelGameData").GetComponent<EnemyAi>().levelTotalFighterArray[ GameObject.Find("LevelGameData").GetComponent<EnemyAi>().levelArrayIndex ] = 0;
					GameObject.Find("LevelGameData").GetComponent<EnemyAi>().levelTotalBomberArray[ GameObject.Find("LevelGameData").GetComponent<EnemyAi>().levelArrayIndex ] = 0;
					currentEvent = 1;
				}
				// Here destroyed targets end with code 4 and the buildings message, unlike
				// Level003, which shows the runway message.
				if (bombingTargetsDestroyed == true) {
					gameOver = true;
					levelComplete = true;
					currentEvent = 4;
				}
			}
			if (currentEvent == 1) { 
				if (playerObject.GetComponent<UserInput>().crashPlane == true) {
					currentEvent = 0;
				}
				if (playerObject.transform.position.x > 150 && playerObject.GetComponent<UserInput>().playerLanded == true) {
					currentEvent = 2;
				}
			}
		}
		else if (CurrenLevelString == "Level007")
		{
			if (currentEvent == 0) {
				if (!missionFlagSet && playerScore >= 300) {
					levelGroup.SetActive(true);
					missionFlagSet = true;
				}
				// The penalty check runs before the score check, which asks for phase 0 too, so
				// reaching both on one frame ends the game, as on the other levels.
				if (penaltyScore >= 300*1) { // 300
					gameOver = true;
					levelComplete = true;
					currentEvent = 6;
				}
				if (currentEvent == 0 && playerScore >= 600) {
					displayMessage("Well done. Let's head back.");
					currentEvent = 1;
				}
			}
			if (currentEvent == 1) { 
				if (playerObject.GetComponent<UserInput>().crashPlane == true) {
					currentEvent = 0;
				}
				if (playerObject.transform.position.x > 0 && playerObject.GetComponent<UserInput>().playerLanded == true) {
					currentEvent = 2;
				}
			}
		}
		else if (CurrenLevelString == "Level008")
		{
			if (currentEvent == 0) {
				if (!missionFlagSet && playerScore >= 2000) {
					levelGroup.SetActive(true);
					// Also turns on the group's map icon renderer.
					levelGroup.GetComponent<MapObject>().MapIconObject.GetComponent<Renderer>().enabled = true;
					missionFlagSet = true;
				}
				if (playerScore >= 5000) {
					displayMessage("That's it we've won. Lets land and celebrate.");
					GameObject.Find("LevelGameData").GetComponent<EnemyAi>().levelTotalFighterArray[ GameObject.Find("LevelGameData").GetComponent<EnemyAi>().levelArrayIndex ] = 0;
					GameObject.Find("LevelGameData").GetComponent<EnemyAi>().levelTotalBomberArray[ GameObject.Find("LevelGameData").GetComponent<EnemyAi>().levelArrayIndex ] = 0;
					currentEvent = 1;
				}
				if (bombingTargetsDestroyed == true) {
					gameOver = true;
					levelComplete = true;
					currentEvent = 4;
				}
			}
			if (currentEvent == 1) { 
				if (playerObject.GetComponent<UserInput>().crashPlane == true) {
					currentEvent = 0;
				}
				// No position test: any landing after the 5000-point objective wins the game
				// through code 7.
				if (playerObject.GetComponent<UserInput>().playerLanded == true) {
					gameComplete = true;
					currentEvent = 7;
				}
			}
		}

		// GENERIC
		if (currentEvent == 2)
		{
			// The code blocks run in this order, so codes 2 and 7 pass through 33 to 3 in one
			// frame, and stars are saved in the same Update that shows the message.
			playerObject.GetComponent<UserInput>().showMapOverride = true;
			displayMessage("\nLevel Complete.");
			levelCompleteTimerSet = true;
			levelCompleteTimer = Time.time;
			currentEvent = 33;
		}
		if (currentEvent == 4)
		{
			// Game-over codes hide the map through the mapRenderUI on the map camera and go
			// straight to 3, skipping saveStars.
			GameObject.Find("mapDetails/MapCamera").GetComponent<mapRenderUI>().mapShowing = false;
			displayMessage("All buildings were destroyed.\nGame Over");
			levelCompleteTimerSet = true;
			levelCompleteTimer = Time.time;
			currentEvent = 3;
		}
		if (currentEvent == 5)
		{
			GameObject.Find("mapDetails/MapCamera").GetComponent<mapRenderUI>().mapShowing = false;
			displayMessage("Our runway was destroyed.\nGame Over");
			levelCompleteTimerSet = true;
			levelCompleteTimer = Time.time;
			currentEvent = 3;
		}
		if (currentEvent == 6)
		{
			GameObject.Find("mapDetails/MapCamera").GetComponent<mapRenderUI>().mapShowing = false;
			displayMessage("You destroyed too many innocents.\nGame Over");
			levelCompleteTimerSet = true;
			levelCompleteTimer = Time.time;
			currentEvent = 3;
		}
		if (currentEvent == 7)
		{
			playerObject.GetComponent<UserInput>().showMapOverride = true;
			displayMessage("\nYou've won! The war is over.");
			levelCompleteTimerSet = true;
			levelCompleteTimer = Time.time;
			currentEvent = 33;
		}
		if (currentEvent == 33)
		{
			// Runs once, since code 3 is never handled again.
			saveStars();
			currentEvent = 3;
		}
	}
	private void saveStars() {
		calulateStars();
		// Passes the star count just computed, with the level name, to the inherited
		// saveDataToDevice; the same count now drives the stars drawn in OnGUI.
		saveDataToDevice(true,showStars,CurrenLevelString);
	}
	private void displayMessage(string inputtext) {
		// Replaces any message still showing and restarts its 10-second window.
		displayText = inputtext;
		showTextDialog = true;
		displayMessageTimer = Time.time;
	}
	/// <summary>
	/// Each passed test adds one star, giving 0 to 3; the time test passes when levelTimer is at
	/// most scoreTimerStar.
	/// </summary>
	private void calulateStars() {
		// Example: a score of 800 against a target of 500, a time of 130 against 120 and damage of
		// 20 against 50 give 2 stars.
		showStars = 0;
		if (playerScore >= scoreTargetStar) {
			showStars++;
		}
		if (levelTimer <= scoreTimerStar) {
			showStars++;
		}
		if (totalDamageTaken <= scoreDamageStar) {
			showStars++;
		}
	}
	// Activat Objects in Group like Bomb Explosion
	private void activateGroup( GameObject inputgroup) {
		inputgroup.SetActive(true);
		// Runs from the last child down, because unparenting removes a child from the list and
		// shifts the later indices; with three children it visits 2, 1, then 0.
		for (int i = inputgroup.transform.childCount-1; i >= 0; i--) { 
			// Children end at the scene root and no longer follow the group's transform or active
			// state.
			inputgroup.transform.GetChild(i).parent = null;
		}
	}
}

/*
 * Holds the game's shared state in static fields: score, lives, health, fuel, checkpoints, level
 * name and end-of-level flags. Because these are static, they outlive each scene load, while the
 * instance fields holding screen layout are rebuilt whenever a new component is created. Start
 * resets the per-level state and builds the HUD rectangles. Each frame, Update polls clicks,
 * advances the timer, refreshes the health and fuel bars and raises game over or level complete
 * after a 5 second delay. OnGUI then draws either the HUD or the Next/Restart/Quit overlay, and
 * checkInput hit-tests the same rectangles to restart, advance or quit through loadLeveL.
 */
using UnityEngine;

public class GlobalData : MonoBehaviour
{
	public static bool audioState = true;//mute on/off
	public static Vector3 StartCheckPoint;//starting position
	public static Vector3 CurrentCheckPoint;//checkpoint to return to when dying or load a previous game
	public static GameObject playerObject;//gameobject attached to the player
	public static GameObject playerCarrier;

	//player stats
	public static int playerScore=0;//current score
	/// <summary>
	/// processScore copies playerScore here just before adding, so the two differ only by the
	/// latest award.
	/// </summary>
	public static int playerOldScore=0; //previous score for extra life points
	/// <summary>
	/// Kept apart from playerScore: only saveDataToDevice subtracts it, so penalties lower the
	/// saved best score but not the score shown on screen.
	/// </summary>
	public static int penaltyScore=0;

	//points settings for destroying these gameobjects
	public static int scoreDestroyer = 1000;
	/// <summary>
	/// Not read in this class; callers pass such values into processScore.
	/// </summary>
	public static int scoreCarrier = 2000;
	public static int scoreFighter = 100;
	public static int scoreBaron = 1000;
	public static int scoreBomber = 200;
	public static int scoreBalloon = 50;
	public static int scoreZeppelin = 150;
	public static int scoreRunwayPiece = 10;
	public static int scoreBunker = 100;
	public static int scoreBuilding = 50;

	public static int levelScoreTotal = 0;

	/// <summary>
	/// A life is earned each time the score crosses a multiple of this value, e.g. 950 plus 100
	/// gives 1050, and 1050/1000=1 is greater than 950/1000=0.
	/// </summary>
	private static int extraLifePoints = 1000;//score needed to add extra life

	//level setup
	public static string CurrenLevelString = "Level001";//get the current level to load.
	public static bool GamePaused = false;//pause the game
	public static bool levelloaded = false;
	public static bool levelComplete = false;//mission accomplished
	/// <summary>
	/// Once this is true, Update sets levelComplete 5 seconds after the moment stored in
	/// levelCompleteTimer, which is compared against Time.time.
	/// </summary>
	public static bool levelCompleteTimerSet = false;//start a wait timer before closing down the level gameplay.
	public static float levelCompleteTimer = 0;
	public static bool ControlsOverride = false;//yoke controls set on startup by default.

	public static string Platform = "Windows";//Android or Windows(anything else)

	public static float totalDamageTaken = 0.0f; //cumulative damage taken during gameplay
    //levelstates for restart,continue and quit
    public static string levelState;
	//player gameobject settings for play and level loader.
	public static bool playerIsAlive = true;//set player dead or alive
	public static int playerLives = 3;//current player lives
	public static bool gameOver = false;//if true,all player lives are gone
	public static bool gameComplete = false;//if true the final level was played.
	public static float playerHealth = 100f;//default player health
	/// <summary>
	/// Start overwrites this with playerHealth, so the health at scene start counts as a full bar.
	/// </summary>
	public static float playerMaxHealth = 100f;//calculation for health bar length used as a refernce for 100% and health calculations
	public static float playerFuel = 100f;//default play fuel
	public static float playerMaxFuel = 100f;//calculation for fuel bar length used as a refernce for 100% and health calculations
	public static bool showfuelwarning = false;//show alert fuel low
	public static bool showOutOfFuelwarning = false;//show alert fuel empty

	//buttons
	private static Rect buttonARectUV = new Rect (0f, (1f / 8f) * 3f, .5f, 1f / 8f);
	private static Rect buttonRestartRectUV = new Rect (0f, (1f / 8f) * 1, .5f, 1f / 8f);
	private static Rect buttonNextRectUV = new Rect (0f, (1f / 8f) * 0, .5f, 1f / 8f);
	private static Rect buttonQuitRectUV = new Rect (0f, (1f / 8f) * 6, .5f, 1f / 8f);
	/// <summary>
	/// Covers the whole texture (0 to 1 on both axes); OnGUI draws every long button with it.
	/// </summary>
	private static Rect buttonButtonLongRectUV = new Rect(0f,0f,1f,1f);
	private static Rect buttonLowFuelRectUV = new Rect (.5f, .5f, .5f, (1f / 8f) * 1);
	private static Rect buttonEmptyFuelRectUV = new Rect (.5f, .5f, .5f, (1f / 8f) * 1);

	/// <summary>
	/// Set in Start to the slot above screen centre; OnGUI writes the red fuel warning there.
	/// </summary>
	private static Rect buttonLowFuelRect = new Rect (0f, 0f, 0f, 0f);

	/// <summary>
	/// Screen.width/4 is integer division done before the float assignment; processPlayerHealth
	/// overwrites this every frame with the health-scaled width.
	/// </summary>
	private static 	float healthBarSizeX = Screen.width / 4; //ui texture icon size in piexls on screen
	private static 	float fuelBarSizeX = Screen.width / 4; //ui texture icon size in piexls on screen

	private static Rect buttonMenuRect = new Rect (0f, 0f, 0f, 0f);
	private static Rect buttonGameOverContinueRect = new Rect (0f, 0f, 0f, 0f);
	private static Rect buttonGameOverQuitRect = new Rect (0f, 0f, 0f, 0f);
	private static Rect buttonLevelCompleteRestartRect = new Rect (0f, 0f, 0f, 0f);
	private static Rect buttonLevelCompleteQuitRect = new Rect (0f, 0f, 0f, 0f);

	public static Texture mapButtonLongTexture = null;
	public static Texture mapButtonSmallTexture = null;
	public static Texture mapButtonSmallTextureA = null;
	public static Texture mapButtonSmallTextureB = null;

	public static bool carrierDestroyed = false;//player carrier has been destroyed..Player over...
	public static bool bombingTargetsDestroyed = false; //no more bombing targets left..Player over...
	/// <summary>
	/// Update compares Time.time against this and ends the game more than 5 seconds after a carrier
	/// or target loss.
	/// </summary>
	public static float gameOverTimer = 0f;//create a delay before game over screen and back to level menu.

	/// <summary>
	/// These layout values are computed from the screen size once, when the component is created.
	/// For example, a 1024x768 screen gives a centre x of 512, a button width of 204 and a button
	/// height of 76.
	/// </summary>
	private 	float screenCenterXg = Screen.width / 2;
	private 	float screenCenterYg = Screen.height / 32;
	private 	float buttonSizeXg = Screen.width/5;
	private 	float buttonSizeYg = Screen.height/10;
	private 	float buttonCYg = (Screen.height/2)-(Screen.height/10)*0;
	private 	float buttonFYg = (Screen.height/2)+((Screen.height/10+8)*2);
	private 	float buttonGYg = (Screen.height/2)+((Screen.height/10+8)*3);
	private 	float buttonHYg = (Screen.height/2)-((Screen.height/10+8)*2.5f);

	/// <summary>
	/// Horizontal start of the centred overlay buttons, e.g. 512-102=410, so at 1024 wide they span
	/// 410 to 614.
	/// </summary>
	private 	float buttonCAX = (Screen.width/2)-(Screen.width/10);
	/// <summary>
	/// Top of the Next/Restart button in GUI coordinates, e.g. 384-(76+8)=300 on a 768 high screen.
	/// </summary>
	private 	float buttonCBY = (Screen.height/2)-((Screen.height/10+8)*1);
	/// <summary>
	/// Top of the Quit button, at half the screen height (384 on 768), directly below the
	/// Next/Restart button.
	/// </summary>
	private 	float buttonCCY = (Screen.height/2)-(Screen.height/10)*0;

	/// <summary>
	/// Every overlay button restores Time.timeScale to this value, undoing the pause that OnGUI
	/// applies.
	/// </summary>
	public static 	float defaultTimeScale = 1.0f;

	private Rect healthBarUI = new Rect (0f, 0f, 0f, 0f); //rectangle used to hold position and size of ui health
	private Rect healthBarFrameUI = new Rect (0f, 0f, 0f, 0f); //rectangle used to hold position and size of ui healthframe
	/// <summary>
	/// Starts a quarter bar width left of centre. A full bar is width/4 wide, so at full health it
	/// is centred, e.g. from 384 to 640 on a 1024 wide screen.
	/// </summary>
	private float healthBarPosX=Screen.width/2-Screen.width/8;
	private float healthBarPosY=Screen.height/64;
	private float uiSizeOnScreenX=Screen.width/4;
	private float healthBarSizeY = Screen.height/32;
	/// <summary>
	/// Padding that makes the frame overlay slightly larger than the bar it surrounds.
	/// </summary>
	private float frameoffset = Screen.width/100;

	private Rect fuelBarFrameUI = new Rect (0f, 0f, 0f, 0f); //rectangle used to hold position and size of ui fuelframe
	private Rect fuelBarUI = new Rect (0f, 0f, 0f, 0f); //rectangle used to hold position and size of ui fuel
	private float fuelBarPosX=Screen.width/2-Screen.width/8;
	/// <summary>
	/// Places the fuel bar below the health bar, which starts at height/64 and is height/32 tall.
	/// </summary>
	private float fuelBarPosY=Screen.height/32+Screen.height/48;
	private float fuelBarSizeY = Screen.height/32;


	Vector3 uiLabelPos;
	private static Texture2D healthBarImage;
	private static Texture2D healthBarFrame;

	private static Texture2D fuelBarImage;

	Vector3 TemporaryCheckPoint;
	public GUISkin textSkinInput;
	public static GUISkin textSkin;
	public string timeOfDay="day";

	private GUIStyle styleScoreText;
	private GUIStyle styleButton;
	private GUIStyle styleButtonRed;

	Vector2 mousepos2 = new Vector2 ();
	/// <summary>
	/// Update sets this when the carrier or the targets are lost; it is cleared in Start.
	/// </summary>
	public static string gameOverText = string.Empty;


	private 	float buttonSizeYh = Screen.height/10;
	private 	float buttonSizeX = Screen.width/5;

	private static Rect uiTimerRect = new Rect (0f, 0f, 0f, 0f); //rectangle used to hold position and size of ui timer
	private static Rect uiScoreRect = new Rect (0f, 0f, 0f, 0f); //rectangle used to hold position and size of ui score

	GameObject LevelGameMapPlane;

	/// <summary>
	/// Seconds since Start; it stops advancing while Time.timeScale is 0, because Time.deltaTime is
	/// then 0.
	/// </summary>
	public static float levelTimer;
	private static string levelTimerText;
	private static string levelTimerMinutes;
	private static string levelTimerSeconds;

	private static string levelDigit;
	private static int levelArrayIndex;
	private static string levelUnlockString;

	/// <summary>
	/// Runs every GUI event. Each button is a texture drawn with GUI.Box text over it in the same
	/// rect. Clicks are read in checkInput rather than here, using the rectangles set in Start.
	/// </summary>
	void OnGUI ()
	{


		GUI.skin = textSkin;


		// Normal play draws the HUD: the menu label, the health and fuel bars with a shared frame
		// texture, the timer and the score.
		if (levelComplete==false) {
			GUI.DrawTextureWithTexCoords (buttonMenuRect, mapButtonLongTexture, buttonButtonLongRectUV, true);
			GUI.Box (buttonMenuRect, "Menu", styleButton);

			GUI.DrawTexture(healthBarUI, healthBarImage);
			GUI.DrawTexture(healthBarFrameUI, healthBarFrame);

			GUI.DrawTexture(fuelBarUI, fuelBarImage);
			GUI.DrawTexture(fuelBarFrameUI, healthBarFrame);

			GUI.Box (uiTimerRect,"time: "+levelTimerText,styleScoreText);
			GUI.Box (uiScoreRect,"score: "+playerScore,styleScoreText);

			// The low-fuel flag gates both messages, so "Fuel Empty" shows only when both flags
			// are set.
			if (showfuelwarning==true) {
				if(showOutOfFuelwarning==true){
					GUI.Box (buttonLowFuelRect, "Fuel Empty", styleButtonRed);
				}else{
					GUI.Box (buttonLowFuelRect, "Low Fuel", styleButtonRed);
				}
			}
			//end if


		} else {
			if (gameOver==false) {
				// Freezes the game while the overlay is up; checkInput restores defaultTimeScale
				// on any button press.
				Time.timeScale=0;
				// After the final level, only Quit is offered.
				if (gameComplete == false) {
					GUI.DrawTextureWithTexCoords (buttonLevelCompleteRestartRect, mapButtonLongTexture, buttonButtonLongRectUV, true);
					GUI.Box (buttonLevelCompleteRestartRect, "Next", styleButton);
				}
			GUI.DrawTextureWithTexCoords (buttonLevelCompleteQuitRect, mapButtonLongTexture, buttonButtonLongRectUV, true);
				GUI.Box (buttonLevelCompleteQuitRect, "Quit", styleButton);
						
		}
	}
		// Uses the same two rectangles as the level-complete overlay, so checkInput's hit tests
		// serve both.
		if (gameOver==true) {
			Time.timeScale=0;
			GUI.DrawTextureWithTexCoords (buttonLevelCompleteRestartRect, mapButtonLongTexture, buttonButtonLongRectUV, true);
			GUI.Box (buttonLevelCompleteRestartRect, "Restart", styleButton);

			GUI.DrawTextureWithTexCoords (buttonLevelCompleteQuitRect, mapButtonLongTexture, buttonButtonLongRectUV, true);
			GUI.Box (buttonLevelCompleteQuitRect, "Quit", styleButton);
		}


		// When the player dies with lives left, the Restart/Quit overlay is shown; when no lives
		// are left, the game over overlay above is shown instead.
		if (playerIsAlive==false) {
			if (gameOver==false) {
				Time.timeScale=0;
				GUI.DrawTextureWithTexCoords (buttonLevelCompleteRestartRect, mapButtonLongTexture, buttonButtonLongRectUV, true);
				GUI.Box (buttonLevelCompleteRestartRect, "Restart", styleButton);

				GUI.DrawTextureWithTexCoords (buttonLevelCompleteQuitRect, mapButtonLongTexture, buttonButtonLongRectUV, true);
				GUI.Box (buttonLevelCompleteQuitRect, "Quit", styleButton);
			}
		}



	


	}

	/// <summary>
	/// Hit-tests a left-button release against the overlay buttons. Input.mousePosition has its
	/// origin at the bottom-left while GUI rects start at the top-left, so each y test flips the
	/// rect through Screen.height.
	/// </summary>
	void checkInput(){

		if (Input.GetMouseButtonUp(0)){
			mousepos2 = Input.mousePosition;
			if(levelComplete==true){
				if(gameOver==false){
					// All overlay buttons share one column, so one x test covers both the upper
					// and the lower button.
					if(mousepos2.x>buttonCAX && mousepos2.x<buttonCAX+buttonSizeXg)
					{
						// With a 768 high screen, buttonCBY 300 and height 76, this accepts mouse
						// y between 392 and 468, which is the upper (Next) button.
						if(gameComplete==false && mousepos2.y<Screen.height-buttonCBY && mousepos2.y>Screen.height-(buttonCBY+buttonSizeYg))
						{
							levelState="next";
							// Health and alive state are restored before loading, because these
							// statics carry into the next scene.
							playerHealth=playerMaxHealth;
							playerIsAlive=true;
							levelComplete=false;
							Time.timeScale=defaultTimeScale;
							// Takes the last digit of the current level name and loads the level
							// one higher, e.g. "Level003" loads "Level004".
							int levelNumber =int.Parse (CurrenLevelString.Substring(CurrenLevelString.Length-1));

							if(levelNumber<=9){
								CurrenLevelString="Level00"+(levelNumber+1);
								loadLeveL (CurrenLevelString);
							}else{
								loadLeveL ("mainGameMenu");
							}
						}
						// Lower button (Quit), e.g. mouse y between 308 and 384 on a 768 high
						// screen.
						if(mousepos2.y<Screen.height-buttonCCY && mousepos2.y>Screen.height-(buttonCCY+buttonSizeYg))
						{
							Time.timeScale=defaultTimeScale;
							levelState="quit";
							loadLeveL ("mainGameMenu");
						}
					}
				}else{

					// When the level-complete flag and game over are both set, the overlay offers
					// Restart instead of Next.
					if(mousepos2.x>buttonCAX && mousepos2.x<buttonCAX+buttonSizeXg)
					{
						if(mousepos2.y<Screen.height-buttonCBY && mousepos2.y>Screen.height-(buttonCBY+buttonSizeYg))
						{
							levelState="restart";
							playerIsAlive=true;
							levelComplete=false;
							Time.timeScale=defaultTimeScale;
							loadLeveL (CurrenLevelString);			
						}					
						if(mousepos2.y<Screen.height-buttonCCY && mousepos2.y>Screen.height-(buttonCCY+buttonSizeYg))
						{
							Time.timeScale=defaultTimeScale;
							levelState="quit";
							loadLeveL ("mainGameMenu");
						}
					}

				}
			}//end if levelComplete
			else if(gameOver==true){
				// Game over without level completion: Restart reloads the same level name, Quit
				// returns to the menu.
				if(mousepos2.x>buttonCAX && mousepos2.x<buttonCAX+buttonSizeXg)
				{
					if(mousepos2.y<Screen.height-buttonCBY && mousepos2.y>Screen.height-(buttonCBY+buttonSizeYg))
					{
						levelState="restart";
						playerIsAlive=true;
						levelComplete=false;
						Time.timeScale=defaultTimeScale;
						loadLeveL (CurrenLevelString);
					}
					if(mousepos2.y<Screen.height-buttonCCY && mousepos2.y>Screen.height-(buttonCCY+buttonSizeYg))
					{
						Time.timeScale=defaultTimeScale;
						levelState="quit";
						loadLeveL ("mainGameMenu");
					}
				}
			}

			// Tested separately from the branches above, so a death overlay reacts only while the
			// game is not over.
			if(playerIsAlive==false && gameOver==false){
				if(mousepos2.x>buttonCAX && mousepos2.x<buttonCAX+buttonSizeXg)
				{
					if(mousepos2.y<Screen.height-buttonCBY && mousepos2.y>Screen.height-(buttonCBY+buttonSizeYg))
					{
						levelState="restart";
						playerIsAlive=true;
						levelComplete=false;
						Time.timeScale=defaultTimeScale;
						loadLeveL (CurrenLevelString);			
					}					
					if(mousepos2.y<Screen.height-buttonCCY && mousepos2.y>Screen.height-(buttonCCY+buttonSizeYg))
					{
						Time.timeScale=defaultTimeScale;
						levelState="quit";
						loadLeveL ("mainGameMenu");
					}
				}

			}
			//end	if(playerIsAlive==false){
	
		}//end if teouch/click..
	}
	
	/// <summary>
	/// Turns off v-sync so that Application.targetFrameRate takes effect, capping the game at 60
	/// frames per second.
	/// </summary>
	void Awake(){
		//set target framerate..
		QualitySettings.vSyncCount=0;//set to 0 to disable v-sync
			Application.targetFrameRate = 60; //set frame rate 
			
	}
	
	void Start(){
		// Timer and score boxes sit on the top edge either side of centre; on 1024x768 the timer
		// starts at 512-204*1.75=155 and both boxes are 256 wide.
		uiTimerRect=new Rect(screenCenterXg-(buttonSizeXg*1.75f), 0f, screenCenterXg/2, buttonCYg/5); //set timer text box
		uiScoreRect=new Rect(screenCenterXg+buttonSizeXg/2, 0f, screenCenterXg/2, buttonCYg/5); //set score text box

		totalDamageTaken =0.0f;

		styleButtonRed = new GUIStyle();
		styleButtonRed.alignment = TextAnchor.MiddleCenter;
		// Integer arithmetic, e.g. 768*2/75 = 20 pixels.
		styleButtonRed.fontSize= Screen.height*2/75;
		styleButtonRed.normal.textColor = new Color (1.0f, 0.0f, 0.0f, 1.0f);

		styleButton = new GUIStyle();
		styleButton.alignment = TextAnchor.MiddleCenter;
		// Gives a smaller font, e.g. 768*2/175 = 8 pixels.
		styleButton.fontSize= Screen.height*2/175;
		styleButton.normal.textColor = new Color (0.0f, 0.0f, 0.0f, 1.0f);

		styleScoreText = new GUIStyle();
			styleScoreText.alignment = TextAnchor.MiddleCenter;
		styleScoreText.fontSize= Screen.height*2/75;
		styleScoreText.wordWrap=true;

		// Any value other than "day" gives white HUD text instead of black.
		if(timeOfDay=="day"){
			styleScoreText.normal.textColor = new Color (0.0f, 0.0f, 0.0f, 1.0f);
		}else{
			styleScoreText.normal.textColor = new Color (1.0f, 1.0f, 1.0f, 1.0f);
		}

		// Chooses a skin by screen width: under 800 small, over 1200 large, otherwise the default.
		if (textSkin == null) { // check this before
				
				if(Screen.width < 800)
					textSkin = Resources.Load("UI/Fonts/textSkinSmall") as GUISkin; //your skin in the Resources folder
				else if(Screen.width > 1200)
					textSkin = Resources.Load("UI/Fonts/textSkinLarge") as GUISkin; //your skin in the Resources folder
				else
					textSkin = Resources.Load("UI/Fonts/textSkin") as GUISkin; //your skin in the Resources folder
		}

			textSkin = textSkinInput;


		// One frame texture is used by OnGUI for both the health and the fuel bar.
		healthBarFrame =Resources.Load("UI/UIgraphics/stateOverlay") as Texture2D;

		showfuelwarning=false;
		showOutOfFuelwarning=false;

		buttonLowFuelRect= new Rect (buttonCAX, buttonHYg,buttonSizeXg, buttonSizeYg);

		healthBarUI = new Rect (healthBarPosX, 
		                        healthBarPosY, 
		                        healthBarSizeX, 
		                        healthBarSizeY);

		fuelBarUI = new Rect (fuelBarPosX, 
		                      fuelBarPosY, 
		                      fuelBarSizeX, 
		                      fuelBarSizeY);

		// Frame extends half the offset left and a tenth of it above. Its width is the bar width
		// at the current health plus the offset, so a full bar fits inside.
		healthBarFrameUI = new Rect (healthBarPosX-frameoffset/2, 
		                             healthBarPosY-frameoffset/10, 
		                             ((100/playerMaxHealth)*(uiSizeOnScreenX/100))*playerHealth+frameoffset, 
		                             healthBarSizeY+frameoffset/5);

		fuelBarFrameUI = new Rect (fuelBarPosX-frameoffset/2, 
		                           fuelBarPosY-frameoffset/10, 
		                           ((100/playerMaxHealth)*(uiSizeOnScreenX/100))*playerHealth+frameoffset, 
		                           fuelBarSizeY+frameoffset/5);

			buttonMenuRect= new Rect (0,0,buttonSizeXg,buttonSizeYg);
			buttonGameOverContinueRect= new Rect (screenCenterXg-buttonSizeXg/2, buttonFYg, buttonSizeXg, buttonSizeYg);
			buttonGameOverQuitRect= new Rect (buttonSizeXg, buttonGYg, Screen.width-buttonSizeXg, buttonSizeYg);
			// These two rectangles must match the coordinates tested in checkInput (buttonCAX,
			// buttonCBY, buttonCCY, buttonSizeXg, buttonSizeYg).
			buttonLevelCompleteRestartRect= new Rect (buttonCAX, buttonCBY, buttonSizeXg, buttonSizeYg);
			buttonLevelCompleteQuitRect= new Rect (buttonCAX, buttonCCY, buttonSizeXg, buttonSizeYg);

			//buttons


		mapButtonLongTexture =Resources.Load("UI/UIgraphics/tbutton_long",typeof(Texture)) as Texture;
		mapButtonSmallTexture =Resources.Load("UI/UIgraphics/firebuttonFrame",typeof(Texture)) as Texture;
		mapButtonSmallTextureA =Resources.Load("UI/UIgraphics/firegunbuttonFrame",typeof(Texture)) as Texture;
		mapButtonSmallTextureB =Resources.Load("UI/UIgraphics/firebombbuttonFrame",typeof(Texture)) as Texture;
      

		levelCompleteTimerSet=false;

		// If no map object is present, the "levelMap" scene is added on top of the current one
		// instead of replacing it.
		LevelGameMapPlane =GameObject.Find("mapDetails");

		if (LevelGameMapPlane == null) {
			Application.LoadLevelAdditive("levelMap");
		}

		levelTimer=0;

		// Start needs objects named "Player" and "Carrier"; playerObject.transform throws if
		// "Player" is absent.
		playerObject=GameObject.Find("Player");
		playerCarrier=GameObject.Find("Carrier");
		// Whatever health the player enters the scene with becomes the 100% reference for the bar
		// and for clamping.
		playerMaxHealth=playerHealth;
		StartCheckPoint=playerObject.transform.position;

	
				// A continued game moves the player to the stored checkpoint after StartCheckPoint
				// has recorded the scene's spawn position.
				if(levelState=="continue"){ //get current levels last checkpoint position
					playerObject.transform.position=CurrentCheckPoint;							
				}

		// Score and penalty restart at zero for every level, while lives stay in static
		// playerLives.
		playerScore=0;
		playerOldScore=0;
		penaltyScore=0;

		carrierDestroyed=false;
		bombingTargetsDestroyed=false;
		gameOverText=string.Empty;
	}
	
	/// <summary>
	/// Input is checked before the timer and bars are updated, so a click that unpauses takes
	/// effect this frame.
	/// </summary>
	void Update(){

		checkInput ();

		levelTimer+=Time.deltaTime;

		// Formats the timer as mm:ss, e.g. 125.4 seconds gives "02:05".
		levelTimerMinutes=""+ Mathf.Floor(levelTimer/60).ToString("00");
		levelTimerSeconds=""+ Mathf.Floor(levelTimer%60).ToString("00");

		levelTimerText=levelTimerMinutes+":"+levelTimerSeconds;

		// Bars and fuel warnings stop updating once the game is over.
		if (gameOver == false) {
			processPlayerHealth ();
		}

		// Needs both the loss flag and more than 5 seconds elapsed since gameOverTimer, so the end
		// screen appears after a delay.
		if (carrierDestroyed == true && (Time.time - gameOverTimer) > 5f) {
			gameOverText="\nYour Carrier was Destroyed.";
			gameOver =true;
		}

		if (bombingTargetsDestroyed == true && (Time.time - gameOverTimer) > 5f) {
			gameOverText="\nAll targets were Destroyed.";
			gameOver =true;
		}

		// This only raises levelComplete; OnGUI then pauses time and shows the Next/Quit overlay.
		if (levelCompleteTimerSet == true && (Time.time - (levelCompleteTimer)) > 5f) {
			levelComplete =true;
		}

	}

	/// <summary>
	/// Adds the award and grants one extra life when the total crosses a multiple of
	/// extraLifePoints. A single award of 2000 crosses two thresholds but still gives only one
	/// life.
	/// </summary>
	public static void processScore(int score,string type){
		playerOldScore=playerScore;
		playerScore+=score;

		//check scores..
		if (playerScore/extraLifePoints>playerOldScore/extraLifePoints) {
			// Lives are capped here, so addLife is called from this path only while fewer than 5
			// lives remain.
			if(playerLives<5){
				// Looks up "Player" on every call to read its plane type, which names the
				// parked-plane children on the carrier.
				addLife(GameObject.Find("Player").GetComponent<UserInput>().planeType);
			}
		}

	}
	/// <summary>
	/// Penalties only accumulate here; saveDataToDevice subtracts them from the saved score.
	/// </summary>
	public static void processPenalty(int score,string type){

		penaltyScore+=score;

	}

	/// <summary>
	/// Decrements lives, then shows one parked plane per remaining spare life on the carrier (lives
	/// minus one, up to four planes named planetype plus "ParkedA" to "ParkedD").
	/// </summary>
	public static void removeLife(string planetype){
		playerLives-=1;
		if (playerLives == 5) {
		
			playerCarrier.transform.FindChild (planetype+"ParkedA").gameObject.SetActive (true);
			playerCarrier.transform.FindChild (planetype+"ParkedB").gameObject.SetActive (true);
			playerCarrier.transform.FindChild (planetype+"ParkedC").gameObject.SetActive (true);
			playerCarrier.transform.FindChild (planetype+"ParkedD").gameObject.SetActive (true);

			// Each branch where lives remain respawns the player through its input component.
			playerObject.GetComponent<UserInput>().resetPlayer();
			//show all planes
		} else if (playerLives == 4) {

			playerCarrier.transform.FindChild (planetype+"ParkedA").gameObject.SetActive (true);
			playerCarrier.transform.FindChild (planetype+"ParkedB").gameObject.SetActive (true);
			playerCarrier.transform.FindChild (planetype+"ParkedC").gameObject.SetActive (true);
			playerCarrier.transform.FindChild (planetype+"ParkedD").gameObject.SetActive (false);
			playerObject.GetComponent<UserInput>().resetPlayer();
			//show 3 planes
		} else if (playerLives == 3) {

			playerCarrier.transform.FindChild (planetype+"ParkedA").gameObject.SetActive (true);
			playerCarrier.transform.FindChild (planetype+"ParkedB").gameObject.SetActive (true);
			playerCarrier.transform.FindChild (planetype+"ParkedC").gameObject.SetActive (false);
			playerCarrier.transform.FindChild (planetype+"ParkedD").gameObject.SetActive (false);
			playerObject.GetComponent<UserInput>().resetPlayer();
			//show 2 planes
		} else if (playerLives == 2) {

			playerCarrier.transform.FindChild (planetype+"ParkedA").gameObject.SetActive (true);
			playerCarrier.transform.FindChild (planetype+"ParkedB").gameObject.SetActive (false);
			playerCarrier.transform.FindChild (planetype+"ParkedC").gameObject.SetActive (false);
			playerCarrier.transform.FindChild (planetype+"ParkedD").gameObject.SetActive (false);
			playerObject.GetComponent<UserInput>().resetPlayer();
			//show 1 plane
		} else if (playerLives == 1) {

			//adjust carrier..playerlives=1
			playerCarrier.transform.FindChild (planetype+"ParkedA").gameObject.SetActive (false);
			playerCarrier.transform.FindChild (planetype+"ParkedB").gameObject.SetActive (false);
			playerCarrier.transform.FindChild (planetype+"ParkedC").gameObject.SetActive (false);
			playerCarrier.transform.FindChild (planetype+"ParkedD").gameObject.SetActive (false);
			playerObject.GetComponent<UserInput>().resetPlayer();

		}else{
			
			//adjust carrier..playerlives=0
			//show gameOver
			gameOver=true;

		
			// With no lives left, the best score is saved with no unlock and zero stars.
			saveDataToDevice(false, 0,CurrenLevelString);
		}
	}

	/// <summary>
	/// Increments lives and shows the matching number of parked planes; unlike removeLife, it does
	/// not reset the player.
	/// </summary>
	public static void addLife(string planetype){
		playerLives+=1;
		if (playerLives == 5) {


			playerCarrier.transform.FindChild (planetype+"ParkedA").gameObject.SetActive (true);
			playerCarrier.transform.FindChild (planetype+"ParkedB").gameObject.SetActive (true);
			playerCarrier.transform.FindChild (planetype+"ParkedC").gameObject.SetActive (true);
			playerCarrier.transform.FindChild (planetype+"ParkedD").gameObject.SetActive (true);
			//show all planes
		} else if (playerLives == 4) {
			playerCarrier.transform.FindChild (planetype+"ParkedA").gameObject.SetActive (true);
			playerCarrier.transform.FindChild (planetype+"ParkedB").gameObject.SetActive (true);
			playerCarrier.transform.FindChild (planetype+"ParkedC").gameObject.SetActive (true);
			playerCarrier.transform.FindChild (planetype+"ParkedD").gameObject.SetActive (false);

			//show 3 planes
		} else if (playerLives == 3) {
			playerCarrier.transform.FindChild (planetype+"ParkedA").gameObject.SetActive (true);
			playerCarrier.transform.FindChild (planetype+"ParkedB").gameObject.SetActive (true);
			playerCarrier.transform.FindChild (planetype+"ParkedC").gameObject.SetActive (false);
			playerCarrier.transform.FindChild (planetype+"ParkedD").gameObject.SetActive (false);

			//show 2 planes
		} else if (playerLives == 2) {
			playerCarrier.transform.FindChild (planetype+"ParkedA").gameObject.SetActive (true);
			playerCarrier.transform.FindChild (planetype+"ParkedB").gameObject.SetActive (false);
			playerCarrier.transform.FindChild (planetype+"ParkedC").gameObject.SetActive (false);
			playerCarrier.transform.FindChild (planetype+"ParkedD").gameObject.SetActive (false);

			//show 1 plane
		} else if (playerLives == 2) {
			playerCarrier.transform.FindChild (planetype+"ParkedA").gameObject.SetActive (false);
			playerCarrier.transform.FindChild (planetype+"ParkedB").gameObject.SetActive (false);
			playerCarrier.transform.FindChild (planetype+"ParkedC").gameObject.SetActive (false);
			playerCarrier.transform.FindChild (planetype+"ParkedD").gameObject.SetActive (false);

		} else {
			//show gameOver
			gameOver=true;
		}	
				
	}

	/// <summary>
	/// Saves per-level best values under keys built from the level name, e.g. "Level002Score" and
	/// "Level002Stars".
	/// </summary>
	public static void saveDataToDevice(bool unlockNext, int stars, string levelName){
		// PlayerPrefs.GetInt returns 0 for a missing key, so the first save needs a net score
		// above 0.
		if (playerScore - penaltyScore > PlayerPrefs.GetInt (levelName + "Score")) {
			PlayerPrefs.SetInt (levelName + "Score", playerScore - penaltyScore);
		}

		// Stars are only ever raised, never lowered.
		if (PlayerPrefs.GetInt (levelName + "Stars")<stars) {
			PlayerPrefs.SetInt (levelName + "Stars", stars);
		}

		if (unlockNext == true) {
			// Unlocks the next level by writing 0 to its "Locked" key, e.g. "Level002" writes
			// "Level003Locked".
			levelDigit = levelName.Substring (levelName.Length - 1);
			levelArrayIndex = int.Parse(levelDigit);
			levelUnlockString="Level00"+(levelArrayIndex+1);
			PlayerPrefs.SetInt (levelUnlockString + "Locked", 0);
		}
		


		// Writes the pending PlayerPrefs changes to storage immediately.
		PlayerPrefs.Save ();
	}


	/// <summary>
	/// The target name reaches the next scene only through static CurrenLevelString, because the
	/// scene actually loaded is always "LevelLoader".
	/// </summary>
	public void loadLeveL(string level){
		CurrenLevelString=level;
        // Needs an object named "LevelGameData" carrying the interstitial component, or this line
        // throws.
        GameObject.Find("LevelGameData").GetComponent<AdmobInterstitial>().showInterstitial();
        Application.LoadLevel ("LevelLoader");
	}

	
	public void setState(string state){
		levelState=state;
		
	}
	
	/// <summary>
	/// Both checkpoints are set to where the player stands once loading finishes, so a restart or a
	/// continue begins there.
	/// </summary>
	public void setLevelLoaded(bool state){
		CurrentCheckPoint=playerObject.transform.position;
		StartCheckPoint=playerObject.transform.position;
		
		levelloaded=state;
		levelComplete=false;
		
	}
	public void setNewCheckPoint(Vector3 newPos){
		CurrentCheckPoint=newPos;
	}

	/// <summary>
	/// Clamps health and sizes both bars in proportion to their maximums, choosing a colour texture
	/// by quarter. It also runs the low-fuel warning while the player is airborne.
	/// </summary>
	private void processPlayerHealth(){

		// Keeps health between 0 and playerMaxHealth, so the bar never goes negative or past the
		// frame.
		if(playerHealth<=0){playerHealth=0;}			
		if(playerHealth>=playerMaxHealth){playerHealth=playerMaxHealth;}

	
		// Simplifies to uiSizeOnScreenX*health/max, e.g. 256*50/100 = 128 pixels.
		healthBarSizeX=((100/playerMaxHealth)*(uiSizeOnScreenX/100))*playerHealth;
		healthBarUI.width=healthBarSizeX;

		// Green at 75% or more, yellow from 50%, amber from 25%, red below 25%; exactly 25%
		// matches amber first.
		if (playerHealth >= playerMaxHealth / 4 * 3) {
			healthBarImage =Resources.Load("UI/UIgraphics/stateGreen") as Texture2D;
		} else if (playerHealth >= playerMaxHealth / 2 && playerHealth < playerMaxHealth / 4 * 3 ) {
			healthBarImage =Resources.Load("UI/UIgraphics/stateYellow") as Texture2D;
		} else if (playerHealth >= playerMaxHealth / 4 && playerHealth < playerMaxHealth / 2) {
			healthBarImage =Resources.Load("UI/UIgraphics/stateAmber") as Texture2D;
		} else if (playerHealth <= playerMaxHealth / 4) {
			healthBarImage =Resources.Load("UI/UIgraphics/stateRed") as Texture2D;
		}
		
		
		fuelBarSizeX=((100/playerMaxFuel)*(uiSizeOnScreenX/100))*playerFuel;
		fuelBarUI.width=fuelBarSizeX;
		if (playerFuel >= playerMaxFuel / 4 * 3) {
			fuelBarImage =Resources.Load("UI/UIgraphics/stateGreen") as Texture2D;
		} else if (playerFuel >= playerMaxFuel / 2 && playerFuel < playerMaxFuel / 4 * 3 ) {
			fuelBarImage =Resources.Load("UI/UIgraphics/stateYellow") as Texture2D;
		} else if (playerFuel >= playerMaxFuel / 4 && playerFuel < playerMaxFuel / 2) {
			fuelBarImage =Resources.Load("UI/UIgraphics/stateAmber") as Texture2D;
		} else if (playerFuel <= playerMaxFuel / 4) {
			fuelBarImage =Resources.Load("UI/UIgraphics/stateRed") as Texture2D;
		}

		// Warnings change only while the player is not landed, so landing keeps whatever state was
		// last set.
		if (playerObject.GetComponent<UserInput> ().playerLanded == false) {
			if(playerFuel>33){
				showfuelwarning =false;
			}
			// Alternating bands make the warning blink as fuel drains: on at 31-33 and 27-29, off
			// at 29-31 and 25-27, and steady below 25. Exact boundary values such as 33, 31 or 25
			// leave the flag unchanged.
			if(playerFuel>31 && playerFuel<33){
				showfuelwarning =true;
			}
				if(playerFuel>29 && playerFuel<31){
				showfuelwarning =false;
			}
			if(playerFuel>27 && playerFuel<29){
				showfuelwarning
					=true;
			}
			if(playerFuel>25 && playerFuel<27){
				showfuelwarning =false;
			}
			if(playerFuel<25 && playerFuel>0){
				showfuelwarning =true;
			}
			// Empty tanks set both flags, so OnGUI shows "Fuel Empty" instead of "Low Fuel".
			if (playerFuel<=0){
				showfuelwarning =true;
				showOutOfFuelwarning =true;
			}
		

		}
	}


	
}

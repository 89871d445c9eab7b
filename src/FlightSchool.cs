/*
 * Runs a scripted flight tutorial as a chain of numbered steps held in currentEvent. Start fills
 * TimerArray and TextArray and lays out the screen rectangles, so it has to run before Update and
 * OnGUI read them. Each frame, Update first lets checkInput react to touches, then moves the step
 * on, either by time measured from eventTimer or by the state of the player's UserInput, the
 * bomber or the bombing targets. OnGUI then draws the step's text, the Start button, a hint
 * texture or a gauge arrow, according to the show flags that Update set. The bomber helpers and
 * repositionPlayer move scene objects between lessons.
 */
using System.Collections.Generic;
using UnityEngine;

//This class is used to provide an overview of the flight controls to a new player to the game.  
public class FlightSchool : GlobalData{

	/// <summary>
	/// Screen.width and Screen.height are ints, so these divisions truncate before any float is
	/// made; at 1920x1080, buttonSizeXu is 384 and buttonSizeYu is 108.
	/// </summary>
	private float buttonSizeXu = Screen.width / 5;  	//This variable determins the width of most of the text buttons that appear throughout the level info section. The variable is based on the width of the screen.
   	private float buttonSizeYu = Screen.height / 10;  //This variable determins the height of most of the text buttons that appear throughout the level info section. The variable is based on the height of the screen.	
	private float buttonAX = (Screen.width / 2) - (Screen.width/10); //This variable determins the starting horisontal position of the first button group in the game.
    /// <summary>
    /// At 1080 pixels high this is 540 + (108 + 8) * 2 = 772, measured down from the top, as GUI
    /// rectangles are.
    /// </summary>
    private float buttonBY = (Screen.height/2)+((Screen.height/10)+8)*2; //This variable determins the vertical starting position of the first button in the first button group of the game.
	
	private float textAPosX = Screen.width / 3; 	// Description text x position
	private float textAPosY = Screen.height / 5; 	// Description text y position
	private float textASizeX = Screen.width / 3; 	// Description text X size
	private float textASizeY = Screen.height / 5.5f; // Description text y size
	/// <summary>
	/// Time.time at which the current step began; every step delay is measured against it, so each
	/// transition resets it.
	/// </summary>
	private float eventTimer;
	private bool showTextDialog=false;
	private bool showTextDialogContinue=false;
	private bool showButtonPressTexture=false;
	private bool showAltimeterArrow = false;
	private bool showFuelArrow = false;
	

	private Rect rectdialog;						// Text panel
	private Rect rectdialogtext;					// text in that panel
	public Texture buttonPressTexture;	// the texture which which shows the relevant button to be pushed
    public Texture ArrowTexture;
	/// <summary>
	/// One rectangle is shared by the hint texture and both gauge arrows; whichever flag is on is
	/// drawn wherever the last step moved it.
	/// </summary>
	private Rect buttonPressTextureCoords = new Rect (0, 0, 0, 0);	// the textures coordinates on screen.
	private float buttonPressSizeX=Screen.width/5; 	// the textures x size
	private float buttonPressSizeY=Screen.height/5; 	// the textures y size
	private float buttonPressPosX=0; 				// the textures x position
	/// <summary>
	/// At 1080 pixels this is about 696.8 from the top. buttonPressPosX and buttonPressPosY stay
	/// fixed, and they are used to put the hint back in its default slot and to hit-test the touch
	/// in step 1.
	/// </summary>
	private float buttonPressPosY=Screen.height/1.55f; 				// the textures y position
                                                                     
    /// <summary>
    /// A UV rectangle with x 1 and width -1 samples the texture right to left, so the altimeter
    /// arrow is the fuel arrow's texture flipped horizontally.
    /// </summary>
    static Rect AltimeterArrowUV = new Rect(1, 0, -1, 1);
    static Rect FuelArrowArrowUV = new Rect(0, 0, 1, 1);

    static Rect buttonStartUV = new Rect(0.5f, 0f, 0.5f, 0.125f);    
    /// <summary>
    /// Start overwrites this static with the on-screen position of the Start button, so the UV-like
    /// values here are never drawn.
    /// </summary>
    static Rect buttonPausePlayRect = new Rect(0, 0.875f, 0.5f, 0.125f);    
    static Rect buttonButtonLongRectUV = new Rect(0, 0, 1f, 1f);    
    private GUIStyle styleButtonS; // A custom button style variable
	
	private GameObject playerObject;		// holds the player object	
	/// <summary>
	/// Seconds a step's text stays up after appearing, in the steps that hide it by TimerArray[n] +
	/// textDelayTimer.
	/// </summary>
	private float textDelayTimer=4f;
    static Rect TextRect = new Rect(0, 0, 0, 0);    
	
	private GameObject landingStrip;
	public GameObject fighterStart;	
	public GameObject bombingTargetA;
	public GameObject bombingTargetB;
	public GameObject bombingTargetC;
	/// <summary>
	/// Index into both TimerArray and TextArray; the steps Update handles run from 0 to 23.
	/// </summary>
	public int currentEvent;
    /// <summary>
    /// Delay in seconds for each step, read as TimerArray[currentEvent]; the trailing numbers in
    /// Start are one higher than the index, so "// 1" is step 0.
    /// </summary>
    public List<int> TimerArray = new List<int>(); 
    /// <summary>
    /// Message for each step, also read by currentEvent; it has one entry fewer than TimerArray,
    /// and step 23 is its last.
    /// </summary>
    public List<string> TextArray = new List<string>(); 
	/// <summary>
	/// World x positions that keepBomberInArea uses as the edges the bomber may not fly past.
	/// </summary>
	private float boundaryLeft;
	private float boundaryRight;
	Vector3 zeroRotationReset;
	Vector3 mousepos;				// mousepos current position
	
	float tempfloatx; // a general temp variable for floating point numbers on the X axis
	float tempfloaty; // a general temp variable for floating point numbers on the Y axis
	
	
	//Draws the tutorial text, the start button and the hint textures. 
	void OnGUI(){
		// textSkin and mapButtonLongTexture are inherited from GlobalData.
		GUI.skin = textSkin;
		
        if (showTextDialog)
        {
            GUI.Box(TextRect, string.Empty);
            // TextArray has to be filled by Start and currentEvent kept within 0 to 23, or this
            // index throws.
            GUI.Label(TextRect, string.Empty + TextArray[currentEvent]);
		}
        if (showTextDialogContinue)
        {
            GUI.Box(TextRect, string.Empty);
            GUI.Label(TextRect, string.Empty + TextArray[currentEvent]);

            // The welcome text, the long button image and the black "Start" label are drawn
            // together for step 0; the touch that dismisses them is handled in checkInput.
            GUI.DrawTextureWithTexCoords(buttonPausePlayRect, mapButtonLongTexture, buttonButtonLongRectUV, true);
            GUI.Box(buttonPausePlayRect, "Start", styleButtonS);
        }
        if (showButtonPressTexture)
        {
            GUI.DrawTexture(buttonPressTextureCoords, buttonPressTexture);
        }
        if (showAltimeterArrow)
        {
            // The altimeter arrow (step 11) and the fuel arrow (step 12) each use the flags set in
            // Update, so at most the arrow of the current step is on after a reset.
            GUI.DrawTextureWithTexCoords(buttonPressTextureCoords, ArrowTexture,AltimeterArrowUV,true);
        }
        if (showFuelArrow)
        {
            GUI.DrawTextureWithTexCoords(buttonPressTextureCoords, ArrowTexture, FuelArrowArrowUV, true);
        }
	}
	
	
	// Unity standard start method
	void Start () {

        styleButtonS = new GUIStyle();
        styleButtonS.alignment = TextAnchor.MiddleCenter;
        // Integer arithmetic: at 1080 pixels high, 2160 / 75 gives a font size of 28.
        styleButtonS.fontSize = Screen.height * 2 / 75;
        styleButtonS.normal.textColor = new Color(0f, 0f, 0f, 1f);

		// GameObject.Find fails to match if these scene objects are renamed or inactive, and the
		// .transform access then throws.
		boundaryLeft=GameObject.Find("zeroStartPosLeft").transform.position.x;
		boundaryRight=GameObject.Find("zeroStartPosRight").transform.position.x;
		
		playerObject= GameObject.Find("Player");
		
		landingStrip = GameObject.Find("AirstripCenter");
		// The layout rectangles are built here from the screen-sized fields so OnGUI has real
		// positions before the first step shows anything.
		buttonPausePlayRect = new Rect(buttonAX, buttonBY, buttonSizeXu, buttonSizeYu);
		TextRect = new Rect(textAPosX,textAPosY,textASizeX,textASizeY);
		buttonPressTextureCoords = new Rect (buttonPressPosX, buttonPressPosY, buttonPressSizeX, buttonPressSizeY);
		
        // Timing pattern used by most steps: text appears after TimerArray[n] seconds and the step
        // ends at a multiple of it; for example step 4 (value 2) shows its text at 2 s and moves
        // on at 6 s.
        TimerArray.Add(2);// 1
        TimerArray.Add(2);// 2
        TimerArray.Add(0);// 3
        TimerArray.Add(2);// 4
        TimerArray.Add(2);// 5
        TimerArray.Add(2);// 6
        TimerArray.Add(2);// 7
        TimerArray.Add(4);// 8
        TimerArray.Add(2);// 9
        TimerArray.Add(3);// 10
        TimerArray.Add(3);// 11
        TimerArray.Add(3);// 12
        TimerArray.Add(3);// 13
        TimerArray.Add(3);// 14
        TimerArray.Add(4);// 15
        TimerArray.Add(2);// 16
        TimerArray.Add(2);// 17
        TimerArray.Add(3);// 18
        TimerArray.Add(2);// 19
        TimerArray.Add(2);// 20
        TimerArray.Add(2);// 21
        TimerArray.Add(2);// 22
        TimerArray.Add(3);// 23
        TimerArray.Add(4);// 24
        TimerArray.Add(4);// 25
		
        // Order here must match the step numbers handled in Update, since both lists are indexed
        // by currentEvent.
        TextArray.Add("Welcome to flight school, rookie. In this tutorial you will learn to take off and perform basic aerial manouvres.");// 1
        TextArray.Add("Push the joystick to the left to accelarate the plane.");// 2
        TextArray.Add("Push down to pull the plane up.");// 3
        TextArray.Add("Congratualations. you are now airborne.");// 4
        TextArray.Add("Push up to level your plane. Notice that the speed also drops to minimum air speed.");// 5
        TextArray.Add("Push the nose down to angle the plane down and pull up to angle back up.");// 6
        TextArray.Add("Alternatively push up to raise the nose and lower the plane. This is mostly used when landing the plane.");// 7
        TextArray.Add("Now press in the opposite direction to slow the plane down. When the plane is going slow enough, the plane will turn around.");// 8
        TextArray.Add("Notice the controls are now reversed.");// 9
        TextArray.Add("Now, gain some speed, pull the nose up and keep it pressed.");// 10
        TextArray.Add("Your plane now is looping. If you let go of the joystick, the plane will level.");// 11
        TextArray.Add("Otherwise the plane does a full loop. Notice your altimeter going up and down.");// 12
        TextArray.Add("As you fly, your fuel will drop, always keep an eye on your fuel gauge.");// 13
        TextArray.Add("Lets try shooting a bomber. Fire your machineguns with the fire button.");// 14
        TextArray.Add("The Bomber is in front. Catch up with it and shoot using the fire button. Notice the red dot on your map.");// 15
        TextArray.Add("Well done, now lets destroy some ground targets.");// 16
        TextArray.Add("The targets are in front. Use the payload release button to drop a bomb.");// 17
        TextArray.Add("Well done. All targets are destroyed.");// 18
        TextArray.Add("Now lets put this baby back down.");// 19
        TextArray.Add("Angle your plane to lower your altitude.");// 20
        TextArray.Add("Now press down to align the wheels and lower your altitude.");// 21
        TextArray.Add("Congratualtions, you have succesfully landed.");// 22
        TextArray.Add("Now you are ready for active duty.");// 23
        TextArray.Add("Let's try that again.");// 24
	}
	
	// standard unitys update method
	void Update () {
		// The step blocks below are checked in ascending order in one pass, so a step that
		// advances lets the next block run in the same frame, with zero elapsed time.
		checkInput();
		
		// A crash forces step 23 ("Let's try that again.") every frame while crashPlane stays
		// true, hides the gauge arrows and resets the hint texture to its default slot so a later
		// step does not inherit a stale arrow or position.
		if(playerObject.GetComponent<UserInput>().crashPlane==true){
			showTextDialog=true;
			showAltimeterArrow=false;
			showFuelArrow=false;
			buttonPressTextureCoords.x = buttonPressPosX;
			buttonPressTextureCoords.y = buttonPressPosY;
			currentEvent = 23;			
		}
		
		// TimerArray[23] is 4, so the retry message lasts 12 seconds. The crash branch leaves
		// eventTimer unchanged, so those seconds count from the last step change, and the lesson
		// then restarts at step 1 with the text hidden.
		if(currentEvent==23  && Time.time-eventTimer>TimerArray[currentEvent]*3){
			showTextDialog = false;
			eventTimer=Time.time;
			currentEvent=1;
		}
		
		// Landing after take-off (step 3) and before step 20 means the pilot touched down
		// mid-lesson, so the lesson falls back to step 1 (take-off); steps 0 to 2 are on the deck,
		// and from step 20 on, landing is the goal and is handled below.
		if(currentEvent>2 && currentEvent<20 && playerObject.GetComponent<UserInput>().playerLanded==true){
			showAltimeterArrow=false;
			showFuelArrow=false;
			buttonPressTextureCoords.x = buttonPressPosX;
			buttonPressTextureCoords.y = buttonPressPosY;
			currentEvent=1;			
		}
		
		// Step 0 only raises the Start dialog after 2 seconds; leaving it is done in checkInput.
		if(currentEvent==0 && Time.time-eventTimer>TimerArray[currentEvent]){
			showTextDialogContinue = true;
		}
		
		if(currentEvent==1){
			if(Time.time-eventTimer>TimerArray[currentEvent]){
				showTextDialog = true;
				
				showButtonPressTexture = true;
				
			}			
			// Reaching a horizontal speed above 2 moves on to the pull-up hint even if the
			// highlighted button was never pressed; the timer restarts for step 2 as a press does.
			if(playerObject.GetComponent<UserInput>().GetSpeedX()>2f){
				eventTimer=Time.time;
				currentEvent=2;
			}				
		}
		
		if(currentEvent==2){
			
			if(Time.time-eventTimer>TimerArray[currentEvent]){
				showTextDialog = true;
				
				// At 1080 pixels the hint moves down to about 830.8 from the top. TimerArray[2] is
				// 0, so it appears on the first frame of the step.
				buttonPressTextureCoords.y = Screen.height/1.3f;
								
				showButtonPressTexture = true;			
			}
			// Text stays up for textDelayTimer (4) seconds after it appears, e.g. from second 0 to
			// second 4 of the step.
			if(Time.time-eventTimer>TimerArray[currentEvent]+textDelayTimer){
				showTextDialog = false;
			}			
			// Leaving the ground ends step 2, whether or not the text or hint was seen; the
			// inherited saveDataToDevice is called with 1 here, 2 after the bomber and 3 at the
			// end.
			if(playerObject.GetComponent<UserInput>().playerLanded==false){
				FlightSchool.saveDataToDevice(false,1,GlobalData.CurrenLevelString);
				showButtonPressTexture = false;		
				eventTimer=Time.time;
				currentEvent=3;
				showTextDialog = false;
			}
		}
		
		// Step 3 has no input condition: text at 2 s, next step at 6 s.
		if(currentEvent==3){
			if(Time.time-eventTimer>TimerArray[currentEvent]){
				showTextDialog = true;
			}
			if(Time.time-eventTimer>TimerArray[currentEvent]+textDelayTimer){
				showTextDialog = false;
				eventTimer=Time.time;
				currentEvent=4;
			}
		}
		if(currentEvent==4){
			if(Time.time-eventTimer>TimerArray[currentEvent]){
				showTextDialog = true;
				
				// Screen.width / 20 truncates first; at 1920 wide this is 96 * 1.5 = 144, and y is
				// 1080 / 2.25 = 480.
				buttonPressTextureCoords.x= (Screen.width/20*1.5f);
				buttonPressTextureCoords.y = (Screen.height/2.25f);
				
				showButtonPressTexture = true;
			}
			if(Time.time-eventTimer>TimerArray[currentEvent]+textDelayTimer){
				showTextDialog = false;
			}			

			if(Time.time-eventTimer>TimerArray[currentEvent]*3){
				showButtonPressTexture = false;		
				eventTimer=Time.time;
				currentEvent=5;
			}
		}
		if(currentEvent==5){
			if(Time.time-eventTimer>TimerArray[currentEvent]){
				showTextDialog = true;
				buttonPressTextureCoords.y = (Screen.height/2.25f);
				// The hint side depends on which way the plane faces: direction 1 puts it at x 0,
				// otherwise at 96 * 3.25 = 312 on a 1920-wide screen. Steps 7 and 9 use the same
				// two positions.
				if(playerObject.GetComponent<UserInput>().player_direction == 1){
					buttonPressTextureCoords.x = (0);					
				}else{
					buttonPressTextureCoords.x = (Screen.width/20*3.25f);					
				}
				showButtonPressTexture = true;
			}
			if(Time.time-eventTimer>TimerArray[currentEvent]+textDelayTimer){
				showTextDialog = false;
			}			

			if(Time.time-eventTimer>TimerArray[currentEvent]*3){
				showButtonPressTexture = false;		
				eventTimer=Time.time;
				currentEvent=6;
			}
		}

		if(currentEvent==6){
			if(Time.time-eventTimer>TimerArray[currentEvent]){
				showTextDialog = true;
				buttonPressTextureCoords.x= (Screen.width/20*1.5f);
				buttonPressTextureCoords.y = (Screen.height/1.25f);
				showButtonPressTexture = true;
			}
			if(Time.time-eventTimer>TimerArray[currentEvent]+textDelayTimer){
				showTextDialog = false;
			}
			
			if(Time.time-eventTimer>TimerArray[currentEvent]*3){
				showButtonPressTexture = false;		
				eventTimer=Time.time;
				currentEvent=7;
			}
		}
		if(currentEvent==7){
			if(Time.time-eventTimer>TimerArray[currentEvent]){
				showTextDialog = true;
				buttonPressTextureCoords.y = (Screen.height/1.55f);
				// Mirror of step 5: here direction 1 gets the 312 position and the other direction
				// gets 0.
				if(playerObject.GetComponent<UserInput>().player_direction == 1){
					buttonPressTextureCoords.x = (Screen.width/20*3.25f);					
				}else{
					buttonPressTextureCoords.x = (0);					
				}
				showButtonPressTexture = true;
			}
			// Steps 7, 8 and 10 end at twice their delay and hide text and hint together, instead
			// of using textDelayTimer.
			if(Time.time-eventTimer>TimerArray[currentEvent]*2){
				showTextDialog = false;
				showButtonPressTexture = false;		
				eventTimer=Time.time;
				currentEvent=8;
			}
		}
		
		if(currentEvent==8){
			if(Time.time-eventTimer>TimerArray[currentEvent]){
				showTextDialog = true;
			}
			
			if(Time.time-eventTimer>TimerArray[currentEvent]*2){
				showTextDialog = false;
				eventTimer=Time.time;
				currentEvent=9;
			}
		}

		if(currentEvent==9){
			if(Time.time-eventTimer>TimerArray[currentEvent]){
				showTextDialog = true;
				buttonPressTextureCoords.y = (Screen.height/1.25f);
				if(playerObject.GetComponent<UserInput>().player_direction == 1){
					buttonPressTextureCoords.x = (0);					
				}else{
					buttonPressTextureCoords.x = (Screen.width/20*3.25f);					
				}
				showButtonPressTexture = true;
			}
			// Unity reports eulerAngles in 0 to 360, and step 9 ends as soon as the player's z
			// angle goes past 320; there is no time-out, so the step waits for that pitch.
			if(playerObject.transform.eulerAngles.z>320){			
				showTextDialog = false;
				showButtonPressTexture = false;		
				eventTimer=Time.time;
				currentEvent=10;
			}
		}
		
		if(currentEvent==10){
			if(Time.time-eventTimer>TimerArray[currentEvent]){
				showTextDialog = true;
			}
			
			if(Time.time-eventTimer>TimerArray[currentEvent]*2){
				showTextDialog = false;
				eventTimer=Time.time;
				currentEvent=11;
			}
		}
		if(currentEvent==11){
			if(Time.time-eventTimer>TimerArray[currentEvent]){
				showTextDialog = true;
				
				// At 1920x1080 the hint size is 384x216, so the arrow sits at x 1920 - 576 = 1344,
				// y 216.
				buttonPressTextureCoords.x = (Screen.width-buttonPressSizeX*1.5f);
				buttonPressTextureCoords.y = (buttonPressSizeY);
								
				showAltimeterArrow = true;			
			}		
			
			if(Time.time-eventTimer>TimerArray[currentEvent]*2){
				showTextDialog = false;
				showAltimeterArrow = false;		
				eventTimer=Time.time;
				currentEvent=12;
				
			}
		}
		if(currentEvent==12){
			if(Time.time-eventTimer>TimerArray[currentEvent]){
				showTextDialog = true;
				buttonPressTextureCoords.x = (Screen.width/2 + buttonPressSizeX/1.5f);
				// Negative y lifts the fuel arrow 43.2 pixels above the top edge at 1080 high,
				// with x at 960 + 256 = 1216.
				buttonPressTextureCoords.y = -(buttonPressSizeY/5);				
				showFuelArrow = true;			
			}			
			if(Time.time-eventTimer>TimerArray[currentEvent]*3){
				showTextDialog = false;
				showFuelArrow = false;		
				eventTimer=Time.time;
				currentEvent=13;
			}
		}
		
		if(currentEvent==13){
			if(Time.time-eventTimer>TimerArray[currentEvent]){
				showTextDialog = true;
				// At 1920x1080 this is x 1920 - 320 = 1600 and y about 568.4.
				buttonPressTextureCoords.x = (Screen.width-buttonSizeXu/1.2f);
				buttonPressTextureCoords.y = (Screen.height/1.9f);
				showButtonPressTexture = true;
				
			}
			if(Time.time-eventTimer>TimerArray[currentEvent]*3){
				showTextDialog = false;
				showButtonPressTexture = false;		
				eventTimer=Time.time;
				currentEvent=14;
				// The bomber is spawned when the fire-button lesson ends, and fuel is refilled so
				// the chase does not start low.
				addBomber();
				GlobalData.playerFuel=GlobalData.playerMaxFuel;
				
			}
		}
		if(currentEvent==14){
			if(Time.time-eventTimer>TimerArray[currentEvent]){
				showTextDialog = true;
			}
			if(Time.time-eventTimer>TimerArray[currentEvent]*3){
				showTextDialog = false;
			}
			// Step 14 has no time-out; it ends only when the bomber's unitHealth reaches 0 or
			// less.
			if(fighterStart.GetComponent<zero>().unitHealth <= 0f){
    			GlobalData.saveDataToDevice(false,2,GlobalData.CurrenLevelString);		
				eventTimer=Time.time;
				currentEvent=15;
			}			
			// Runs every frame of step 14, including the frame in which the bomber dies.
			keepBomberInArea();
		}
		
		if(currentEvent==15){
			if(Time.time-eventTimer>TimerArray[currentEvent]){
				showTextDialog = true;
			}
			if(Time.time-eventTimer>TimerArray[currentEvent]*3){
				showTextDialog = false;
				// repositionPlayer returns false while the player is in a forced turn, so this
				// check repeats each frame until it succeeds; the targets are shown only once the
				// player has been moved.
				if(repositionPlayer(1)){
					bombingTargetA.SetActive(true);
					bombingTargetB.SetActive(true);
					bombingTargetC.SetActive(true);		
					eventTimer=Time.time;
					currentEvent=16;
				}
			}
		}
		if(currentEvent==16){
			if(Time.time-eventTimer>TimerArray[currentEvent]){
				showTextDialog = true;
				
				// At 1920x1080 this is x 1920 - 576 = 1344, y 864.
				buttonPressTextureCoords.x = (Screen.width - buttonSizeXu*1.5f);
				buttonPressTextureCoords.y = (Screen.height/1.25f);				
				showButtonPressTexture = true;
			}
			
			
			if(Time.time-eventTimer>TimerArray[currentEvent]*3){	
				showTextDialog = false;	
				showButtonPressTexture = false;		
			}
			// All three targets must be at 0 health or less; destroying one or two keeps the
			// lesson at step 16.
			if(bombingTargetA.GetComponent<Building>().unitHealth <= 0f && bombingTargetB.GetComponent<Building>().unitHealth <= 0f && bombingTargetC.GetComponent<Building>().unitHealth <= 0f){
				eventTimer=Time.time;
				currentEvent=17;
			}
			// Ammunition and fuel are topped up each frame of the bombing lesson, so neither can
			// run out before the targets fall.
			playerObject.GetComponent<UserInput>().weaponCounter = 30;
			GlobalData.playerFuel=GlobalData.playerMaxFuel;
		}
		if(currentEvent==17){
			if(Time.time-eventTimer>TimerArray[currentEvent]){
				showTextDialog = true;
			}
			if(Time.time-eventTimer>TimerArray[currentEvent]*3){
				showTextDialog = false;
				eventTimer=Time.time;
				currentEvent=18;
			}
		}
		if(currentEvent==18){
			if(Time.time-eventTimer>TimerArray[currentEvent]){
				showTextDialog = true;
			}
			
			if(Time.time-eventTimer>TimerArray[currentEvent]*3){
				showTextDialog = false;
				// Same retry pattern as step 15: the step only moves on once the player could be
				// moved to the landing start.
				if(repositionPlayer(2)){
					eventTimer=Time.time;
					currentEvent=19;
				}
			}
		}		
		if(currentEvent==19){
			if(Time.time-eventTimer>TimerArray[currentEvent]){
				showTextDialog = true;
				// Hint sits halfway down the screen, at x 0 for direction 1 or x buttonSizeXu (384
				// at 1920 wide) otherwise.
				if(playerObject.GetComponent<UserInput>().player_direction == 1){
					buttonPressTextureCoords.x = (0);
					buttonPressTextureCoords.y = (Screen.height/2f);					
				}else{
					buttonPressTextureCoords.x = (buttonSizeXu);				
					buttonPressTextureCoords.y = (Screen.height/2f);
				}
				showButtonPressTexture = true;
			}			
			
			if(Time.time-eventTimer>TimerArray[currentEvent]*3){
				showTextDialog = false;
				showButtonPressTexture = false;		
				eventTimer=Time.time;
				currentEvent=20;
			}
		}
		if(currentEvent==20){
			if(Time.time-eventTimer>TimerArray[currentEvent]){
				showTextDialog = true;
				
				buttonPressTextureCoords.x = (Screen.width/20*1.5f);
				buttonPressTextureCoords.y = (Screen.height/1.25f);				
				showButtonPressTexture = true;
			}	
			
			if(Time.time-eventTimer>TimerArray[currentEvent]*3){	
				showTextDialog = false;	
				showButtonPressTexture = false;			
			}
			
			// Landing is the only way out of step 20; the landing reset in Update does not apply
			// from step 20 on.
			if(playerObject.GetComponent<UserInput>().playerLanded==true){
				showTextDialog = false;	
				showButtonPressTexture = false;
				eventTimer=Time.time;
				currentEvent=21;
			}
		}
		
		if(currentEvent==21){
			if(Time.time-eventTimer>TimerArray[currentEvent]){
				showTextDialog = true;
			}
			
			if(Time.time-eventTimer>TimerArray[currentEvent]*3){
				showTextDialog = false;
				eventTimer=Time.time;
				currentEvent=22;
			}
		}
		if(currentEvent==22){
			if(Time.time-eventTimer>TimerArray[currentEvent]){
				// The map override is set on every frame after 3 s, until the level changes.
				playerObject.GetComponent<UserInput>().showMapOverride=true;
				
				showTextDialog = true;
			}
			if(Time.time-eventTimer>TimerArray[currentEvent]*3){
				showTextDialog = false;
				eventTimer=Time.time;
				// Resetting eventTimer first means the save and the menu load are not repeated on
				// the following frames, since the elapsed time starts again from zero.
				FlightSchool.saveDataToDevice(false,3,GlobalData.CurrenLevelString);
                GameObject.Find("LevelGameData").GetComponent<GlobalData>().loadLeveL("MainGameMenu");
			}
		}
		
	}

	/// <summary>
	/// Holds the bomber between boundaryLeft and boundaryRight. Once it passes the edge ahead of
	/// it, its x speed drops by 0.05 each frame, not scaled by Time.deltaTime (about 20 frames from
	/// 3 down to 2). At 2 or below it is stopped and given a forced turn.
	/// </summary>
	private void keepBomberInArea(){
		zeroRotationReset = fighterStart.transform.rotation.eulerAngles;
		if(fighterStart.GetComponent<zero>().zero_direction==1){
			if(fighterStart.transform.position.x < boundaryLeft) {
				if(fighterStart.GetComponent<zero>().speed.x>2f){
					fighterStart.GetComponent<zero>().speed.x -=0.05f;
				}else if(zeroRotationReset.y<180f){
					fighterStart.GetComponent<zero>().forced_turn=2;
					fighterStart.GetComponent<zero>().speed.x = 0;
					fighterStart.GetComponent<zero>().speed.y = 0;
				}
			}
		}
		if(fighterStart.GetComponent<zero>().zero_direction==-1){
			if(fighterStart.transform.position.x > boundaryRight) {
				if(fighterStart.GetComponent<zero>().speed.x>2f){
					fighterStart.GetComponent<zero>().speed.x -=0.05f;
				}else if(zeroRotationReset.y>0f){
					fighterStart.GetComponent<zero>().forced_turn=1;
					fighterStart.GetComponent<zero>().speed.x = 0;
					fighterStart.GetComponent<zero>().speed.y = 0;
				}
			}
		}
	}
	/// <summary>
	/// Activates the bomber and places it 6 units from the player, along this object's
	/// transform.right and not the player's, on the side that matches the player's direction, with
	/// zero_direction copied from the player.
	/// </summary>
	private void addBomber(){
		fighterStart.SetActive (true);
		if(playerObject.GetComponent<UserInput>().player_direction == -1){
			fighterStart.GetComponent<zero>().zero_direction=-1;
			fighterStart.GetComponent<zero>().active=true;
			fighterStart.transform.eulerAngles=new Vector3(0f,180f,90f);
			fighterStart.transform.position = playerObject.transform.position;	
			fighterStart.transform.position += transform.right * 6f;
		}else{
			fighterStart.GetComponent<zero>().zero_direction=1;			
			fighterStart.GetComponent<zero>().active=true;
			fighterStart.transform.Rotate(180f,0f,0f);
			// Setting eulerAngles replaces the whole rotation, so the Rotate call before it has no
			// effect on the final heading.
			fighterStart.transform.eulerAngles=new Vector3(0f,0f,90f);
			fighterStart.transform.position = playerObject.transform.position;
			fighterStart.transform.position -= transform.right * 6f;
		}
		
		fighterStart.GetComponent<zero>().hasTorpedo=false;
		fighterStart.GetComponent<zero>().hasBombs=false;
		fighterStart.GetComponent<zero>().type="bomber";
		// A lesson replayed after a crash finds the shadow already detached by the first run, so
		// the one found then is kept.
		fighterStart.GetComponent<zero>().zeroShadow = fighterStart.transform.FindChild("shadow") ?? fighterStart.GetComponent<zero>().zeroShadow;
		// The shadow is unparented so it no longer follows the bomber's transform, and its current
		// scale is stored before dropShadow is called.
		fighterStart.GetComponent<zero>().zeroShadow.gameObject.layer = LayerMask.NameToLayer("ShadowLayer");	
		fighterStart.GetComponent<zero>().zeroShadow.parent=null;
		fighterStart.GetComponent<zero>().defaultShadowScale = fighterStart.GetComponent<zero>().zeroShadow.transform.localScale;
		
		fighterStart.GetComponent<zero>().dropShadow();
	}
	
	/// <summary>
	/// Only acts when the player's forced_turn is 0; it then returns true after moving the player.
	/// Input 1 picks a bombing start marker and 2 a landing start marker, on the left when the
	/// direction is -1 and on the right otherwise. Any other value moves nothing but still resets
	/// speed, fuel and rotation.
	/// </summary>
	private bool repositionPlayer(int input){
		if(playerObject.GetComponent<UserInput>().forced_turn == 0){
			if(input == 1){
				if(playerObject.GetComponent<UserInput>().player_direction == -1){
					playerObject.transform.position = GameObject.Find("bombingStartLeft").transform.position;
				}else{
					playerObject.transform.position = GameObject.Find("bombingStartRight").transform.position;		
				}
			}
			if(input == 2){
				if(playerObject.GetComponent<UserInput>().player_direction == -1){
					playerObject.transform.position = GameObject.Find("landingStartLeft").transform.position;
				}else{
					playerObject.transform.position = GameObject.Find("landingStartRight").transform.position;		
				}
			}	
			// Every reposition restarts the plane at x speed 2, with full fuel and a z angle of
			// 90.
			playerObject.GetComponent<UserInput>().speed.x = 2f;
			GlobalData.playerFuel=GlobalData.playerMaxFuel;
			playerObject.transform.eulerAngles = new Vector3(0f,0f,90f);
			return true;
		}
		return false;
	}
// This method checks for any input on the screen. If input is detected it checks to see is the input was made inside the bound o fany specific buttons. If it is then the relevant chanes are made 
	private void checkInput(){
		if(Input.GetMouseButton (0)){
			mousepos = Input.mousePosition;			
			// the welcome text has a "Start" button. When the screen is touched the tutorial is started. 
			if(showTextDialogContinue==true && mousepos.x>0){
				showTextDialogContinue = false;				
				currentEvent = 1;
				eventTimer=Time.time;				
			}
			// Input.mousePosition counts y up from the bottom, so the hint's top-down rectangle is
			// flipped with Screen.height. At 1080 high the press must land between y 167.2 and
			// 383.2 and x 0 to 384, during step 1, with the player's x speed at 1.5 or above.
			if(showButtonPressTexture==true && mousepos.x > buttonPressPosX && mousepos.x < buttonPressPosX + buttonPressSizeX && mousepos.y < Screen.height - buttonPressPosY && mousepos.y > Screen.height  - (buttonPressPosY + buttonPressSizeY) && currentEvent==1 &&playerObject.GetComponent<UserInput>().speed.x>=1.5f){
				eventTimer=Time.time;
				currentEvent=2;
			}
		}
	}



}

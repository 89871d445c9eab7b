/*
 * Shows a first-run consent dialog over a fullscreen background, then moves on to the main menu.
 * Start builds rects and styles, records the platform and reads prefs; OnGUI draws the dialog
 * while the saved flag is not 1. Continue saves the flag with fresh level progress and starts a
 * timer; five seconds on, Update names the menu in GlobalData and loads the LevelLoader scene.
 */
using UnityEngine;

public class IntroPage : GlobalData 
{
	private GUIStyle style;
	private GUIStyle styleButtonI;
	
	private Rect rectdialog;
	private Rect rectdialogtext;
	private Rect rectDetails;
	private Rect rectContinue;
	
	public Texture mapLoadingImageBackground;
	
	private int showDisclaimer = 0;
	private float startTimer = 0.0f;
	
	private int padding = Screen.width/100;
	private float screenCenterX = Screen.width/2;
	private float screenCenterY = Screen.height/2;
	
	private float buttonSizeXi = Screen.width/4;
	private float buttonSizeYi = Screen.height/8;
	/// <summary>
	/// Integer division puts the buttons side by side under the dialog: at 1920 wide this is
	/// 960-240-240 = 480 and the other starts at 960-192+192 = 960, each 480 wide.
	/// </summary>
	private float buttonAX = Screen.width/2-Screen.width/8 - Screen.width/8;
	private float buttonAY = Screen.height/2;
	private float buttonBX = Screen.width/2-Screen.width/10 + Screen.width/10;
	private float buttonBY = Screen.height/2;
	
	/// <summary>
	/// Half the screen wide and a quarter high, ending at the center line: at 1080 high it spans y
	/// 270 to 540, where the buttons start.
	/// </summary>
	private float dialogBoxX = Screen.width/2-Screen.width/4;
	private float dialogBoxY = Screen.height/2-Screen.height/4;
	private float dialogBoxSizeX = Screen.width/2;
	private float dialogBoxSizeY = Screen.height/4;
	
	private string textmain = "We use device identifiers to personalise content and ads, to provide social media features and to analyse our traffic. We also share such identifiers and other information from your device with our social media, advertising and analytics partners.";
	
	private int storedAudioState;
	
	static Rect mapFullscreenImage = new Rect(0, 0, 0, 0);
	static Rect mapFullscreenImageTextCentered = new Rect(0, 0, 0, 0);
	
	void OnGUI() 
	{
		GUI.DrawTexture(mapFullscreenImage, mapLoadingImageBackground);
		
		// Once the flag is 1 only the background shows while Update waits.
		if(showDisclaimer != 1)
		{
			GUI.DrawTexture(mapFullscreenImage, mapLoadingImageBackground);
			
			//backgroundbox
			GUI.Box (mapFullscreenImage, "");
			
			//dialogbox
			GUI.Box (rectdialog, "");
			
			//dialog text
			GUI.Label(rectdialogtext, textmain, style);
			
			//launch URL button
			if(GUI.Button(rectDetails, ""))
			{
				Application.OpenURL("http://www.google.com/intl/en/policies/privacy/partners/");
			}
			// Drawn over the empty-text button in the same rect to give it a centered label.
			GUI.Box (rectDetails, "See details", styleButtonI);
			
			//continue button
			if(GUI.Button(rectContinue, ""))
			{
				saveDataToDevice();
				// Starts the five-second wait checked in Update.
				startTimer = Time.time;
				showDisclaimer = 1;
			}
			GUI.Box (rectContinue, "Continue", styleButtonI);
		}
	}

	void Start() 
	{
		mapFullscreenImage = new Rect(0, 0, Screen.width, Screen.height);
		mapFullscreenImageTextCentered = new Rect(Screen.width/16, Screen.height/2-Screen.height/16, Screen.width-Screen.width/8, Screen.height/8);
		
		//dialog text
		style = new GUIStyle();
		style.wordWrap = true;
		// Integer math: 1080 high gives 2160/75 = 28.
		style.fontSize = Screen.height*2/75;
		style.normal.textColor = new Color (1.0f, 1.0f, 1.0f, 1.0f);
		
		//dialog box
		rectdialog = new Rect(dialogBoxX, dialogBoxY, dialogBoxSizeX, dialogBoxSizeY);
		// Inset on the left and top only; the right and bottom edges match the box.
		rectdialogtext = new Rect (dialogBoxX + padding, dialogBoxY + padding, dialogBoxSizeX-padding, dialogBoxSizeY-padding);
		
		//button icon
		styleButtonI = new GUIStyle();
		styleButtonI.alignment = TextAnchor.MiddleCenter;
		styleButtonI.fontSize = Screen.height*2/75;
		styleButtonI.normal.textColor = new Color (1.0f, 1.0f, 1.0f, 1.0f);
		
		//buttons
		rectDetails = new Rect(buttonAX, buttonAY, buttonSizeXi, buttonSizeYi);
		rectContinue = new Rect(buttonBX, buttonBY, buttonSizeXi, buttonSizeYi);
		
		if(Application.platform == RuntimePlatform.Android)
		{
			GlobalData.Platform = "Android";
		}
		else if(Application.platform == RuntimePlatform.IPhonePlayer)
		{
			GlobalData.Platform = "Ios";
		}
		
		loadDeviceData();
		
		// A player who accepted earlier skips the dialog but still waits five seconds.
		if(showDisclaimer == 1)
		{
			startTimer = Time.time;
		}
	}
	
	void Update()
	{
		//load mainmenu
		if(showDisclaimer == 1 && Time.time - startTimer > 5)
		{
			GlobalData.CurrenLevelString = "MainGameMenu";
			Application.LoadLevel("LevelLoader");
		}
	}
	
	private void loadDeviceData()
	{
		// GetInt returns 0 for a missing key, so a first run shows the dialog and leaves audio
		// off.
		showDisclaimer = PlayerPrefs.GetInt("showDisclaimer");
		
		storedAudioState = PlayerPrefs.GetInt("audioState");
		if(storedAudioState == 1)
		{
			GlobalData.audioState = true;
		}
		else
		{
			GlobalData.audioState = false;
		}
	}
	
	private void saveDataToDevice()
	{
		// Reached only while this flag is not 1, so the progress below is written on acceptance,
		// not on later runs that read the flag as 1.
		PlayerPrefs.SetInt("showDisclaimer", 1);

		// LevelIcon reads 1 as locked and unlocks Level000 and Level999 whatever their keys hold.
		PlayerPrefs.SetInt("Level000Locked", 1);
		PlayerPrefs.SetInt("Level001Locked", 1);
		PlayerPrefs.SetInt("Level002Locked", 1);
		PlayerPrefs.SetInt("Level003Locked", 1);
		PlayerPrefs.SetInt("Level004Locked", 1);
		PlayerPrefs.SetInt("Level005Locked", 1);
		PlayerPrefs.SetInt("Level006Locked", 1);
		PlayerPrefs.SetInt("Level007Locked", 1);
		PlayerPrefs.SetInt("Level008Locked", 1);
		
		PlayerPrefs.SetInt("Level000Stars", 0);
		PlayerPrefs.SetInt("Level000Score", 0);
		
		PlayerPrefs.SetInt("Level001Stars", 0);
		PlayerPrefs.SetInt("Level001Score", 0);
		
		PlayerPrefs.SetInt("Level002Stars", 0);
		PlayerPrefs.SetInt("Level002Score", 0);
		
		PlayerPrefs.SetInt("Level003Stars", 0);
		PlayerPrefs.SetInt("Level003Score", 0);
		
		PlayerPrefs.SetInt("Level004Stars", 0);
		PlayerPrefs.SetInt("Level004Score", 0);
		
		PlayerPrefs.SetInt("Level005Stars", 0);
		PlayerPrefs.SetInt("Level005Score", 0);
		
		PlayerPrefs.SetInt("Level006Stars", 0);
		PlayerPrefs.SetInt("Level006Score", 0);
		
		PlayerPrefs.SetInt("Level007Stars", 0);
		PlayerPrefs.SetInt("Level007Score", 0);
		
		PlayerPrefs.SetInt("Level008Stars", 0);
		PlayerPrefs.SetInt("Level008Score", 0);
		
		PlayerPrefs.SetInt("Level999Stars", 0);
		PlayerPrefs.SetInt("Level999Score", 0);

		// Writes the prefs to storage now instead of at quit.
		PlayerPrefs.Save();
	}
}

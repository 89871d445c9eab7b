/*
 * Shows the title menu with Play, Quit and an audio toggle over a full-screen background and an ad
 * banner. OnGUI only draws; Update hit-tests the same areas with Input.mousePosition, flipping y
 * because mouse y counts from the bottom. Play hides the banner, saves the audio setting, stores
 * the target scene in CurrenLevelString and switches to the LevelLoader scene. Start builds the
 * layout, loads the button textures, syncs the toggle graphic with the audio flag, and records the
 * platform that LevelSelectMenu.loadLevelData reads.
 */
using UnityEngine;

public class mainGameMenu : GlobalData
{


    public Texture mapLoadingImageBackground;
    public bool loadScene;
    Texture mapButtonAudioStateTexture;

    public GUISkin textSkinM;

    /// <summary>
    /// Integer division: at 900x600 the buttons are 300 wide and 100 high, buttonAX is 300,
    /// buttonAY is 164 and buttonCY is 300.
    /// </summary>
    float buttonSizeX2 = Screen.width / 3;

    float buttonSizeY = Screen.height / 6;
    float buttonAX = Screen.width / 2 - Screen.width / 6;
    float buttonAY = Screen.height / 2 - (Screen.height / 10 + 8) * 2;
    float buttonBY = Screen.height / 2 - (Screen.height / 10 + 8) * 1;
    float buttonCY = Screen.height / 2 - Screen.height / 10 * 0;
    float buttonDY = Screen.height / 2 + (Screen.height / 10 + 8) * 1;
    float buttonEY = Screen.height / 2 + (Screen.height / 10 + 8) * 2;
    float buttonFY = Screen.height / 2 + (Screen.height / 10 + 8) * 3;

    float delayTime = 3;


    Vector2 mousepos;
    float pauseTime;

    /// <summary>
    /// These static rectangles are shared and persist across scenes; Start rebuilds them and
    /// re-syncs audioStateRectUV.
    /// </summary>
    private static Rect mapFullscreenImage = new Rect(0, 0, 0, 0);
    private static Rect buttonARect = new Rect(0, 0, 0, 0);
    private static Rect buttonBRect = new Rect(0, 0, 0, 0);
    private static Rect buttonCRect = new Rect(0, 0, 0, 0);
    private static Rect buttonDRect = new Rect(0, 0, 0, 0);
    private static Rect buttonERect = new Rect(0, 0, 0, 0);

    private static Rect buttonARectUV = new Rect(0, 0, 1f, 1);
    private static Rect buttonBRectUV = new Rect(0, 0.875f, 0.5f, 0.125f);
    private static Rect buttonCRectUV = new Rect(0, 0.25f, 0.5f, 0.125f);
    private static Rect buttonDRectUV = new Rect(0, 0.625f, 0.5f, 0.125f);
    private static Rect buttonERectUV = new Rect(0, 0.75f, 0.5f, 0.125f);
    private static Rect buttonButtonLongRectUV = new Rect(0, 0, 1, 1);
    private static Rect buttonAudioRect = new Rect(0, 0, 1, 1);
    /// <summary>
    /// Shows half of audioStateImage: x 0 selects the left half when audio is on, and 0.5 the right
    /// half when it is off.
    /// </summary>
    private static Rect audioStateRectUV = new Rect(0, 0, 0.5f, 1);



    GUIStyle styleButtonM;


    void OnGUI()
    {

        GUI.skin = textSkinM;

        // Once loadLeveL sets loadScene, nothing is drawn, including the ad.
        if (loadScene == false)
        {
            GUI.DrawTexture(mapFullscreenImage, mapLoadingImageBackground);

            // displayAd runs on every GUI event while the menu shows; an Admob component must be
            // on this GameObject.
            GetComponent<Admob>().displayAd();
            
			GUI.DrawTextureWithTexCoords(buttonARect, mapButtonLongTexture, buttonButtonLongRectUV, true);
            GUI.Box(buttonARect, "Play", styleButtonM);

            GUI.DrawTextureWithTexCoords(buttonCRect, mapButtonLongTexture, buttonButtonLongRectUV, true);
            GUI.Box(buttonCRect, "Quit", styleButtonM);
			GUI.DrawTextureWithTexCoords(buttonAudioRect, mapButtonSmallTexture, buttonButtonLongRectUV, true);

            GUI.DrawTextureWithTexCoords(buttonAudioRect, mapButtonAudioStateTexture, audioStateRectUV, true);
        }
    }

    void Update()
    {

        if (Input.GetMouseButtonUp(0))
        {
            mousepos = Input.mousePosition;

            if (mousepos.x > buttonAX && mousepos.x < buttonAX + buttonSizeX2)
            {
                // Play spans GUI y from buttonAY to buttonAY+buttonSizeY; flipped at 900x600,
                // mouse y must lie between 600-100-164 = 336 and 436.
                if (mousepos.y > Screen.height - buttonSizeY - buttonAY && mousepos.y < Screen.height - buttonAY)
                {
                    loadLeveL("LevelSelect");
                }



                // Quit uses the same flip: at 900x600, mouse y between 200 and 300.
                if (mousepos.y > Screen.height - buttonSizeY - buttonCY && mousepos.y < Screen.height - buttonCY)
                {
                    Application.Quit();
                }
            }




            // The toggle area is the bottom-right square of side buttonSizeX2/2 in mouse
            // coordinates, 150 pixels at width 900, which is larger than the icon drawn there.
            if (mousepos.x > Screen.width - buttonSizeX2 / 2 && mousepos.y < buttonSizeX2 * 0.5f)
            {
                // Only the flag and the graphic change here; the setting reaches PlayerPrefs in
                // loadLeveL.
                if (GlobalData.audioState)
                {
                    GlobalData.audioState = false;
                    audioStateRectUV.x = 0.5f; ;
                }
                else
                {
                    GlobalData.audioState = true;
                    audioStateRectUV.x = 0;
                }
            }




        }
    }

    void Start()
    {
        mapFullscreenImage = new Rect(0, 0, Screen.width, Screen.height);
        buttonARect = new Rect(buttonAX, buttonAY, buttonSizeX2, buttonSizeY);
        buttonBRect = new Rect(buttonAX, buttonBY, buttonSizeX2, buttonSizeY);
        buttonCRect = new Rect(buttonAX, buttonCY, buttonSizeX2, buttonSizeY);
        buttonDRect = new Rect(buttonAX, buttonDY, buttonSizeX2, buttonSizeY);
        buttonERect = new Rect(buttonAX, buttonEY, buttonSizeX2, buttonSizeY);

        // The audio icon is a buttonSizeX2/4 square whose top-left corner sits buttonSizeX2/2 from
        // the right and bottom edges.
        buttonAudioRect = new Rect(Screen.width - buttonSizeX2 / 2, Screen.height - buttonSizeX2 * 0.5f, buttonSizeX2 / 4, buttonSizeX2 / 4);




        styleButtonM = new GUIStyle();
        styleButtonM.alignment = TextAnchor.MiddleCenter;
        styleButtonM.fontSize = Screen.height * 2 / 100;  //normal is 2/100
        styleButtonM.normal.textColor = new Color(0, 0, 0, 1f);

		mapButtonLongTexture = Resources.Load("UI/UIgraphics/tbutton_long", typeof(Texture)) as Texture;
		mapButtonSmallTexture = Resources.Load("UI/UIgraphics/tbutton_round", typeof(Texture)) as Texture;
        mapButtonAudioStateTexture = Resources.Load("UI/UIgraphics/audioStateImage", typeof(Texture)) as Texture;



        if (GlobalData.audioState)
        {
            audioStateRectUV.x = 0;
        }
        else
        {
            audioStateRectUV.x = 0.5f;
        }

        // On other platforms GlobalData.Platform keeps whatever value it had.
        if (Application.platform == RuntimePlatform.Android)
        {
            GlobalData.Platform = "Android";
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            GlobalData.Platform = "Ios";
        }



        loadDeviceData();
        
   
    }

    void loadDeviceData()
    {

    }

    /// <summary>
    /// The scene name goes into CurrenLevelString, which SceneLoader reads as its target.
    /// </summary>
    public void loadLeveL(string level)
    {
        GetComponent<Admob>().HideBanner();
		loadScene = true;
        GlobalData.CurrenLevelString = level;
		// The scene change happens after this frame; loadScene stays true, so this frame's OnGUI
		// draws neither the menu nor the banner.
		Application.LoadLevel ("LevelLoader");
        
        // Stored as 1 or 0, and written only when the menu is left through Play.
        if (GlobalData.audioState)
        {
            PlayerPrefs.SetInt("audioState", 1);
        }
        else
        {
            PlayerPrefs.SetInt("audioState", 0);
        }
    }
}

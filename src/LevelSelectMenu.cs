/*
 * Shows a scrollable level map: the camera starts on Level000, glides to the highest unlocked
 * level, and can then be panned by mouse drag, touch drag or a quick flick within the rectangle of
 * two marker objects. Releasing over a level icon tagged menuItem selects it, loads its saved
 * score and briefing, and glides the camera to it. OnGUI only draws the Back, Start and briefing
 * panels, while Update hit-tests the same rectangles against raw mouse coordinates. Update drives
 * camera motion through the newCameraPosition target and the lerpCamera flag. Start must run
 * before Update, because it finds the camera and the bounds that Update uses.
 */
using UnityEngine;
using System.Collections.Generic;


public class LevelSelectMenu : GlobalData{

    float fireForce;
    bool mousePressed;

    Vector3 	mouseStartPosition;
    Vector3 	mouseEndPosition;
    Vector3 	heading;
    float 		distance;
    Vector3 	direction;
    Vector2 	tempMousePos;
    Vector3 	camPosition;
    Vector2 	direction2D;
	public string selectedLevel;
	bool selectionMade;
    bool selectionIsUnlocked;

    public GUISkin textSkinS;

    Camera cameraComponent;
    GameObject gameCamera;
    Vector3 newCameraPosition;
    Vector3 mouseStartPositionHold;
    Vector3 mouseEndPositionHold;
    Vector3 tempMousePosHold;
    Vector2 camPositionHold;
    float mousePressedTime;
    bool dragging;
    bool lerpCamera;
    Ray vRayEnd;
    Ray vRayStart;
    RaycastHit hit;
    Ray ray;
    bool newMovement;
    Vector3 oldcampos;
    Vector3 heading2;
    float distance2;
    Vector3 force;
    Vector2 mousepos;
    Vector3 cameraPos;

    /// <summary>
    /// These hold only until Start replaces them with the x and y of the cameraBoundsTopLeft and
    /// cameraBoundsBottomRight objects.
    /// </summary>
    float cameraBoundXLeft = 1f;
    float cameraBoundXRight = -1f;
    float cameraBoundYHigh = 1f;
    float cameraBoundYLow = -1f;


    /// <summary>
    /// Screen.width and Screen.height are ints, so these initialisers use integer division; at
    /// 1000x600, buttonAX is 500-100 = 400, buttonSizeXhls is 200, buttonSizeYhls is 60 and
    /// buttonEY is 300+(60+8)*2 = 436.
    /// </summary>
    float buttonSizeXls = Screen.width/5;
    float buttonAX = Screen.width/2-Screen.width/10;
    float buttonEY = Screen.height/2+(Screen.height/10+8)*2;

    float buttonSizeXhls = Screen.width/5;
    float buttonSizeYhls = Screen.height/10;

    float buttonSizeXh1 = Screen.width/4;
    float buttonSizeYh1 = Screen.height/6;
    float buttonInfoRectSizeX = Screen.width/2;
    float buttonInfoRectPosX = Screen.width/2;

    /// <summary>
    /// Shown in the briefing panel until loadLevelData overwrites them; selecting a locked icon
    /// replaces only the text, so the score of the previous selection stays.
    /// </summary>
    string selectionMissionScore = "0";
    string selectionMissionText = "mission briefing text";

    /// <summary>
    /// Static, so these rectangles are shared by every instance and outlive a scene reload; Start
    /// rebuilds them from the current screen size.
    /// </summary>
    private static Rect quitrect = new Rect(0,0,0,0);
    private static Rect buttonBRect = new Rect(0,0,0,0);
	private static Rect buttonInfoRect = new Rect(0,0,0,0);

    private static Rect buttonARectUV = new Rect(0, 0.5f, 0.5f, 0.125f);
    private static Rect buttonBRectUV = new Rect(0, 0.875f, 0.5f, 0.125f);

    private static Rect buttonButtonLongRectUV = new Rect(0, 0, 1, 1);

    GUIStyle styleButtonLarge;
    GUIStyle styleButtonMedium;


    /// <summary>
    /// Back and Start are drawn as boxes that take no clicks; Update hit-tests the same rectangles
    /// with Input.mousePosition. Start and the briefing panel appear only while selectionMade is
    /// set, and a drag clears it.
    /// </summary>
    void OnGUI()
    {

        GUI.skin = textSkin;


        GUI.DrawTextureWithTexCoords(quitrect, mapButtonLongTexture, buttonButtonLongRectUV, true);
        GUI.Box(quitrect, "Back", styleButtonLarge);

        if (selectionMade)
        {
            // Start is drawn only for an unlocked selection, matching the selectionIsUnlocked
            // check in the Play hit test.
            if (selectionIsUnlocked) {
                GUI.DrawTextureWithTexCoords(buttonBRect, mapButtonLongTexture, buttonButtonLongRectUV, true);
                GUI.Box(buttonBRect, "Start", styleButtonLarge);
            }

            //missionInfo
            if (GUI.Button(buttonInfoRect, string.Empty))
            {

            }
            // From here on the smaller skin textSkinS applies; Back, Start and the info button
            // above use textSkin.
            GUI.skin = textSkinS;
            GUI.Box(buttonInfoRect, string.Empty + selectionMissionText, styleButtonMedium);

			GUI.Box(buttonInfoRect, string.Empty + selectionMissionScore, styleButtonMedium);

            



        }


    }

    /// <summary>
    /// The order matters: the mission list is loaded before loadLevelData indexes it, the camera is
    /// found before getLastLevelUnlocked reads its z, and the bounds are set before Update clamps
    /// against them.
    /// </summary>
    void Start()
    {

        // A skin is chosen by width only when none is shared yet: under 800 small, over 1200
        // large, and from 800 to 1200 inclusive the regular one.
        if (textSkin == null)
        {
            if (Screen.width < 800)
            {
                textSkin = Resources.Load("UI/Fonts/textSkinSmall") as GUISkin;
            }
            else if (Screen.width > 1200)
            {
                textSkin = Resources.Load("UI/Fonts/textSkinLarge") as GUISkin;
            }
            else
            {
                textSkin = Resources.Load("UI/Fonts/textSkin") as GUISkin;
            }
        }

        loadMissionTextArray();


        // Back sits at the top left, Start is centred horizontally below the middle, and the
        // briefing fills the top of the right half, all in GUI coordinates with y growing
        // downward.
        quitrect = new Rect(0, 0, buttonSizeXhls, buttonSizeYhls);
        buttonBRect = new Rect(buttonAX, buttonEY, buttonSizeXhls, buttonSizeYhls);
        buttonInfoRect = new Rect(buttonInfoRectPosX, 0, buttonInfoRectSizeX, buttonSizeYh1);

        styleButtonLarge = new GUIStyle();
        styleButtonLarge.alignment = TextAnchor.MiddleCenter;
        // Integer arithmetic: at a height of 750 this gives 1500/75 = 20, against 15 for the
        // medium style's 2/100.
        styleButtonLarge.fontSize = Screen.height * 2 / 75;  //normal is 2/100
        styleButtonLarge.normal.textColor = new Color(0, 0, 0, 1f);
        styleButtonLarge.wordWrap = true;

        styleButtonMedium = new GUIStyle();
        styleButtonMedium.alignment = TextAnchor.MiddleCenter;
        styleButtonMedium.fontSize = Screen.height * 2 / 100;  //normal is 2/100
        styleButtonMedium.normal.textColor = new Color(1, 1, 1, 1f);
        styleButtonMedium.wordWrap = true;



        gameCamera = GameObject.Find("Main Camera");
        cameraComponent = GameObject.Find("Main Camera").GetComponent<Camera>();

        // The camera is first centred on Level000 at z -4; getLastLevelUnlocked then sets a glide
        // target toward the highest unlocked level, and this z is kept from here on.
        newCameraPosition = GameObject.Find("Level000").transform.position;
        newCameraPosition.z = -4f;

        gameCamera.transform.position = newCameraPosition;

        // Left and high come from the top-left marker, right and low from the bottom-right one;
        // checkForBounds clamps right and high as maxima and left and low as minima.
        cameraBoundXLeft = GameObject.Find("cameraBoundsTopLeft").transform.position.x;
        cameraBoundXRight = GameObject.Find("cameraBoundsBottomRight").transform.position.x;
        cameraBoundYHigh = GameObject.Find("cameraBoundsTopLeft").transform.position.y;
        cameraBoundYLow = GameObject.Find("cameraBoundsBottomRight").transform.position.y;

		mapButtonLongTexture = Resources.Load("UI/UIgraphics/tbutton_long", typeof(Texture)) as Texture;
        
        getLastLevelUnlocked();

        // The first selection is always treated as unlocked and shows its briefing, so Start is
        // live from the first frame.
        selectedLevel = lastLevelUnlocked;
        selectionMade = true;
        loadLevelData(lastLevelUnlocked);

        selectionIsUnlocked = true;


    }





    void Update()
    {

        if (Input.GetMouseButtonUp(0))
        {
            mousepos = Input.mousePosition;

            // The Back hit test flips y, since mouse y counts from the bottom while GUI y counts
            // from the top.
            if (mousepos.x > 0 && mousepos.x < buttonSizeXhls && mousepos.y > Screen.height - buttonSizeYhls)
            {
                loadLeveL("MainGameMenu");
            }


            //play button
            if (selectionMade && selectionIsUnlocked && mousepos.x > buttonAX && mousepos.x < buttonAX + buttonSizeXhls && mousepos.y < Screen.height - buttonEY && mousepos.y > Screen.height - (buttonEY + buttonSizeYhls))
            {
                // The Play area is buttonBRect flipped into mouse coordinates: at 1000x600, x from
                // 400 to 600 and y from 104 to 164 (GUI y 436 to 496). The level is handed on
                // through CurrenLevelString instead of being loaded here.
                GlobalData.CurrenLevelString = selectedLevel;
                Application.LoadLevel("LevelLoader");
            }
        }




        // A press records the screen point, the time and the camera's xy, which the drag code
        // measures from, and stops any glide in progress.
        if (Input.GetMouseButtonDown(0))
        {
            mousePressed = true;

            tempMousePos = Input.mousePosition;
            tempMousePosHold = tempMousePos;

            mousePressedTime = Time.time;
            lerpCamera = false;
            camPositionHold = gameCamera.transform.position;
        }


        if (Input.GetMouseButtonUp(0))
        {

            mousePressed = false;

            // A release within half a second counts as a flick: the target is pushed opposite the
            // pointer's world movement, scaled by 1000 times that movement's length, so the push
            // grows with the square of the flick; a movement of (0.02, 0) pushes 0.02*1000*0.02 =
            // 0.4 units.
            if (Time.time - mousePressedTime < 0.5f)
            {
                vRayEnd = Camera.main.ScreenPointToRay(Input.mousePosition);
                mouseEndPosition = vRayEnd.origin;
                vRayStart = Camera.main.ScreenPointToRay(tempMousePos);
                mouseStartPositionHold = vRayStart.origin;

                force = mouseStartPositionHold - mouseEndPosition;


                camPosition = gameCamera.transform.position;
                camPosition.x += force.x * 1000 * force.magnitude;
                camPosition.y += force.y * 1000 * force.magnitude;

                newCameraPosition = camPosition;
                newCameraPosition.z = gameCamera.transform.position.z;


                lerpCamera = true;
            }



            // Every release, flick or not, also casts a ray, and a hit on a menuItem replaces the
            // flick target with the icon's position.
            ray = cameraComponent.ScreenPointToRay(Input.mousePosition);


            if (Physics.Raycast(ray, out hit))
            {



                if (hit.collider.gameObject.tag == "menuItem")
                {
                    // Each object tagged menuItem must carry a LevelIcon, whose levelUnlocked
                    // decides which branch runs.
                    if (hit.collider.gameObject.GetComponent<LevelIcon>().levelUnlocked)
                    {
                        selectionIsUnlocked = true;
                        selectedLevel = hit.collider.gameObject.name;
                        selectionMade = true;
                        // selectedLevel is set before loadLevelData so that loadLevelData can
                        // replace it, as it does for Level999.
                        loadLevelData(hit.collider.gameObject.name);
                    }
                    else
                    {
                        // A locked icon is still selected and centred, but only the briefing text
                        // changes; Start stays hidden and the Play hit test fails.
                        selectionIsUnlocked = false;
                        selectedLevel = hit.collider.gameObject.name;
                        selectionMade = true;
                        selectionMissionText = "level is locked";
                    }






                    newCameraPosition = hit.collider.gameObject.transform.position;
                    newCameraPosition.z = gameCamera.transform.position.z;

                    lerpCamera = true;



                }




            }
        }

        // A touch drag moves the camera directly, 1/100 world unit per pixel of finger movement (a
        // 50-pixel move shifts it 0.5 units), and then clamps the actual position, since this path
        // bypasses newCameraPosition.
        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                Vector2 deltaPos = Input.GetTouch(0).deltaPosition;
                gameCamera.transform.Translate(-deltaPos.x * 1f / 100, -deltaPos.y * 1f / 100, 0);
                limitCameraBounds();

            }
        }






        if (Input.GetMouseButton(0) && mousePressed)
        {
            vRayEnd = Camera.main.ScreenPointToRay(Input.mousePosition);
            mouseEndPositionHold = vRayEnd.origin;
            vRayStart = Camera.main.ScreenPointToRay(tempMousePosHold);
            mouseStartPositionHold = vRayStart.origin;

            // heading is the world offset from the press point, or from the last reset point, to
            // the pointer now; a move of 0.05 units or less is not treated as a drag.
            heading = mouseEndPositionHold - mouseStartPositionHold;
            distance = heading.magnitude;
            direction = heading / distance;

            if (distance > 0.05f)
            {
                // Clearing selectionMade hides Start and the briefing and stops the glide that is
                // forced further down.
                selectionMade = false;
                // The whole offset is subtracted again every frame, so the target keeps moving
                // against the drag for as long as the pointer is held away from the start point.
                camPositionHold.x -= heading.x;
                camPositionHold.y -= heading.y;

                newCameraPosition = camPositionHold;
                newCameraPosition.z = gameCamera.transform.position.z;
                newCameraPosition = checkForBounds(newCameraPosition);
                // A finger drag moves the camera itself (above); a mouse drag glides it here.
                lerpCamera = Input.touchCount == 0;

                // oldcampos is the world press point, taken once per drag segment.
                if (!newMovement)
                {
                    newMovement = true;
                    oldcampos = mouseStartPositionHold;
                }


                heading2 = oldcampos - gameCamera.transform.position;
                heading2.z = 0;
                distance2 = heading2.sqrMagnitude;

                // Once the camera is more than about 1.41 units from that point (a squared
                // distance above 2), the glide stops and the drag restarts from the current
                // pointer position.
                if (distance2 > 2f)
                {
                    lerpCamera = false;
                    newMovement = false;
                    tempMousePosHold = Input.mousePosition;
                }
            }

        }




        // While a selection exists the glide is switched on every frame, so the camera settles on
        // the selected icon even after the glide has stopped.
        if (selectionMade)
        {
            lerpCamera = true;
        }



        // The target is clamped every frame, whichever path set it: flick, icon, drag or Start.
        newCameraPosition = checkForBounds(newCameraPosition);
        newCameraPosition.z = gameCamera.transform.position.z;

        if (lerpCamera)
        {
            // distanceToNewCameraPos is squared, so the glide ends within about 0.32 units; each
            // frame covers Time.deltaTime of the remaining gap, about 1/60 at 60 fps, so the
            // motion slows as it closes in.
            if (distanceToNewCameraPos() > 0.1f)
            {
                gameCamera.transform.position = Vector3.Lerp(gameCamera.transform.position, newCameraPosition, 1 * Time.deltaTime);
            }
            else
            {
                lerpCamera = false;
            }
        }






    }


    /// <summary>
    /// Returns a clamped copy; Vector3 is a value type, so the caller's vector is unchanged, and z
    /// passes through untouched.
    /// </summary>
    Vector3 checkForBounds(Vector3 VectorToCheck)
    {
        if (VectorToCheck.x > cameraBoundXRight)
        {
            VectorToCheck.x = cameraBoundXRight;
        }
        else if (VectorToCheck.x < cameraBoundXLeft)
        {
            VectorToCheck.x = cameraBoundXLeft;
        }

        if (VectorToCheck.y > cameraBoundYHigh)
        {
            VectorToCheck.y = cameraBoundYHigh;
        }
        else if (VectorToCheck.y < cameraBoundYLow)
        {
            VectorToCheck.y = cameraBoundYLow;
        }
        return VectorToCheck;
    }




    /// <summary>
    /// Applies the same clamp to the live camera position and writes it back only when an axis is
    /// out of range; cameraPos carries an x correction into the y write.
    /// </summary>
    void limitCameraBounds()
    {
        cameraPos = gameCamera.transform.position;

        if (cameraPos.x > cameraBoundXRight)
        {
            cameraPos.x = cameraBoundXRight;
            gameCamera.transform.position = cameraPos;
        }
        else if (cameraPos.x < cameraBoundXLeft)
        {
            cameraPos.x = cameraBoundXLeft;
            gameCamera.transform.position = cameraPos;
        }



        if (cameraPos.y > cameraBoundYHigh)
        {
            cameraPos.y = cameraBoundYHigh;
            gameCamera.transform.position = cameraPos;
        }
        else if (cameraPos.y < cameraBoundYLow)
        {
            cameraPos.y = cameraBoundYLow;
            gameCamera.transform.position = cameraPos;
        }
    }


    float distanceToNewCameraPos()
    {
        return (gameCamera.transform.position - newCameraPosition).sqrMagnitude;
    }

    /// <summary>
    /// Loads the scene directly, not through LevelLoader. The scene change takes effect after the
    /// current frame, so the shared flags and time scale below are still reset.
    /// </summary>
    void loadLeveL(string level)
    {

        Application.LoadLevel(level);
        GlobalData.levelComplete = false;
        GlobalData.playerIsAlive = true;
        GlobalData.gameComplete = false;
        GlobalData.CurrenLevelString = level;
        Time.timeScale = GlobalData.defaultTimeScale;
    }
    void loadLevelData(string levelString)
    {

        // The same score key is read on all three platforms; for any other Platform value the
        // score already shown is kept. GetInt gives 0 when no score is saved.
        if (GlobalData.Platform == "Windows")
        {
			selectionMissionScore = PlayerPrefs.GetInt(levelString + "Score").ToString();
        }
        else if (GlobalData.Platform == "Android")
        {
			selectionMissionScore = PlayerPrefs.GetInt(levelString + "Score").ToString();
        }

        if (GlobalData.Platform == "Ios")
        {
			selectionMissionScore = PlayerPrefs.GetInt(levelString + "Score").ToString();
        }


        // Level999 gets a fixed briefing, and selectedLevel becomes LevelSchool, which Play then
        // hands on.
        if (levelString == "Level999")
        {
            selectionMissionText = "Learn to fly at our pilot training facility.";

            selectedLevel = "LevelSchool";
        }
        else
        {
            // The briefing index is the name's last digit, so Level003 reads entry 3; the mission
            // list holds entries 0 to 8.
            lastChar = levelString.Substring(levelString.Length - 1);
            levelArrayIndex = int.Parse(lastChar);
            
            selectionMissionText = MissionTextArray[levelArrayIndex];
        }


    }


    void loadMissionTextArray()
    {
        // A MissionText component must be on the same GameObject; the list received is
        // MissionText's own instance.
        MissionTextArray = GetComponent<MissionText>().getMissionText();

    }
    string lastChar;

    private int levelArrayIndex;
    private bool haveLastLevelUnlocked = false;
    private string lastLevelUnlocked = "Level000";
    List<string> MissionTextArray = new List<string>();
    void getLastLevelUnlocked()
    {


        
        // Scans Level008 down to Level001 and keeps the highest level whose Locked key reads 0;
        // the flag makes later, lower matches skip. GetInt gives 0 for a key never set. If nothing
        // matches, Level000 stays.
        for (int i=8; i>0;i--)
        {
            if (PlayerPrefs.GetInt("Level00" + i + "Locked") == 0 && haveLastLevelUnlocked == false) 
            {
                lastLevelUnlocked = "Level00" + i;
                haveLastLevelUnlocked = true;
            }
        }



        // A GameObject with the chosen level's name must exist in the scene; the camera glides to
        // it from Level000.
        newCameraPosition = GameObject.Find(lastLevelUnlocked).transform.position;
        newCameraPosition.z = gameCamera.transform.position.z;
        lerpCamera = true;

    }




}

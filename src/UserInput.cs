/*
 * Drives the player aircraft in a side-on flight game. Each frame Update reads touch or mouse
 * input into the joystick fields, applies the level boundaries, places the shadow, runs the weapon
 * cooldowns and picks the nearer landing deck, then hands control to the crash, sink, death-roll
 * or normal flight code. PlayerControls has two halves: a landed half that holds the plane on the
 * deck and an airborne half that steers, lands, catches catapults and applies fuel, damage and
 * free fall. These paths share many flags, chiefly playerLanded, crashPlane, sinkPlane,
 * forced_turn, loopPlane and allowCollisionTrigger. OnTriggerEnter only records a crash for Update
 * to act on, and OnGUI draws the HUD from rectangles that Start computes. resetPlayer restores the
 * flight state and is also the last step of Start.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Inherits shared game state from GlobalData; members such as playerHealth, playerFuel, gameOver,
/// Platform and the button textures used here are not declared in this class.
/// </summary>
public class UserInput : GlobalData
{
	/// <summary>
	/// Assigned in Start only when hasPropellor is true, and PlayerControls spins it only under the
	/// same flag.
	/// </summary>
	private Transform propellor;
	/* Distance you can scroll from the edge before it starts to scroll */
	public static int ScrollWidth { 
		get { 
			return 15; 
		} 
	}
	
	/* Speed of the camera when being scrolled */
	public static float ScrollSpeed { 
		get { 
			return 50f; 
		} 
	}
	
	/* Amount that the camera is rotated every step when Q/E are pressed */
	public static float RotateAmount { 
		get { 
			return 20f; 
		} 
	}
	
	/* The height at which the camera is fully zoomed in */
	public static float MinCameraHeight { 
		get { 
			return 10f; 
		} 
	}
	
	/* The heights at which the camera is fully zoomed out */
	public static float MaxCameraHeight { 
		get { 
			return 70f; 
		} 
	}
	
	/// <summary>
	/// Vector3 is a struct, so each read returns a copy and callers cannot alter the shared
	/// sentinel.
	/// </summary>
	public static Vector3 InvalidPosition {
		get {
			return invalidPosition;
		}
	}
	
	static Vector3 invalidPosition = new Vector3(-99999, -99999, -99999);
	public bool hasPropellor = false;
	public Texture2D FireA;
	public Texture2D FireB;
	public Texture2D joystickCircle;
	public Texture2D altitudeImage;
	public Texture2D altitudeImageFrame;
	public Texture2D altitudeIndImage;
	private Camera camera;
	/// <summary>
	/// Compared against the exact strings corsair, sopwith and tomcat to pick deck angles, gear
	/// motion and the model group that setLayer visits; any other value falls through to the
	/// generic branches.
	/// </summary>
	public string planeType = "corsair";	
	public Transform playerShadow;
	/// <summary>
	/// Rounds left for the selected weapon type: changeWeapon sets it to 12, 8 or 1, firePayload
	/// counts it down and OnGUI prints it.
	/// </summary>
	public int weaponCounter = 12;
	private int currentWeaponMax = 12;
	/// <summary>
	/// Selected payload type 1, 2 or 3, matched against the type field of the child weapons
	/// components.
	/// </summary>
	private int weaponType = 1;
	public float RotateSpeed = 200.0f;
	private Vector3 gameCameraPosition;
	private Vector3 worldClick;
	private float propellorSpeed = 1.0f;
	/// <summary>
	/// x is forward speed along the nose and y is the vertical component; both are multiplied by
	/// Time.deltaTime when the position moves. With this transform at Euler (0, 0, 90),
	/// transform.up points along world -x and transform.right along world +y, so a negative speed.y
	/// moves the plane down.
	/// </summary>
	public Vector3 speed = Vector3.zero;
	private Vector3 tempvec;
	/// <summary>
	/// Above this world height, each airborne frame removes 0.2 from speed.x.
	/// </summary>
	public float maxHeight = 25;
	/// <summary>
	/// Update sets the camera z to minus this value on every frame.
	/// </summary>
	private float cameraDistance = 5f;
	private Vector3 targetAngle = Vector3.zero;
	private Vector3 currentAngle = Vector3.zero;
	/// <summary>
	/// Selects which half of PlayerControls runs; true means the plane is held on the current deck.
	/// </summary>
	public bool playerLanded = true;
	/// <summary>
	/// While this is true, OnGUI draws only the Continue and Quit buttons, touches are routed to
	/// them and Time.timeScale is 0.
	/// </summary>
	private bool showpausemenu = false;
	private GUIStyle styleButtonG;
	/// <summary>
	/// These sizes use integer division on Screen.width and Screen.height when the component is
	/// created, so 1280 / 3 gives 426, not 426.67. The joystick is a square whose side is one third
	/// of the screen width, and the dead zone is one thirtieth of the width.
	/// </summary>
	private float joyImageSizeX = Screen.width / 3;
	private float joyImageSizeY = Screen.width / 3;
	private float joydeadzone = Screen.width / 30;
	private float altImageSizeX = Screen.width / 16;
	private float altImageSizeY = Screen.height / 2;
	private float altIndImagePosY = -2.0f;
	private float altIndImageSizeX = Screen.width / 16;
	private float altIndImageSizeY = Screen.height / 16;
	private float buttonImageSizeX = Screen.width / 8;
	private float buttonImageSizeY = Screen.height / 8;
	private float buttonFireSizeY = Screen.height / 4;
	private float buttonSizeXu = Screen.width / 5;
	private float buttonSizeYu = Screen.height / 10;
	/// <summary>
	/// Pause menu layout in GUI coordinates, where y grows downwards. On an 800-pixel-high screen
	/// buttonBY is 400 - 88 = 312 and buttonCY is 400; the touch tests convert these with
	/// Screen.height minus the value, because touch y grows upwards.
	/// </summary>
	private float buttonAX = (Screen.width / 2) - (Screen.width / 10);
	private float buttonAY = (Screen.height / 2) - ((Screen.height / 10) + 8) * 2.5f;
	private float buttonBY = (Screen.height / 2) - ((Screen.height / 10) + 8) * 1;
	private float buttonCY = (Screen.height / 2) - (Screen.height / 10) * 0;
	/// <summary>
	/// These rectangles are static, so all instances share them, and they stay zero-sized until
	/// Start assigns them.
	/// </summary>
	private static Rect altitudeCircleRect = new Rect (0, 0, 0, 0);
	private static Rect altituderIndicatorRect = new Rect (0, 0, 0, 0);
	private static Rect buttonPausePlayRect = new Rect (0, 0, 0, 0);
	private static Rect buttonPauseQuitRect = new Rect (0, 0, 0, 0);
	private static Rect buttonJoysyickRect = new Rect (0, 0, 0, 0);
	private static Rect buttonFireARect = new Rect (0, 0, 0, 0);
	private static Rect buttonFireATextRect = new Rect (0, 0, 0, 0);
	private static Rect buttonFireBRect = new Rect (0, 0, 0, 0);
	private static Rect buttonFireBTextRect = new Rect (0, 0, 0, 0);
	private static Rect buttonFireBRectPayload = new Rect (0, 0, 0, 0);
	/// <summary>
	/// Texture coordinate rectangles into an atlas cut into eighths vertically and halves
	/// horizontally; buttonButtonLongRectUV spans the whole texture and is the only one OnGUI uses.
	/// </summary>
	private static Rect buttonARectUV = new Rect (0, 0.375f, 0.5f, 0.125f);
	private static Rect buttonPausePlayRectUV = new Rect (0, 0, 0.5f, 0.125f);
	private static Rect buttonPauseQuitRectUV = new Rect (0, 0.75f, 0.5f, 0.125f);
	private static Rect buttonShootGunRectUV = new Rect (0.5f, 0.875f, 0.5f, 0.125f);
	private static Rect buttonPayloadRectUV = new Rect (0.5f, 0.75f, 0.5f, 0.125f);
	private static Rect buttonSelectBombUV = new Rect (0.5f, 0.375f, 0.5f, 0.125f);
	private static Rect buttonSelectMissileUV = new Rect (0.5f, 0.25f, 0.5f, 0.125f);
	private static Rect buttonSelectTorpedoUV = new Rect (0.5f, 0.125f, 0.5f, 0.125f);
	private static Rect buttonButtonLongRectUV = new Rect (0, 0, 1.0f, 1.0f);
	private float joystickOffset;
	private float tempfloaty;
	/// <summary>
	/// Id of the last damage source applied; generateDamage ignores a repeat of the same id, so two
	/// hits in a row with id 1 cost health only once.
	/// </summary>
	private float oldUniqueId = 0;
	/// <summary>
	/// Time of the last random free-fall kick while health is below 20.
	/// </summary>
	private float damageTimer;
	
	/// <summary>
	/// Runs in Unity's GUI pass, which can fire several times per frame. Besides drawing the HUD it
	/// switches the mission text and the map on and off; while the pause menu is up it draws
	/// nothing else.
	/// </summary>
	void OnGUI ()
	{
		GUI.skin = textSkin;
		if (showpausemenu) {
			GUI.DrawTextureWithTexCoords (buttonPausePlayRect, mapButtonLongTexture, buttonButtonLongRectUV, true);
			GUI.Box (buttonPausePlayRect, "Continue", styleButtonG);	
			GUI.DrawTextureWithTexCoords (buttonPauseQuitRect, mapButtonLongTexture, buttonButtonLongRectUV, true);
			GUI.Box (buttonPauseQuitRect, "Quit", styleButtonG);	
		}
		else if (!gameOver && !levelComplete) {
			//joystick
			GUI.DrawTexture (buttonJoysyickRect, joystickCircle);
			//speedometer
			GUI.DrawTexture (altitudeCircleRect, altitudeImage);
			GUI.DrawTexture (altitudeCircleRect, altitudeImageFrame);
			// Places the altitude marker: it starts three quarters of the way down the gauge and
			// rises by a fifth of its own height per world unit. On an 800-pixel-high screen the
			// gauge is 400 and the marker 50, so at y = 10 the marker top is at 300 - 10 × 10 =
			// 200.
			altIndImagePosY = (altImageSizeY - (altImageSizeY / 4)) - (playerObject.transform.position.y * (altIndImageSizeY / 5));
			altituderIndicatorRect.y = altIndImagePosY;
			GUI.DrawTexture (altituderIndicatorRect, altitudeIndImage);
			//fire buttons bottom right
			GUI.DrawTextureWithTexCoords (buttonFireARect, mapButtonSmallTextureB, buttonButtonLongRectUV, true);
			GUI.DrawTextureWithTexCoords (buttonFireBRect, mapButtonSmallTextureA, buttonButtonLongRectUV, true);
			GUI.Label (buttonFireBRectPayload, "" + (weaponCounter));
			// A landed plane standing still shows the mission text unless the game is complete.
			// Any motion or flight forces the map on and hides the mission text, unless
			// showMapOverride holds the map back.
			if (speed.x == 0 && playerLanded){
				if (gameComplete == false) {
					// MissionControl may be missing from LevelGameData, so it is looked up and
					// null-checked before each use.
					if (GameObject.Find ("LevelGameData").GetComponent<MissionControl> () != null) {
						GameObject.Find ("LevelGameData").GetComponent<MissionControl> ().showMissionText = true; //show mission
					}	
				}
			}
			else {
				if (!showMapOverride) {
					GameObject.Find ("mapDetails/MapCamera").GetComponent<mapRenderUI> ().mapShowing = true; //show map
					if (GameObject.Find ("LevelGameData").GetComponent<MissionControl> () != null) {
						GameObject.Find ("LevelGameData").GetComponent<MissionControl> ().showMissionText = false;//supress missions
					}	
				}				
			}
		}
	}
	
	/// <summary>
	/// allowCollisionTrigger gates every crash path; this timer pair switches it back on two
	/// seconds after the takeoff has straightened out.
	/// </summary>
	private bool allowCollisionTriggerTimerSet = false;
	private float allowCollisionTriggerTimer;
	bool allowCollisionTrigger = false;	
	/// <summary>
	/// Only records the crash: the plane must be airborne, not already crashed and past its
	/// collision grace period. Tags other than the five listed are ignored.
	/// </summary>
	void OnTriggerEnter (Collider other)
	{
		if (crashPlane == false && playerLanded == false && allowCollisionTrigger == true) {
			if (other.tag == "Ship" || other.tag == "Carrier" || other.tag == "Island" || other.tag == "Land" || other.tag == "Mountain") {
				crashPlane = true;
				crashObject = other.gameObject;
				crashTag = other.tag;
				// When the object has both collider types, the BoxCollider bounds win because they
				// are read second; crashedOnLand uses these bounds in its Water case.
				if (crashObject.transform.GetComponent<MeshCollider> () != null) {
					crashObjectBoundingBox = crashObject.transform.GetComponent<MeshCollider> ().bounds;
				}
				if (crashObject.transform.GetComponent<BoxCollider> () != null) {
					crashObjectBoundingBox = crashObject.transform.GetComponent<BoxCollider> ().bounds;
				}
			}
		}
	}
	
	//Start the game after the settings have been completed
	private void initializeGame ()
	{
		// Raises the main camera to half of MaxCameraHeight, 70 / 2 = 35, although Update rewrites
		// the camera position on every frame.
		gameCameraPosition = GameObject.Find ("Main Camera").transform.position;
		gameCameraPosition.y = MaxCameraHeight / 2;
		GameObject.Find ("Main Camera").transform.position = gameCameraPosition;
	}

	/// <summary>
	/// Returns the plane to its start pose and clears all crash, loop, turn and speed state. The
	/// shadow is found as the child named shadow and then detached, so it must still be a child
	/// when this runs; Update reattaches it just before removeLife.
	/// </summary>
	public void resetPlayer ()
	{
		tomcatDeckOffset = 0f;
		// Collisions stay off until takeoff finishes and its two-second timer runs out, so resting
		// on the deck after a respawn cannot cause a crash.
		allowCollisionTrigger = false;
		allowCollisionTriggerTimerSet = false;
		remove = false;
		loadweaponArrays ();
		sinkPlane = false;
		crashPlane = false;
		playerLanded = true;
		forced_turn = 0;
		loopPlane = false;
		speed.x = 0;
		speed.y = 0;	
		speed.z = 0;
		// 1 means flying toward world -x with yaw 0, -1 means toward +x with yaw 180, and 2 marks
		// a ground turn or a loop in progress.
		player_direction = 1;
		crashObject = null;
		crashTag = "";
		deathrollamount = 0;
		playerHealth = playerMaxHealth;
		playerHealth = playerMaxHealth;
		playerShadow = this.transform.FindChild("shadow");
		playerShadow.parent = null;
		setLayer("ObjectLayer");
		playerShadow.gameObject.layer = LayerMask.NameToLayer("ShadowLayer");
		playerShadow.GetComponent<Renderer> ().enabled = true;
		playerShadow.eulerAngles = new Vector3(270, 270, 0);
		// Captured after the shadow is detached; dropShadow scales the shadow relative to this
		// value.
		defaultShadowScale = playerShadow.transform.localScale;
		//move to predesignated objective start position
		this.transform.position = startPosition;
		// Runs after the move to startPosition, so the nearer deck is measured from the spawn
		// point.
		distanceToLandingZone ();//works out which carrier/ landing strip to land on.
		//set wheels, body and landing gear to correct position during reset
		this.transform.eulerAngles = new Vector3 (0, 0, 90);
		this.transform.FindChild ("body").eulerAngles = new Vector3 (0, 0, 90);
		this.transform.FindChild ("body/plane").eulerAngles = new Vector3 (278.5f, 90, 180);
		this.transform.FindChild ("body/plane/wheelf").eulerAngles = new Vector3 (278.5f, 90, 180);
		this.transform.FindChild ("body/plane/wheelr").eulerAngles = new Vector3 (308.5f, 90, 180);
		this.transform.FindChild ("body/ParticlesPlayerBlackSmoke").gameObject.GetComponent<ParticleSystem> ().emissionRate = 0;
		this.transform.FindChild ("body/ParticlesPlayerWhiteSmoke").gameObject.GetComponent<ParticleSystem> ().emissionRate = 0;
		this.transform.FindChild ("body/ParticlesPlayerFire").gameObject.GetComponent<ParticleSystem> ().emissionRate = 0;
		// landedAngled is the body z angle the nose is lifted toward while rolling fast, and
		// landedRestAngle is the angle it settles back to when slow. The tomcat uses 80 and 90 and
		// rotates the other way; the corsair uses 100 and 92, the sopwith 100 and 75.
		if (planeType == "corsair") {
			landedAngled = 100;
			landedRestAngle = 92;
		} else if (planeType == "sopwith") {
			landedAngled = 100;
			landedRestAngle = 75;
		} else if (planeType == "tomcat") {
			landedAngled = 80;
			landedRestAngle = 90;
		}
		// Sits slightly below the spawn height; flying below this line switches collisions on once
		// two seconds have passed since allowCollisionTriggerTimer.
		groundLevel = this.transform.position.y - 0.1f;
	}
	
	int layerMaskInt;
	Vector3 startPosition;
	float groundLevel;
	float boundaryLeft;
	float boundaryRight;
	audioTest audioSourceEngine;
	void Start ()
	{
		// Bitmask with only the ShadowReceiver layer set, used by the shadow raycast and the
		// mountain raycast.
		layerMaskInt = (1 << LayerMask.NameToLayer ("ShadowReceiver"));
		audioSourceEngine = GameObject.Find ("AudioListener").GetComponent<audioTest> ();

		styleButtonG = new GUIStyle ();
		styleButtonG.alignment = TextAnchor.MiddleCenter;
		// Font size is 2% of screen height in integer arithmetic, for example 16 pixels on an
		// 800-pixel-high screen.
		styleButtonG.fontSize = Screen.height * (2) / 100;
		styleButtonG.normal.textColor = new Color (0.0f, 0.0f, 0.0f, 1.0f);
		
		// Layout: the joystick sits bottom-left, the gun button in the second column from the
		// right at the bottom, the payload button in the right-most column one button higher, and
		// the altitude gauge top-right covering half the screen height.
		buttonPausePlayRect = new Rect (buttonAX, buttonBY, buttonSizeXu, buttonSizeYu);
		buttonPauseQuitRect = new Rect (buttonAX, buttonCY, buttonSizeXu, buttonSizeYu);
		buttonJoysyickRect = new Rect (0, Screen.height - joyImageSizeY, joyImageSizeX, joyImageSizeY);
		buttonFireARect = new Rect (Screen.width - buttonImageSizeX * 2, Screen.height - buttonFireSizeY * 1, buttonImageSizeX, buttonFireSizeY);
		buttonFireATextRect = new Rect (Screen.width - buttonImageSizeX * 2, Screen.height - buttonFireSizeY * 0.75f, buttonImageSizeX, buttonFireSizeY / 2);
		buttonFireBRect = new Rect (Screen.width - buttonImageSizeX, Screen.height - buttonFireSizeY * 2, buttonImageSizeX, buttonFireSizeY);
		buttonFireBTextRect = new Rect (Screen.width - buttonImageSizeX, Screen.height - buttonFireSizeY * 1.75f, buttonImageSizeX, buttonFireSizeY / 2);
		buttonFireBRectPayload = new Rect (Screen.width - buttonImageSizeX / 0.62f, Screen.height - buttonFireSizeY * 0.65f, buttonImageSizeX, buttonImageSizeY);
		altitudeCircleRect = new Rect (Screen.width - altImageSizeX, 0, altImageSizeX, altImageSizeY);
		altituderIndicatorRect = new Rect (Screen.width - altIndImageSizeX, altIndImagePosY, altIndImageSizeX, altIndImageSizeY);
		
		// zeroStartPosLeft and zeroStartPosRight bound the level in x; CheckLevelBoundaries turns
		// the plane around once it passes them.
		boundaryLeft = GameObject.Find ("zeroStartPosLeft").transform.position.x;	
		boundaryRight = GameObject.Find ("zeroStartPosRight").transform.position.x;			
		 
		targetAngle = this.transform.eulerAngles;
		// resetPlayer respawns the plane wherever it stood when Start ran.
		startPosition = this.transform.position;
		//open get all carrier and landingzone positions and start positions
		carrierfront = GameObject.Find ("Carrier/front").transform.position;
		carrierrear = GameObject.Find ("Carrier/end").transform.position;
		carrierdeck = carrierfront.y;
		islandFfront = GameObject.Find ("landingStrip/front").transform.position;
		islandFrear = GameObject.Find ("landingStrip/end").transform.position;
		islandFdeck = islandFfront.y;
		// Defaults to the carrier until distanceToLandingZone picks the nearer deck.
		landingfront = carrierfront;
		landingrear = carrierrear;
		landingdeckFloat = carrierdeck;

		//open get all carrier and landingzone positions and start positions
		carrierslingA = GameObject.Find ("Carrier/carrierslingA").transform.position;
		carrierslingB = GameObject.Find ("Carrier/carrierslingB").transform.position;
		carrierslingC = GameObject.Find ("Carrier/carrierslingC").transform.position;
		// Starts with bombs, which sets 12 rounds.
		changeWeapon (1);
		showMapOverride = false;	
		loadweaponArrays ();
		//setup simple hud
		playerLives = 3;
		playerIsAlive = true;
		gameOver = false;	
		bombingTargetsDestroyed = false;
		levelComplete = false;
		// Clears any pause left at timeScale 0.
		Time.timeScale = defaultTimeScale;
		if (hasPropellor) {
			propellor = this.transform.FindChild ("body/plane/propellor");
		}
		// Runs last because it needs the deck positions gathered above and the plane type set
		// earlier.
		resetPlayer ();
	}
	
	float carrierDistance;
	float islandFDistance;
	/// <summary>
	/// Picks the deck whose root object is nearer by squared distance, which orders the same as
	/// true distance without a square root; a tie goes to the landing strip. Update calls this
	/// every frame, so the active deck can switch mid-flight.
	/// </summary>
	void distanceToLandingZone ()
	{
		carrierDistance = (this.transform.position - GameObject.Find ("Carrier").transform.position).sqrMagnitude;
		islandFDistance = (this.transform.position - GameObject.Find ("landingStrip").transform.position).sqrMagnitude;
		if (carrierDistance < islandFDistance) {		
			landingfront = carrierfront;
			landingrear = carrierrear;
			landingDeckString = "Carrier/front";
		} else {
			landingfront = islandFfront;	
			landingrear = islandFrear;	
			landingDeckString = "landingStrip/front";
		}
		// Deck height comes from the front marker of the chosen deck.
		landingdeckFloat = landingfront.y;
	}
   
	float landedAngled = 100;
	float landedRestAngle = 92;
	/// <summary>
	/// Half-height of the band around deck height in which an airborne plane counts as touching the
	/// deck; a landed plane sits this far above the deck.
	/// </summary>
	float landingdeckBias = 0.125f;
	string landingDeckString = "Carrier/front";
	/// <summary>
	/// Extra x margin at both ends of the deck: inside it the gear lowers and the touchdown checks
	/// run, outside it the gear retracts.
	/// </summary>
	private float landingrangex = 10.0f;
	private float defaultGravity = 0.001f;
	/// <summary>
	/// Ground speed is capped at 3 and air speed at 5, the air speed floor is 1.75, and takeoff
	/// from the deck needs more than 2.75.
	/// </summary>
	private float max_ground_forward_speed = 3.0f;
	private float max_air_forward_speed = 5.0f;
	private float min_air_forward_speed = 1.75f;
	private float default_air_forward_speed = 2.0f;
	private float takeoffspeed = 2.75f;
	private float gravity;
	private bool collide = false;
	/// <summary>
	/// Gear state: 0 idle, 1 retract requested, 2 retracted, 3 lowering inside the landing zone.
	/// Touchdown checks run only in states 0 and 1.
	/// </summary>
	int landinggearstate = 0;
	Vector3 carrierfront;
	Vector3 carrierrear;
	float carrierdeck;

	Vector3 islandFfront;
	Vector3 islandFrear;
	float islandFdeck;

	Vector3 landingfront;
	Vector3 landingrear;
	private float landingdeckFloat = 0f;
	public int player_direction = 1;
	/// <summary>
	/// Extra deck height while the nose lifts: the tomcat climbs to 0.05 and the sopwith to 0.025
	/// as the body rotates, and the takeoff straightening bleeds it off again.
	/// </summary>
	private float tomcatDeckOffset = 0f;
    int playerordenance = 0; //0 =bombs, 1 = missiles, 2 = torpedos
    List<GameObject> weaponsBombs = new List<GameObject>();
    List<GameObject> weaponsMissiles = new List<GameObject>();
    List<GameObject> weaponsTorpedos = new List<GameObject>();
    bool playerinsling = false;
	/// <summary>
	/// Set to 11, 12 or 13 for the front, middle or far catapult, and to 2 when the landed plane
	/// leaves the sling.
	/// </summary>
	int playslinganimation = 0;
	private int bombcount = 0;
	int missilecount = 0;
    bool torpedo_hit_water = false;
    float torpedo_timer = 0.0f;
	int torpedocount = 0;	
	/// <summary>
	/// 0 means no turn; 1 turns back to yaw 0 and direction 1, and 2 turns to yaw 178 or more and
	/// direction -1. Joystick flight input and both weapons are locked while it is nonzero.
	/// </summary>
	public int forced_turn;
	int bankbody;
	float object_distance;
	/// <summary>
	/// True from leaving the deck until the body has rotated back to its flight angle; only then
	/// does the collision grace timer start.
	/// </summary>
	bool takeoffprocedure;
	/// <summary>
	/// Set on touchdown so that the next landed frame snaps the nose and clears the collision
	/// flags.
	/// </summary>
	bool playerReset;
	/// <summary>
	/// Extra vertical drift applied along transform.right. It grows downward to -1 while the plane
	/// is too slow, and the low-health kick can make it positive.
	/// </summary>
	float freefallspeed;
	private float freefallspeedmax = 1f;
	Vector3 carrierslingA;
	Vector3 carrierslingB;
	Vector3 carrierslingC;
	Vector3 playertransformedcenter;
	/// <summary>
	/// True while the plane is upside down after passing z 180; it blocks joystick input and forced
	/// turns until realign finishes.
	/// </summary>
	bool loopPlane;
	Vector3 cameraPosition; 
    /// <summary>
    /// Read by crashedInWater, which takes a tenth of its x and a hundredth of its y as the sinking
    /// speeds.
    /// </summary>
    public Vector3 waterHitSpeed;
	/// <summary>
	/// Scratch copy of the root Euler angles, refreshed at many points; finishForced_turn reads the
	/// copy that deathRoll stored just before it.
	/// </summary>
	Vector3 zeroRotationReset = Vector3.zero;
	Vector3 BodyPlaneRotation;
	bool realign = false;
	bool realignHorizontally = false;
	/// <summary>
	/// Set once a crash or sink begins; from five seconds later, Update calls removeLife on each
	/// frame while this stays true.
	/// </summary>
	bool remove = false;
	float deactivateTimer;
	float deathrollamount = 0.0f;
	public bool showMapOverride; //for InstructionMission and ForcedTurn
	float shootTimer = 0f;
	int MachineGunBulletCount = 0;
	/// <summary>
	/// Machine gun timing: one shot per 0.15 seconds, bursts limited by MachineGunBulletCount, and
	/// the count resets 0.8 seconds after the last shot.
	/// </summary>
	float shootTimerMachineGunDelay = 0.15f;
	float shootMachineGunTimer = 0f;
	float shootMachineGunTimerReset = 0.8f;
	public bool allowShoot = true;
	float PayloadTimer = 0f;
	float PayloadGunDelay = 0.15f;
	public bool allowPayloadRelease = true;
	Vector3 mousePos;
	/// <summary>
	/// Re-arms the payload and the gun once their delays have passed. After a release each timer is
	/// overwritten with the delay itself, so with Time.time well past 0.15 the test stays true
	/// until the next shot stores Time.time again. Trace: shots 0.15 seconds apart raise the count
	/// to 4, then allowShoot stays false until 0.8 seconds after the last shot, when the count
	/// returns to 0 and the next frame allows shooting, giving bursts of four.
	/// </summary>
	void processShootTimer ()
	{
		if (Time.time - PayloadTimer > PayloadGunDelay) {
			PayloadTimer = PayloadGunDelay;
			allowPayloadRelease = true;
		}
		if (Time.time - shootTimer > shootTimerMachineGunDelay) {
			shootTimer = shootTimerMachineGunDelay;
			if (MachineGunBulletCount <= 3) {
				allowShoot = true;
			}
			if (Time.time - shootMachineGunTimer > shootMachineGunTimerReset) {
				MachineGunBulletCount = 0;
			}
		}
	}
    // Update is called once per frame
	void Update ()
	{
		// Platform is compared as an exact string; on Windows mouse input is added on top of
		// touch.
		if (Platform == "Windows") {
			pcMultiTouch ();
		} else {
			DeviceMultiTouch ();
		}
		CheckLevelBoundaries ();
		dropShadow ();
		processShootTimer ();
		distanceToLandingZone ();
		// Five seconds after a crash or sink began, the shadow is reattached to the plane, which
		// resetPlayer needs for its FindChild lookup, and then a life is removed.
		if (remove == true && Time.time - deactivateTimer > 5.0f) {
			playerShadow.parent = this.transform;
			removeLife (planeType);
		}
		// Each handler also requires allowCollisionTrigger and a living player, so a sink or crash
		// flag set during the grace period has to wait.
		if (sinkPlane == true && crashPlane == false && allowCollisionTrigger == true && playerIsAlive == true) {
			crashedInWater ();
		}
		
		if (crashPlane == true && sinkPlane == false && allowCollisionTrigger == true && playerIsAlive == true) {
			// A crashed plane is not allowed to keep climbing.
			if (speed.y > 0) {
				speed.y = 0;
			}
			crashedOnLand ();
		} 
		// With health gone and the player still alive, the plane spirals in deathRoll and any
		// forced turn is completed, until the crash or sink handling takes over.
		if (sinkPlane == false && crashPlane == false) {
		    if (playerHealth > 0){
		        PlayerControls();
		    }
		    else if (playerIsAlive){
			    deathRoll();
		        finishForced_turn();
		    }
		}
		if (collide == true) {
			gravity = 0;
		} else {
			gravity = defaultGravity;
		}
		//make sure plane doesnt hit anything
		this.GetComponent<BoxCollider>().isTrigger = true; 
		this.GetComponent<Rigidbody>().useGravity = false;
		this.GetComponent<Rigidbody>().isKinematic = true;
		// While sinking, cameraPosition stops following the plane, so the camera holds the last
		// position from before the sink.
		if (sinkPlane == false) {
			cameraPosition = playerObject.transform.position;
			cameraPosition.z -= cameraDistance;
		}
		// While the plane is lower than y -2.5, the camera height stays at -2.5.
		if (this.transform.position.y < -2.5f) {
		    cameraPosition.y = -2.5f;
		}
		// The camera z always ends at -5 in world space, whatever the plane's z.
		cameraPosition.z = -cameraDistance; 
		GameObject.Find ("Main Camera").transform.position = cameraPosition;
	}
		
	/// <summary>
	/// Runs only when the plane is neither crashed nor sinking and health is above 0. The landed
	/// half holds the plane on the deck, steers along it and decides when it takes off. The
	/// airborne half handles the takeoff straightening, the gear, touchdown and catapults, then
	/// steering, loops, forced turns, speed limits, fuel and movement. Touchdown sets playerLanded
	/// inside the airborne half, so the landed half first runs on the next frame.
	/// </summary>
	void PlayerControls ()
	{
		if (hasPropellor) {
			// The propeller rate is capped at 3, which is 3000 degrees per second for any speed.x
			// above -97.
			propellorSpeed = 100 + speed.x;
			if (propellorSpeed > 3) {
				propellorSpeed = 3;	
			}
			propellor.transform.Rotate (0, propellorSpeed * 1000 * Time.deltaTime, 0);
		}
		//playerlanded variable is only for when player is landed or not
		if (playerLanded) {
			// Fuel warnings are hidden whenever the plane is landed.
			showfuelwarning = false;
			showOutOfFuelwarning = false;
			wheelRotation = this.transform.FindChild ("body").rotation.eulerAngles;
			// The plane leaves the deck in two ways: faster than 2.75 with the body angle below
			// 95, or rolling past either end of the deck. Both start takeoffprocedure, switch
			// collisions off and request gear retraction if the gear was idle.
			if (speed.x > takeoffspeed && wheelRotation.z < 95) {
				takeoffprocedure = true;		
				playerLanded = false;
				allowCollisionTrigger = false;
				allowCollisionTriggerTimerSet = false;
				if (landinggearstate == 0) {
					landinggearstate = 1;
				}
			} else if (this.transform.position.x < landingfront.x || this.transform.position.x > landingrear.x) { 
				takeoffprocedure = true;		
				playerLanded = false;
				allowCollisionTrigger = false;
				allowCollisionTriggerTimerSet = false;
				if (landinggearstate == 0) {
					landinggearstate = 1;
				}
			} else {
				if (this.transform.FindChild ("body/ParticlesPlayerBlackSmoke").gameObject.GetComponent<ParticleSystem> ().emissionRate > 0) {
					this.transform.FindChild ("body/ParticlesPlayerBlackSmoke").gameObject.GetComponent<ParticleSystem> ().startSpeed = 0.5f; //grow smoke on landing to simulate engine spin
				}
				if (this.transform.FindChild ("body/ParticlesPlayerWhiteSmoke").gameObject.GetComponent<ParticleSystem> ().emissionRate > 0) {
					this.transform.FindChild ("body/ParticlesPlayerWhiteSmoke").gameObject.GetComponent<ParticleSystem> ().startSpeed = 0.5f; //grow smoke on landing to simulate engine spin
				}	
				// Leaving the sling: forward speed drops to five sixths, for example from 3 to
				// 2.5, and vertical speed is cleared.
				if (playerinsling) {
					speed.x = speed.x / 1.2f;
					speed.y = 0;
					playerinsling = false;
					playslinganimation = 2;
				}
				//reset nose of aircraft rotation
				zeroRotationReset = this.transform.rotation.eulerAngles;
				// One frame after touchdown the root is turned to yaw 0 or 180, whichever side of
				// 90 the current yaw lies on, with z kept at 90; a yaw of exactly 90 leaves the
				// rotation unchanged.
				if (playerReset) {
					allowCollisionTriggerTimerSet = false;
					allowCollisionTrigger = false;
					if (zeroRotationReset.y < 90) {
						currentAngle = new Vector3 (Mathf.LerpAngle (currentAngle.x, targetAngle.x, Time.deltaTime), 0, 90);
						this.transform.eulerAngles = currentAngle;
					} else if (zeroRotationReset.y > 90) { 
						currentAngle = new Vector3 (Mathf.LerpAngle (currentAngle.x, targetAngle.x, Time.deltaTime), 180, 90);
						this.transform.eulerAngles = currentAngle;
					}	
					playerReset = false;
				}
				if (GameObject.Find ("LevelGameData").GetComponent<MissionControl> () != null) {
					
					// Once the mission has reached event 1 or later, a landed plane coasts: speed
					// decays 1% per frame, snaps to 0 below 0.1, and the joystick is ignored while
					// the plane still moves.
					if (GameObject.Find ("LevelGameData").GetComponent<MissionControl> ().currentEvent >= 1) {
						if (speed.x < 0.1f) {
							speed.x = 0;
						}
						if (speed.x > 0) {
							speed.x *= 0.99f;
							joystickTouched = false;
						}
					}
				}
				//joystick control
				if (joystickTouched == true) {
					// Ground steering: the stick's x offset from its centre, divided by 10000,
					// changes the speed, and with direction 1 a push to the left adds speed. On a
					// 1200-pixel-wide screen the stick is 400 and the dead zone 40, so a touch at
					// x = 100 gives offset -100 and adds 0.01 per frame.
					if (joystickTouchX < joyImageSizeX && joystickTouchY < joyImageSizeY) {
						if (joystickTouchX < (joyImageSizeY / 2) - joydeadzone) {
							//left steer ->
							if (player_direction == 1) {
								joystickOffset = joystickTouchX - (joyImageSizeX / 2);
								speed.x -= joystickOffset / 10000;
							}
							if (player_direction == -1) { //apply opposite direction to speed
								joystickOffset = joystickTouchX - (joyImageSizeX / 2);
								speed.x += joystickOffset / 10000;
							}			
							// Pushing against the travel direction when nearly stopped turns the
							// plane on the spot: it rotates 50 degrees per second about its own x,
							// which is world up at z 90, with the shadow, until the yaw lands
							// between 0 and 1, and then takes direction 1.
							if (player_direction < 0 || player_direction == 2) { //backing apply opposite direction to speed
								if (speed.x < 0.1) {
									if (zeroRotationReset.y > 0 && zeroRotationReset.y < 1) {
										player_direction = 1;
									} else {
										speed.x = 0;	
										this.transform.Rotate (50 * Time.deltaTime, 0, 0);
										playerShadow.Rotate (0, 0, 50 * Time.deltaTime);
										player_direction = 2;
									}
								}
							}
						}
						if (joystickTouchX > (joyImageSizeY / 2) + joydeadzone) {
							//right <- steer
							if (player_direction == -1) { //apply opposite direction to speed
								joystickOffset = joystickTouchX - (joyImageSizeX / 2);
								speed.x += joystickOffset / 10000;
							}	
							if (player_direction == 1) { //apply opposite direction to speed
								joystickOffset = joystickTouchX - (joyImageSizeX / 2);
								speed.x -= joystickOffset / 10000;
							}			
							//apply opposite direction to speed
							if (player_direction > 0 || player_direction == 2) {
								if (speed.x < 0.1) {
									if (zeroRotationReset.y > 179 && zeroRotationReset.y < 180) {
										player_direction = -1;
									} else {
										speed.x = 0;	
										this.transform.Rotate (-50 * Time.deltaTime, 0, 0);
										playerShadow.Rotate (0, 0, -50 * Time.deltaTime);
										player_direction = 2;
									}
								}
							}
						}
					}
				} else {
					//wind down mod to process joystick untouched / no speed change!
					if (speed.x != 0) {
						speed.x = speed.x * 0.999f;
					}
					//added rear arm and repair on stop
					if (speed.x <= 0.25) {
						rearmRepair ();
					}
				}
				//reset land to air to push of deck
				if (this.transform.position.x < (landingfront.x - landingrangex) || this.transform.position.x > (landingrear.x + landingrangex)) {
					allowCollisionTrigger = true;
					allowCollisionTriggerTimerSet = false;
				}
				//angle of front of plane
				wheelRotation = this.transform.FindChild ("body").rotation.eulerAngles;
				// Above speed 1.5 the nose lifts toward landedAngled at 10 degrees per second;
				// below it the nose settles back toward landedRestAngle. The tomcat turns the
				// opposite way to the others, and the tomcat and sopwith also raise or lower
				// tomcatDeckOffset by a constant step per frame.
				if (speed.x > 1.5f) {
					if (planeType == "tomcat") { //process deckoffset for -ve rotation
						if (wheelRotation.z > landedAngled) {
							if (tomcatDeckOffset < 0.05f) {
								tomcatDeckOffset += 0.001f;
							}
							this.transform.FindChild ("body").Rotate (0, 0, -10.0f * Time.deltaTime);
						}
					}
					else if (planeType == "sopwith") { //process deckoffset for -ve rotation
						if (wheelRotation.z < landedAngled) {
							if (tomcatDeckOffset < 0.025f) {
								tomcatDeckOffset += 0.0005f;
							}
							this.transform.FindChild ("body").Rotate (0, 0, 10.0f * Time.deltaTime);
						}
					}
					else {
						if (wheelRotation.z < landedAngled) {//70 corresponds to landingzone trigger zone in standart arrestor zone code see triggers below there are two items the trigger zone here and there
							this.transform.FindChild ("body").Rotate (0, 0, 10.0f * Time.deltaTime);//this is for the tail wheel lowering
						}
					}
				} else {
					if (planeType == "tomcat") {
						if (wheelRotation.z < landedRestAngle) {
							if (tomcatDeckOffset > 0.0f) {
								tomcatDeckOffset -= 0.001f;
							}
							this.transform.FindChild ("body").Rotate (0, 0, 10.0f * Time.deltaTime);
						}
					}
					else if (planeType == "sopwith") { //process deckoffset for -ve rotation
						if (wheelRotation.z > landedRestAngle) {
							if (tomcatDeckOffset > 0.0f) {
								tomcatDeckOffset -= 0.001f;
							}
							this.transform.FindChild ("body").Rotate (0, 0, -10.0f * Time.deltaTime);
						}
					}
					else {
						if (wheelRotation.z > landedRestAngle) {
							this.transform.FindChild ("body").Rotate (0, 0, -10.0f * Time.deltaTime);
						}
					}
				}
				// joystickTouchY is 0 when the stick is untouched, so this lower-band test also
				// passes with no input and drops the nose at 20 degrees per second while it is
				// above the rest angle.
				if (joystickTouchY < (joyImageSizeY / 4) + joydeadzone && wheelRotation.z > landedRestAngle) {
					this.transform.FindChild ("body").Rotate (0, 0, -20.0f * Time.deltaTime);
				}	
				// Deck travel is horizontal only and capped at 3.
				speed.y = 0;
				if (speed.x > max_ground_forward_speed) {
					speed.x = max_ground_forward_speed;
				}
			}	
			
			//keep plane in the front of landing zone
			landingdeckFloat = GameObject.Find (landingDeckString).transform.position.y;
			playertransformedcenter = this.transform.position; //All the calculations are done on variables before applying them to the planes transform. 
			//only keep centralized to landing deck
			playertransformedcenter.y = landingdeckFloat + landingdeckBias + tomcatDeckOffset;
			playertransformedcenter.z = 0;
			this.transform.position = playertransformedcenter;	//moving overall position also moves wings etc correctly

			//move forward always
			this.transform.position -= this.transform.up * (-speed.x) * Time.deltaTime;	 
		}
		
		if (!playerLanded) {
			// Straightening after leaving the deck: the body rotates back toward its flight angle,
			// and while tomcatDeckOffset is positive it bleeds off 0.002 per frame with the plane
			// re-pinned to deck height. When straight, takeoffprocedure ends and the two-second
			// collision timer starts; the tomcat and sopwith then set the offset back to their
			// maximum. Leaving the zone margin first ends the procedure without starting that
			// timer.
			if (takeoffprocedure == true) { //after playerlanded = false resets wheel and hook to deck straightened position
			if (this.transform.position.x < (landingfront.x - landingrangex) || this.transform.position.x > (landingrear.x + landingrangex)) {
					takeoffprocedure = false;
				}		
				if (planeType == "tomcat") {
					wheelRotation = this.transform.FindChild ("body").rotation.eulerAngles;
					if (wheelRotation.z < landedRestAngle) {
						this.transform.FindChild ("body").Rotate (0, 0, 25.0f * Time.deltaTime, Space.World);
						if (this.transform.eulerAngles.z < landedRestAngle) {
							this.transform.Rotate (0, 0, 50 * Time.deltaTime, Space.World);
						}
						if (tomcatDeckOffset > 0.0f) {
							//move down x from front of deck to reatch rest position
							tomcatDeckOffset -= 0.002f;
							//keep plane in the front of landing zone
							landingdeckFloat = GameObject.Find (landingDeckString).transform.position.y;
							playertransformedcenter = this.transform.position;
							playertransformedcenter.y = landingdeckFloat + landingdeckBias + tomcatDeckOffset;
							playertransformedcenter.z = 0;
							this.transform.position = playertransformedcenter;	
						}
					} else {
						takeoffprocedure = false;
						allowCollisionTriggerTimerSet = true;
						allowCollisionTriggerTimer = Time.time;
						tomcatDeckOffset = 0.05f;
					}
				} else if (planeType == "sopwith") {
					// Uses local angles, where straight is near 0: values between 1 and 180 rotate
					// one way and values above 180 the other.
					wheelRotation = this.transform.FindChild ("body").transform.localEulerAngles;
					if (wheelRotation.z > 1 && wheelRotation.z < 180) {
						this.transform.FindChild ("body").Rotate (0, 0, -25.0f * Time.deltaTime, Space.World);
						if (this.transform.eulerAngles.z < landedRestAngle) {
							this.transform.Rotate (0, 0, 50 * Time.deltaTime, Space.World);
						}
						if (tomcatDeckOffset > 0.0f) {
							//move down x from front of deck to reatch rest position
							tomcatDeckOffset -= 0.002f;
							//keep plane in the front of landing zone
							landingdeckFloat = GameObject.Find (landingDeckString).transform.position.y;
							playertransformedcenter = this.transform.position;
							playertransformedcenter.y = landingdeckFloat + landingdeckBias + tomcatDeckOffset;
							playertransformedcenter.z = 0;
							this.transform.position = playertransformedcenter;	
						}
					} else if (wheelRotation.z > 180) {
						this.transform.FindChild ("body").Rotate (0, 0, 25.0f * Time.deltaTime, Space.World);
						if (tomcatDeckOffset > 0.0f) {
							//move down x from front of deck to reatch rest position
							tomcatDeckOffset -= 0.002f;
							//keep plane in the front of landing zone
							landingdeckFloat = GameObject.Find (landingDeckString).transform.position.y;
							playertransformedcenter = this.transform.position;
							playertransformedcenter.y = landingdeckFloat + landingdeckBias + tomcatDeckOffset;
							playertransformedcenter.z = 0;
							this.transform.position = playertransformedcenter;	
						}
					} else {
						takeoffprocedure = false;
						allowCollisionTriggerTimerSet = true;
						allowCollisionTriggerTimer = Time.time;
						tomcatDeckOffset = 0.025f;
					}
				} else {
					wheelRotation = this.transform.FindChild ("body").transform.localEulerAngles;
					wheelRotation = this.transform.FindChild ("body").transform.localEulerAngles;
					if (wheelRotation.z > 1 && wheelRotation.z < 180) {
						this.transform.FindChild ("body").Rotate (0, 0, -50.0f * Time.deltaTime, Space.World);
					} else if (wheelRotation.z > 180) {
						this.transform.FindChild ("body").Rotate (0, 0, 50.0f * Time.deltaTime, Space.World);
					} else {
						takeoffprocedure = false;
						allowCollisionTriggerTimerSet = true;
						allowCollisionTriggerTimer = Time.time;
					}
				}
			}
			// Two seconds after straightening, collisions switch on; they also switch on if the
			// plane drops below groundLevel once two seconds have passed since the timer was last
			// set.
			if (allowCollisionTriggerTimerSet == true && Time.time - allowCollisionTriggerTimer > 2.0f) {
				allowCollisionTrigger = true;
				allowCollisionTriggerTimerSet = false;
			}
			playertransformedcenter = this.transform.position;
			if (playertransformedcenter.y < groundLevel && Time.time - allowCollisionTriggerTimer > 2.0f) {
				allowCollisionTrigger = true;
				allowCollisionTriggerTimerSet = false;
			}

			//space for all other code relating to land to take off
			wheelRotation = this.transform.FindChild ("body/plane/wheelf").localEulerAngles; 
			//trigger to close wheel if x is less than landing zone
			if (this.transform.position.x < (landingfront.x - landingrangex) || this.transform.position.x > (landingrear.x + landingrangex)) {	
				if (landinggearstate == 1 || landinggearstate == 0) {
					if (planeType == "tomcat") {
						if (wheelRotation.x < 90) {
							this.transform.FindChild ("body/plane/wheelf").Rotate (45 * Time.deltaTime, 0, 0, Space.World);
							this.transform.FindChild ("body/plane/wheelr").Rotate (-25 * Time.deltaTime, 0, 0, Space.World);
							this.transform.FindChild ("body/plane/hook").Rotate (15 * Time.deltaTime, 0, 0, Space.World);
						} else if (wheelRotation.x >= 90) {
							landinggearstate = 2;
						}
					} else if (planeType == "corsair") {
						if (wheelRotation.x < 90) {
							this.transform.FindChild ("body/plane/wheelf").Rotate (50 * Time.deltaTime, 0, 0, Space.World);
							this.transform.FindChild ("body/plane/wheelr").Rotate (15 * Time.deltaTime, 0, 0, Space.World);
						} else if (wheelRotation.x >= 90) {
							landinggearstate = 2;
						}
					}
				} else {
					landinggearstate = 0;	
				}
			}
			//trigger to open wheel is x is greater than landing zone
			if (landinggearstate == 3) {
				if (planeType == "tomcat") {
					if (wheelRotation.x > 2) {
						this.transform.FindChild ("body/plane/wheelf").Rotate (-45 * Time.deltaTime, 0, 0, Space.World);
						this.transform.FindChild ("body/plane/wheelr").Rotate (25 * Time.deltaTime, 0, 0, Space.World);
						this.transform.FindChild ("body/plane/hook").Rotate (-15 * Time.deltaTime, 0, 0, Space.World);
					} else if (wheelRotation.x <= 2) {
						landinggearstate = 0;
					}
				} else if (planeType == "corsair") {
					if (wheelRotation.x > 2) {
						this.transform.FindChild ("body/plane/wheelf").Rotate (-50 * Time.deltaTime, 0, 0, Space.World);
						this.transform.FindChild ("body/plane/wheelr").Rotate (-15 * Time.deltaTime, 0, 0, Space.World);
					} else if (wheelRotation.x <= 2) {
						landinggearstate = 0;
					}
				} else {
					landinggearstate = 0;
				}
			}
			//landing trigger if wheel is closing and player in landing zone, close wheel and level player out.
			if (this.transform.position.x > (landingfront.x - landingrangex)) { //landingzonetrigger sets on and the next one off
				if (this.transform.position.x < (landingrear.x + landingrangex)) {
					if (landinggearstate == 2) {
						landinggearstate = 3;
					}
			
					if (landinggearstate == 0 || landinggearstate == 1) {
						// Here touchdown height includes tomcatDeckOffset, and the band is ±0.125
						// around it.
						landingdeckFloat = GameObject.Find (landingDeckString).transform.position.y + tomcatDeckOffset;
						if (this.transform.position.x > landingfront.x) {
							if (this.transform.position.x < landingrear.x) {
								if (this.transform.position.y > (landingdeckFloat - landingdeckBias) && this.transform.position.y < (landingdeckFloat + landingdeckBias)) {
									// Touching the deck during a forced turn counts as a crash
									// once collisions are on.
									if (forced_turn != 0 && allowCollisionTrigger == true) {
										crashPlane = true;
										speed.y = 0;
									}
										zeroRotationReset = this.transform.rotation.eulerAngles;
										// Touchdown attitude by root z: between 80 and 100 is a
										// clean landing. Between 100 and 110 the plane survives
										// only at speed 2 or more, losing a quarter of its speed
										// and rotating back toward 90. Anything else explodes with
										// 101 damage and crashes once collisions are on.
										if (zeroRotationReset.z > 80 && zeroRotationReset.z < 100) {
											speed.x = speed.x * 0.999f;
										} else if (zeroRotationReset.z >= 100 && zeroRotationReset.z < 110) {
											if (speed.x >= 2) {
												speed.x *= 0.75f;
												//correct to 90 degrees
												this.transform.Rotate (0, 0, -((zeroRotationReset.z - 90) + (speed.x * 50 * Time.deltaTime)));
											} else {
												if (allowCollisionTrigger == true) {						
													crashPlane = true;
													speed.y = 0;
												}
											}
										}
										else {
											if (allowCollisionTrigger == true) {
												GameObject.Find ("LevelGameData").GetComponent<ParticleManager> ().CreateSmallExplosionParticleSystem (this.transform.position, -1);
												speed.x *= 0.75f;
												this.transform.Rotate (0, 0, -((zeroRotationReset.z - 90) + (speed.x * 50 * Time.deltaTime)));
											
												generateDamage (101, 1);
												crashPlane = true;
												speed.y = 0;
											}
										}

										//slingshot trigger lock plane and bounce along the catpult zone.
										//closest slingshot
										object_distance = distanceToWheels (carrierslingA);
										if (object_distance < 0.25 && playerLanded == false) {
											playslinganimation = 11; //start slingshot animation
											playerinsling = true;
											playerLanded = true;
											playerReset = true;
											audioSourceEngine.playEffect ("Skid", this.gameObject, 1);
										}
										//midtrigger slingshot
										object_distance = distanceToWheels (carrierslingB);
										if (object_distance < 0.25 && playerLanded == false) {
											playslinganimation = 12; //start slingshot animation
											playerinsling = true;
											playerLanded = true;
											playerReset = true;
											audioSourceEngine.playEffect ("Skid", this.gameObject, 1);
										}
										//furthest slingshot
										object_distance = distanceToWheels (carrierslingC);
										if (object_distance < 0.25 && playerLanded == false) {
											playslinganimation = 13; //start slingshot animation
											playerinsling = true;
											playerLanded = true;
											playerReset = true;
											audioSourceEngine.playEffect ("Skid", this.gameObject, 1);
										}	

										// A descent faster than 1.5 downward on contact is a
										// crash.
										if (speed.y < -1.5f && allowCollisionTrigger == true) {
											generateDamage (101, 1);
											crashPlane = true;
											speed.y = 0;
										} 
										// Below speed 2 the plane counts as landed; otherwise it
										// stays in the airborne state but is pinned to deck height
										// below.
										if (speed.x < 2) {
											playerLanded = true;
											playerReset = true;
											audioSourceEngine.playEffect ("Skid", this.gameObject, 1);
										}

										//stop any fly up forward speed
										playertransformedcenter = this.transform.position; //All the calculations are done on variables before applying them to the planes transform. 
										//only keep centralized to landing deck
										playertransformedcenter.y = landingdeckFloat + landingdeckBias + tomcatDeckOffset;
										playertransformedcenter.z = 0;
										this.transform.position = playertransformedcenter;

										//reduce plane speed to level
										speed.x = speed.x * 0.999f;
									}
								}
							}
						}
					}
				}		
			} else if (landinggearstate == 0) {
				landinggearstate = 1;
			}	
		
			// Flight: zeroRotationReset is sampled here and is reused by most checks below until
			// the realign branch refreshes it.
			if (playerLanded == false) {			
				zeroRotationReset = this.transform.rotation.eulerAngles;
				//fly plane up logic
				if (forced_turn == 0 && loopPlane == false) {
					//control on screen joystick
					if (joystickTouched == true) {
						// Air steering works like the ground case but at offset / 5000, so a touch
						// at x = 100 on a 1200-pixel screen changes speed by 0.02 per frame. A
						// push along the travel direction adds speed only while fuel remains, and
						// a push against it brakes only when the nose angle is between 0 and 180.
						// Falling below 1.75 while braking zeroes both speeds and starts a forced
						// turn.
						if (joystickTouchX < joyImageSizeX && joystickTouchY < joyImageSizeY) {						
							if (joystickTouchX < (joyImageSizeY / 2) - joydeadzone) {
								joystickOffset = joystickTouchX - (joyImageSizeX / 2);
								if (player_direction == 1 && playerFuel > 0) {
									speed.x -= (joystickOffset / 5000);
								} 
								if (player_direction == -1 && zeroRotationReset.z > 0 && zeroRotationReset.z < 180) {
									speed.x += (joystickOffset / 5000);
								}
								if (speed.x < min_air_forward_speed && zeroRotationReset.y > 0) {
									audioSourceEngine.playEffect ("PlaneLoop", this.gameObject, 1);	//play sound for zero ourt of fuel speed
									forced_turn = 1;
									speed.x = 0;
									speed.y = 0;
								}
							} else if (joystickTouchX > (joyImageSizeY / 2) + joydeadzone) {
								joystickOffset = joystickTouchX - (joyImageSizeX / 2);
								if (player_direction == -1 && playerFuel > 0) {
									speed.x += (joystickOffset / 5000);
								} 
								if (player_direction == 1 && zeroRotationReset.z > 0 && zeroRotationReset.z < 180) {
									speed.x -= (joystickOffset / 5000);
								}
								if (speed.x < min_air_forward_speed && zeroRotationReset.y < 180) {  
									audioSourceEngine.playEffect ("PlaneLoop", this.gameObject, 1);		
									forced_turn = 2;
									speed.x = 0;
									speed.y = 0;
								}
							}
			
							// Pitch comes only from a touch inside the central x band, which is
							// 160 to 240 in the 1200-pixel example. A touch below y = 160 bleeds
							// 0.1 speed per frame down to 1.75, lowers speed.y by 0.015 and
							// rotates the root toward z 80; a touch above 160 bleeds 0.02 and
							// rotates toward z 90.
							if (joystickTouchX > (joyImageSizeX / 2) - joydeadzone && joystickTouchX < (joyImageSizeX / 2) + joydeadzone) {					
								//z is zero forward allways
								joystickOffset = joystickTouchY - (joyImageSizeY / 2);
								if (joystickTouchY < (joyImageSizeY / 2) - joydeadzone) {
									//pull back on stick ascend
									speed.y -= 0.015f;//reduced forward speed but rotates quicker to look like plane is going back on it self on a climb.
									if (speed.x > min_air_forward_speed) {
										speed.x -= 0.1f; 
										if (speed.x < min_air_forward_speed) {
											speed.x = min_air_forward_speed;
										}
									}
									if (zeroRotationReset.z > 81) {
										this.transform.Rotate (0, 0, -50 * Time.deltaTime);
									}
									if (zeroRotationReset.z < 80) {
										this.transform.Rotate (0, 0, 50 * Time.deltaTime);
									}
								}
								if (joystickTouchY > (joyImageSizeY / 2) - joydeadzone) {
									//pull forward on stick fly straigher and roate less therefor faster in given time.
									if (speed.x > min_air_forward_speed) {
										speed.x -= 0.02f;
										if (speed.x < min_air_forward_speed) {
											speed.x = min_air_forward_speed;
										}
									}
									if (zeroRotationReset.z > 90) {
										this.transform.Rotate (0, 0, -50 * Time.deltaTime, Space.World);
									}
									if (zeroRotationReset.z < 89) {
										this.transform.Rotate (0, 0, 50 * Time.deltaTime, Space.World);
									}
								}
							}
							// A touch outside the central band with a vertical component also
							// pitches: a low y rotates -50 degrees per second, and a high y
							// rotates +50 until z reaches 150.
							if (joystickTouchX < (joyImageSizeX / 2) - joydeadzone || joystickTouchX > (joyImageSizeX / 2) + joydeadzone) {
								if (joystickTouchY < (joyImageSizeY / 2) - joydeadzone) {
									this.transform.Rotate (0, 0, -50 * Time.deltaTime, Space.World);					
								}
								if (joystickTouchY > (joyImageSizeY / 2) + joydeadzone && zeroRotationReset.z < 150) {
									this.transform.Rotate (0, 0, 50 * Time.deltaTime, Space.World);					
								}
							}
						}
					} else {
						//wind down decend to stable flight
						if (speed.y < 0) { 
							speed.y = speed.y * 0.99f;
						} else {
							speed.y = 0;
						}
						if (speed.x < default_air_forward_speed) {
							speed.x += 0.005f;
						}	
						if (zeroRotationReset.z > 180) {
							loopPlane = true;
							player_direction = 2;
						}
					}
				}
				//do forced_turn if player overspeeds and presses left or right steer
				//or if player goes past landingzone boundaries
				if (loopPlane == false) {
					if (forced_turn == 1) {
						if (zeroRotationReset.y > 2) {
							this.transform.Rotate (100 * Time.deltaTime, 0, 0);
							playerShadow.Rotate (0, 0, 100 * Time.deltaTime);
							if (zeroRotationReset.y < 270) {
								this.transform.FindChild ("body/plane").Rotate (0, 50 * Time.deltaTime, 0, Space.World);
							} else {
								this.transform.FindChild ("body/plane").Rotate (0, -50 * Time.deltaTime, 0, Space.World);
							}
						} else {
							forced_turn = 0;
							player_direction = 1;
							speed.x = min_air_forward_speed;
							//set plane rotation back to
							tempvec = this.transform.FindChild ("body/plane").transform.localEulerAngles;
							tempvec.y = 90;
							tempvec.z = 180;
							this.transform.FindChild ("body/plane").transform.localEulerAngles = tempvec;
						}
					} else if (forced_turn == 2) {
						if (zeroRotationReset.y < 178) {
							this.transform.Rotate (100 * Time.deltaTime, 0, 0);
							playerShadow.Rotate (0, 0, 100 * Time.deltaTime);
							if (zeroRotationReset.y < 90) {
								this.transform.FindChild ("body/plane").Rotate (0, 50 * Time.deltaTime, 0, Space.World);
							} else {
								this.transform.FindChild ("body/plane").Rotate (0, -50 * Time.deltaTime, 0, Space.World);
							}
						} else {
							forced_turn = 0;
							player_direction = -1;
							speed.x = min_air_forward_speed;
							//set plane rotation back to
							tempvec = this.transform.FindChild ("body/plane").transform.localEulerAngles;
							tempvec.y = 90;
							tempvec.z = 180;
							this.transform.FindChild ("body/plane").transform.localEulerAngles = tempvec;
						}
					} else {
						// A plane that is too slow with its nose below 150 is rotated further
						// toward 150.
						if (speed.x < min_air_forward_speed && zeroRotationReset.z < 150) {
							this.transform.Rotate (0, 0, 50 * Time.deltaTime, Space.World);
						}
						//z is only allowed when not in a flag state
						tempvec = this.transform.position;
						tempvec.z = 0;
						this.transform.position = tempvec;
					}
				} else if (loopPlane == true) {
					//this all means its on its back and every rotation from 90 to 360 what ever direction it was is the opisite
					//each rotation does not reach 360 it is 360 - rotation per frame if it gets past ~345 correction is applied
					//to force it to 360, simulates a loop and allows reenterance of horizontal flight
					if (zeroRotationReset.z > 270) {
						this.transform.Rotate (0, 0, -50 * Time.deltaTime, Space.World);
					} else {
						realign = true; //turn it the right way up finally then go in to process of landing straigher then continue flight
					}
					
				} //end forced_turn and realign z = 0
				
				// Realign spins 100 degrees per second about local y until the root's x angle
				// passes 178, then leaves the loop and sets the direction and shadow facing from
				// the yaw: a yaw between 178 and 350 means direction -1.
				if (realign == true) {
					this.transform.Rotate (0, 100 * Time.deltaTime, 0);
				
					zeroRotationReset = this.transform.rotation.eulerAngles;
					//fuel to 0 steer left = 180 steer right turns plane around on y / x depending where it aligns
			
					//measure rotation in x or z depending which it is closest to.will use a left or right rotation
					if (zeroRotationReset.x > 178) {
						realign = false;
						loopPlane = false; //come out of loop
						//set flags for player_direction
						if (zeroRotationReset.y > 178 && zeroRotationReset.y < 350) {
							player_direction = -1;
							playerShadow.eulerAngles = new Vector3 (270, 90, 0);
						} else {
							player_direction = 1;
							playerShadow.eulerAngles = new Vector3 (270, 270, 0);
						}
					}
				}
				//z is only allowed when not in a flag state
				tempvec = this.transform.position;
				tempvec.z = 0;
				this.transform.position = tempvec;
				//lose height over water trigger to crash and drown plane and penelize playa
				if (this.transform.position.y < landingdeckFloat) {//kill other wing		
					if (this.transform.position.x > carrierfront.x) {  
						if (this.transform.position.x < carrierrear.x && Time.time - allowCollisionTriggerTimer > 2.0f) {	
							print ("22");
							speed.x = 0;
							GameObject.Find ("LevelGameData").GetComponent<ParticleManager> ().CreateSmallExplosionParticleSystem (playerObject.transform.position, -1);
							playerHealth = 0;
						}
					}
				}
			 
				if (loopPlane == false) { //stop throtling up when looping
					//37/50 direction
					if (zeroRotationReset.z > 110) {
						speed.x = speed.x;
					} else if (zeroRotationReset.z < 70) {
						speed.x = speed.x;
					}	
				}
				//cap forward speed on forward and backward movements
				if (speed.x > max_air_forward_speed) {
					speed.x = max_air_forward_speed;
				}
				if (speed.x < min_air_forward_speed) {
					if (freefallspeed > -freefallspeedmax) {
						if (forced_turn != 0) {
							freefallspeed -= 0.005f;
						} else {
							freefallspeed -= 0.01f;
						}
					}
				} else if (freefallspeed < 0) {
					freefallspeed += 0.01f; 
				} else {
					freefallspeed = 0;
				}
				//apply damage
				if (playerHealth < 20) {
					if (Time.time - damageTimer > 1.0f) {
						damageTimer = Time.time;
						freefallspeed = (Random.Range (-5, 5)) / 5.0f;
					}
					if (speed.x > max_air_forward_speed * 0.65f) {
						speed.x = max_air_forward_speed * 0.65f;
					}
				} else if (speed.x > max_air_forward_speed) {			//may as apply max speed at 5
					speed.x = max_air_forward_speed;
				}
				//prolong fuel running out from 3 to 4 minutes constant or speed related
				if (playerFuel <= 0) {
					speed.y = -0.5f; //take a dive
					speed.x -= 0.0005f; //cruising speed
					if (speed.x > 2.5f) {
						speed.x = 2.5f; //max gliding speed on no fuel
					}
				} else {
					playerFuel -= 0.0035f * speed.x; //constant compensation for fuel usage
				}
				if (speed.x < 0) {
					speed.x = 0;
				}
				//decrease forward speed if nose is up or increase it if nose is down.
				if (zeroRotationReset.z < 60) {
					speed.x -= (100 - zeroRotationReset.z) / 5000;
				} else if (zeroRotationReset.z > 120 && zeroRotationReset.z < 180) { 
					speed.x += (zeroRotationReset.z / 10000);
				}
				//slow when it reaches max height and if maximum height is reached apply a slowdown moment so it doesnt go too high
				//limit plane to max height!
				if (transform.position.y > maxHeight) {
					speed.x -= 0.2f;
				}
		
				//move forward always
				this.transform.position += this.transform.up * speed.x * Time.deltaTime; 
				this.transform.position += this.transform.right * speed.y * Time.deltaTime; 
				this.transform.position += this.transform.right * freefallspeed * Time.deltaTime; 
				
				//conerting plane back to forward left or forward right
				if (realign == false && forced_turn == 0) {//stops joystick up when forced_turn
					tempvec = this.transform.eulerAngles;
					tempvec.x = 0;
		
					if (player_direction == 1) { 
						tempvec.y = 0;
					} else if (player_direction == -1) {//left to right at top loop 2 flags first civertion,sec recovery
						tempvec.y = 180;
					}
					this.transform.rotation = Quaternion.Euler (tempvec); 
					//z is only allowed when not in a flag state
					tempvec = this.transform.position;
					tempvec.z = 0;
					this.transform.position = tempvec;
				}
			}
	}
	
	//handle turning around sharper as it starts to over speed on a forcedturn
	void finishForced_turn ()
	{
	    if (forced_turn == 1) {
			if (zeroRotationReset.y > 2) {
				this.transform.Rotate (100 * Time.deltaTime, 0, 0);
				if (zeroRotationReset.y < 270) {
					this.transform.FindChild ("body/plane").Rotate (0, 50 * Time.deltaTime, 0, Space.World);
				} else {
					this.transform.FindChild ("body/plane").Rotate (0, -50 * Time.deltaTime, 0, Space.World);
				}
			} else {
				forced_turn = 0;
				player_direction = 1;
				speed.x = min_air_forward_speed;
				//set plane rotation back to forward direction (x = 90)
				tempvec = this.transform.FindChild ("body/plane").transform.localEulerAngles;
				tempvec.y = 90;
				tempvec.z = 180;
				this.transform.FindChild ("body/plane").transform.localEulerAngles = tempvec;
			}
		} else if (forced_turn == 2) {
			if (zeroRotationReset.y < 178) {
				this.transform.Rotate (100 * Time.deltaTime, 0, 0);
				if (zeroRotationReset.y < 90) {
					this.transform.FindChild ("body/plane").Rotate (0, 50 * Time.deltaTime, 0, Space.World);
				} else {
					this.transform.FindChild ("body/plane").Rotate (0, -50 * Time.deltaTime, 0, Space.World);
				}
			} else {
				forced_turn = 0;
				player_direction = -1;
				speed.x = min_air_forward_speed;
				//set plane rotation back to forward direction (x = 90)
				tempvec = this.transform.FindChild ("body/plane").transform.localEulerAngles;
				tempvec.y = 90;
				tempvec.z = 180;
				this.transform.FindChild ("body/plane").transform.localEulerAngles = tempvec;
			}
		}
	}
	
	Vector3 wheelRotation;
	/// <summary>
	/// Spiral dive with collisions on: the mesh roll rate grows by 0.5 per frame up to 50 degrees
	/// per second, the nose turns 10 degrees per second until z reaches 120, and the plane keeps
	/// its speed.x with a constant -0.25 sink until the crash or sink handling in Update takes
	/// over.
	/// </summary>
	void deathRoll ()
	{
		allowCollisionTrigger = true;

		//rotate current player flight orientation in - forward x rotation direction
		if (deathrollamount < 50) {
			deathrollamount += 0.5f;
		}
		this.transform.FindChild ("body/plane").Rotate (0, (-deathrollamount) * Time.deltaTime, 0, Space.World);
		
		speed.y = -0.25f;
		
		zeroRotationReset = this.transform.rotation.eulerAngles;
		if (zeroRotationReset.z < 120) {
			this.transform.Rotate (0, 0, 10 * Time.deltaTime, Space.Self); //simulate on its back has lost control spin on spiral dive
		}
		
		this.transform.position += this.transform.up * speed.x * Time.deltaTime; 
		this.transform.position += this.transform.right * speed.y * Time.deltaTime;
	}
	
	/// <summary>
	/// Moves the direct children of body and body/plane, the model group for the sopwith or tomcat,
	/// and the shadow onto the named layer. Deeper descendants are not visited, because foreach
	/// over a Transform yields only its direct children.
	/// </summary>
	void setLayer (string inputlayer)
	{
		foreach (Transform child in this.transform.FindChild ("body")) {
			if (child) {
				child.gameObject.layer = LayerMask.NameToLayer (inputlayer);
			} 
		}
		
		foreach (Transform child in this.transform.FindChild ("body/plane")) {//exhaust - child
			if (child) {
				child.gameObject.layer = LayerMask.NameToLayer (inputlayer);
			} 
		}		
		if (planeType == "sopwith") {
			foreach (Transform child in this.transform.FindChild ("body/plane/sopwith")) {
				if (child) {
					child.gameObject.layer = LayerMask.NameToLayer (inputlayer);
				} 
			}
		} else if (planeType == "tomcat") {
			foreach (Transform child in this.transform.FindChild ("body/plane/mf14")) {
				if (child) {
					child.gameObject.layer = LayerMask.NameToLayer (inputlayer);
				} 
			}
		}
		playerShadow.gameObject.layer = LayerMask.NameToLayer (inputlayer);
	}
	
	/// <summary>
	/// Runs every frame while sinking. Forward speed becomes a tenth of waterHitSpeed.x, and
	/// speed.y takes a hundredth of waterHitSpeed.y while above -0.125 and is held at -0.125 at
	/// most downward. The splash and the deactivate timer fire once, guarded by remove.
	/// </summary>
	void crashedInWater ()
	{
		setLayer ("Default");
		playerShadow.GetComponent<Renderer> ().enabled = false;
		
		//interact with water splashing
		speed.x = waterHitSpeed.x / 10;
		if (speed.y > -0.125) {
			speed.y += waterHitSpeed.y / 100;
		}
		if (speed.y < -0.125) { //cap plane sink speed
			speed.y = -0.125f;
		}
	
		zeroRotationReset = this.transform.rotation.eulerAngles;
		
		if (zeroRotationReset.z > 90) {
			this.transform.Rotate (0, 0, 10 * Time.deltaTime, Space.World);
		}
		
		this.transform.position += this.transform.up * speed.x * Time.deltaTime; 
		this.transform.position += this.transform.right * speed.y * Time.deltaTime; 
		
		if (remove == false) {
			GameObject.Find ("LevelGameData").GetComponent<ParticleManager> ().createSmallSplash (this.transform.position);
			deactivateTimer = Time.time;
			remove = true;
		}		
	}
	Vector2 mousepos;
	/// <summary>
	/// Runs every frame after a crash: the root snaps level for its direction and forward speed
	/// decays 1% per frame. Above 0.5 the wreck trails black smoke and drifts vertically; at 0.5 or
	/// less it burns with fire and black smoke. The explosion and the deactivate timer fire once,
	/// and the crash tag then decides how far the wreck settles.
	/// </summary>
	void crashedOnLand ()
	{
		setLayer ("Default");
		playerShadow.GetComponent<Renderer> ().enabled = false;

		zeroRotationReset = this.transform.rotation.eulerAngles;

		if (player_direction == 1) {
			this.transform.eulerAngles = new Vector3 (0, 0, 90);												
		} else {
			this.transform.eulerAngles = new Vector3 (0, 180, 90);
		}			
		speed.x = speed.x * 0.99f;
		if (speed.x > 0.5f) {
			this.transform.FindChild ("body/ParticlesPlayerBlackSmoke").gameObject.GetComponent<ParticleSystem> ().emissionRate = 10;
			if (speed.y > 0.1f) {
				speed.y += 0.01f;
				//cant handle UI in nose always lands/crashes horizontally plate to protect
				if (zeroRotationReset.z > 90) {
					this.transform.Rotate (0, 0, -50 * Time.deltaTime, Space.World);
				} else if (zeroRotationReset.z < 90) {
					this.transform.Rotate (0, 0, 50 * Time.deltaTime, Space.World);
				}
			} else {
				speed.y -= 0.01f;
				//cant handle UI in nose always lands/crashes horizontally plate to protect
				if (zeroRotationReset.z > 90) {
					this.transform.Rotate (0, 0, -50 * Time.deltaTime, Space.World);
				} else if (zeroRotationReset.z < 90) {
					this.transform.Rotate (0, 0, 50 * Time.deltaTime, Space.World);
				}
			}
		} else {
			if (speed.y > 0.1f) {
				speed.y *= 0.99f;
				//cant handle UI in nose always lands/crashes horizontally plate to protect
				if (zeroRotationReset.z > 90) {
					this.transform.Rotate (0, 0, -50 * Time.deltaTime, Space.World);
				} else if (zeroRotationReset.z < 90) {
					this.transform.Rotate (0, 0, 50 * Time.deltaTime, Space.World);
				}
			}
			this.transform.FindChild ("body/ParticlesPlayerWhiteSmoke").gameObject.GetComponent<ParticleSystem> ().emissionRate = 0;
			this.transform.FindChild ("body/ParticlesPlayerBlackSmoke").gameObject.GetComponent<ParticleSystem> ().emissionRate = 5;
			this.transform.FindChild ("body/ParticlesPlayerBlackSmoke").gameObject.GetComponent<ParticleSystem> ().startSpeed = 0.5f;
			this.transform.FindChild ("body/ParticlesPlayerFire").gameObject.GetComponent<ParticleSystem> ().emissionRate = 5;
			this.transform.FindChild ("body/ParticlesPlayerFire").gameObject.GetComponent<ParticleSystem> ().startSpeed = 0.5f;
		}

		if (remove == false) {
			GameObject.Find ("LevelGameData").GetComponent<ParticleManager> ().CreateExplosion (this.transform.position, 100, 1, "player");
			deactivateTimer = Time.time;
			remove = true;
		}			
	
		// Sinks 0.5 per second until level with the surface found below, then stops forward
		// motion. With no hit the target stays 5 above the plane, so forward motion stops at once.
		if (crashTag == "Mountain") {
			tempvec = this.transform.position;
			tempvec.y += 5;
			// layerMaskInt is the ShadowReceiver layer. The ray starts 5 above the plane to find the
			// mountain surface below it.
			if (Physics.Raycast (tempvec, down, out hit, 5f, layerMaskInt)) {
				tempvec.y -= hit.distance;
			}
			if (this.transform.position.y > tempvec.y) {
				this.transform.position -= this.transform.right * 0.5f * Time.deltaTime; 
			} else {
				speed.x = 0;
			}
		} else if (crashTag == "Land") {
			// A crash on land settles down to y -2.7.
			if (this.transform.position.y > -2.7f) {
				this.transform.position -= this.transform.right * 0.5f * Time.deltaTime; 
			}
		}
		this.transform.position += this.transform.up * speed.x * Time.deltaTime; 
		// If the carrier was hit, the wreck sinks 1 unit per second while it is over the deck and
		// above its height.
		if (crashObject == playerCarrier) {
			if (this.transform.position.x > carrierfront.x) {
				if (this.transform.position.x < carrierrear.x) {
					if (this.transform.position.y > carrierdeck) {
						this.transform.position -= (this.transform.right * 1) * Time.deltaTime;
					}
				}
			}
		}
		//add a move back to check all directions of water
		if (crashTag == "Water") {
			if (this.transform.position.x < crashObjectBoundingBox.min.x || this.transform.position.x > crashObjectBoundingBox.max.x) {
				this.transform.position -= (this.transform.right * 1) * Time.deltaTime;
				if (this.transform.position.y < -3) {
					sinkPlane = true;
					crashPlane = false;
				}
			}
		}
	}
	
	//need ot get bounding box on water to sink the plane if it moves off the boundaires of the ship
	public bool sinkPlane = false;
	public bool crashPlane = false;
	GameObject crashObject;
	string crashTag = "";
	Bounds crashObjectBoundingBox;
	
	/// <summary>
	/// Shows only the child weapon meshes whose type matches and refills the counter: 12 for type
	/// 1, 8 for type 2, 1 for type 3; other types keep the old counter.
	/// </summary>
	void changeWeapon (int type)
	{
		weaponType = type;
		weapons[] w = GetComponentsInChildren<weapons> ();
		for (int i = 0; i < w.Length; i++) {
			if (w [i].GetComponent<weapons> ().type != type) {
				w [i].GetComponent<Renderer> ().enabled = false;
			} else {
				w [i].GetComponent<Renderer> ().enabled = true;
			}
		}
		if (type == 1) {
			weaponCounter = 12;//bombs
			currentWeaponMax = 12;
		} else if (type == 2) {
			weaponCounter = 8;
			currentWeaponMax = 8;
		} else if (type == 3) {
			weaponCounter = 1;
			currentWeaponMax = 1;
		}
	}
	
	/// <summary>
	/// Sorts the child weapons into per-type lists in GetComponentsInChildren order; firePayload
	/// hides meshes by their index in these lists.
	/// </summary>
	void loadweaponArrays ()
	{
		weapons[] w = GetComponentsInChildren<weapons> ();
		for (int i = 0; i < w.Length; i++) {
			if (w [i].GetComponent<weapons> ().type == 1) {
				weaponsBombs.Add (w [i].gameObject);				
			}
			if (w [i].GetComponent<weapons> ().type == 2) {
				weaponsMissiles.Add (w [i].gameObject);				
			}
			if (w [i].GetComponent<weapons> ().type == 3) {
				weaponsTorpedos.Add (w [i].gameObject);				
			}
		}
	}
		
	/// <summary>
	/// Releases one round only when airborne, loaded, not in a forced turn and past the 0.15-second
	/// release delay. Bomb and missile meshes are hidden from index weaponCounter up to 5 or 3, so
	/// with 12 bombs the first six drops leave every mesh visible and the seventh hides index 5.
	/// </summary>
	void firePayload ()
	{
		if (playerLanded == false) {
			if (weaponCounter != 0) {	 
				if (forced_turn == 0) {
					if (allowPayloadRelease == true) {
						GameObject.Find ("LevelGameData").GetComponent<ParticleManager> ().firePayLoad (weaponType,  this.transform.position, player_direction, this.transform.rotation.eulerAngles, this.transform);
						weaponCounter--;
						allowPayloadRelease = false;
						PayloadTimer = Time.time;
						if (weaponType == 1) {
							if (weaponCounter < 6) {
								for (int i = weaponCounter; i < 6; i++) { 
									weaponsBombs [i].GetComponent<Renderer> ().enabled = false;
								}
							}
						} else if (weaponType == 2) {
							if (weaponCounter < 4) {
								for (int i = weaponCounter; i < 4; i++) {
									weaponsMissiles [i].GetComponent<Renderer> ().enabled = false;
								}
							}
						} else if (weaponType == 3) {
							weaponsTorpedos [0].GetComponent<Renderer> ().enabled = false; //player only allowed 1 torpedo
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Fires when the cooldown allows and the plane is airborne and level, with the bullet leaving
	/// from the body/gunpos child; the sound call sits outside the count check.
	/// </summary>
	private void FireBullet ()
	{	
		if (allowShoot == true) {
			if (playerLanded == false) {
				if (forced_turn == 0) {
					if (loopPlane == false) {
						if (MachineGunBulletCount < 9) {
							MachineGunBulletCount++;
							
							shootMachineGunTimer = Time.time;
							allowShoot = false;
							shootTimer = Time.time;
							
							GameObject.Find ("LevelGameData").GetComponent<ParticleManager> ().shootBullet (this.transform.FindChild ("body/gunpos").transform.position, this.transform, player_direction, this.transform.rotation.eulerAngles);
						}
						audioSourceEngine.playEffect ("MG", this.gameObject, 0);
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Squared distance from the front wheel, compared against squared thresholds.
	/// </summary>
	float distanceToWheels (Vector3 other)
	{
		return 	(this.transform.FindChild ("body/plane/wheelf").transform.position - other).sqrMagnitude;
	}

	public float GetSpeedX ()
	{
		return speed.x;
	}
	
	/// <summary>
	/// Damage applies only while health is positive and the id differs from the last one applied.
	/// Smoke and fire are then set by health band: 60 to 80 gives white smoke, 40 to 60 more smoke
	/// plus fire, 20 to 40 black smoke and fire, and below 20 the heaviest. At 80 or more the
	/// emitters are left as they were, and the hit sound plays on every call.
	/// </summary>
	public void generateDamage (float damage, float uniqueId)
	{
		if (playerHealth > 0) {
			if (oldUniqueId != uniqueId) { 
				playerHealth -= damage; 
				oldUniqueId = uniqueId;
			}
		}
		if (playerHealth < 80 && playerHealth >= 60) {
			this.transform.FindChild ("body/ParticlesPlayerWhiteSmoke").gameObject.GetComponent<ParticleSystem> ().emissionRate = 10;	
			this.transform.FindChild ("body/ParticlesPlayerBlackSmoke").gameObject.GetComponent<ParticleSystem> ().emissionRate = 0;	
			this.transform.FindChild ("body/ParticlesPlayerFire").gameObject.GetComponent<ParticleSystem> ().emissionRate = 0;	
		} else if (playerHealth < 60 && playerHealth >= 40) {								
			this.transform.FindChild ("body/ParticlesPlayerWhiteSmoke").gameObject.GetComponent<ParticleSystem> ().emissionRate = 20;
			this.transform.FindChild ("body/ParticlesPlayerBlackSmoke").gameObject.GetComponent<ParticleSystem> ().emissionRate = 0;	
			this.transform.FindChild ("body/ParticlesPlayerFire").gameObject.GetComponent<ParticleSystem> ().emissionRate = 10;	
		} else if (playerHealth < 40 && playerHealth >= 20) {
			this.transform.FindChild ("body/ParticlesPlayerWhiteSmoke").gameObject.GetComponent<ParticleSystem> ().emissionRate = 0;						
			this.transform.FindChild ("body/ParticlesPlayerBlackSmoke").gameObject.GetComponent<ParticleSystem> ().emissionRate = 15;	
			this.transform.FindChild ("body/ParticlesPlayerFire").gameObject.GetComponent<ParticleSystem> ().emissionRate = 10;	
		} else if (playerHealth < 20) {
			this.transform.FindChild ("body/ParticlesPlayerWhiteSmoke").gameObject.GetComponent<ParticleSystem> ().emissionRate = 0;	
			this.transform.FindChild ("body/ParticlesPlayerBlackSmoke").gameObject.GetComponent<ParticleSystem> ().emissionRate = 20;	
			this.transform.FindChild ("body/ParticlesPlayerFire").gameObject.GetComponent<ParticleSystem> ().emissionRate = 20;	
		}
		
		audioSourceEngine.playEffect ("HitByMG",  this.gameObject, 0);
	}
	
	/// <summary>
	/// Adds the missing health to totalDamageTaken before healing, so repeated calls while parked
	/// add nothing after the first. It clears the smoke, refills the current weapon, the fuel and
	/// the ordnance count chosen by playerordenance, and tells ParticleManager to reset its
	/// weapons.
	/// </summary>
	private void rearmRepair ()
	{
		
		totalDamageTaken += (playerMaxHealth - playerHealth);
		playerHealth = playerMaxHealth; //this hides the smoke by turning it off	
		this.transform.FindChild ("body/ParticlesPlayerWhiteSmoke").gameObject.GetComponent<ParticleSystem> ().emissionRate = 0;
		this.transform.FindChild ("body/ParticlesPlayerBlackSmoke").gameObject.GetComponent<ParticleSystem> ().emissionRate = 0;
		this.transform.FindChild ("body/ParticlesPlayerFire").gameObject.GetComponent<ParticleSystem> ().emissionRate = 0;
		changeWeapon (weaponType); //rearm
		if (playerordenance == 0) {
			bombcount = 12;	
		}
		if (playerordenance == 1) {
			missilecount = 10;	
		}
		if (playerordenance == 2) {
			torpedocount = 1;
			torpedo_hit_water = false;
			torpedo_timer = 0.0f;
		}	
		playerFuel = playerMaxFuel; //refuel
		//destroy all particleSystems
		GameObject.Find ("LevelGameData").GetComponent<ParticleManager> ().resetWeapons ();
	}
	
	/// <summary>
	/// Past the left boundary while flying in direction 1, or past the right one in direction -1,
	/// the stick is ignored and speed bleeds 0.05 per frame down to 2; then a forced turn toward
	/// the other direction starts with both speeds zeroed. The yaw checks read zeroRotationReset
	/// from the previous frame, because this runs before PlayerControls.
	/// </summary>
	private void CheckLevelBoundaries ()
	{
		if (player_direction == 1) {
			if (this.transform.position.x < boundaryLeft) { //equal to start level position and limit plane left
				joystickTouched = false; 
				if (speed.x > 2) {
					speed.x -= 0.05f;
				} else {
					if (zeroRotationReset.y < 180) {
						forced_turn = 2;
						speed.x = 0;
						speed.y = 0;
					}
				}
			}
		}
		
		if (player_direction == -1) {
			if (this.transform.position.x > boundaryRight) { //equal to start level position limit plane right
				joystickTouched = false; 
				if (speed.x > 2) {
					speed.x -= 0.05f;
				} else {
					if (zeroRotationReset.y > 0) {
						forced_turn = 1;
						speed.x = 0;
						speed.y = 0;
					}
				}
			}
		}	
	}
	
	float joystickTouchX;
	float joystickTouchY;
	bool joystickTouched;
	Touch t; //for touch input in device
	RaycastHit hit;
	//process controls on device screen multitouch in version1.0
	void DeviceMultiTouch ()
	{
		if (showpausemenu) {
			if (Input.touchCount > 0) {
				for (int i = 0; i < Input.touchCount; i++) {
					t = Input.GetTouch (i);
					if (t.position.x > (buttonAX)) {
						if (t.position.x < (buttonAX + buttonSizeXu)) {
							//pause
							if (t.position.y < Screen.height - buttonBY) {
								if (t.position.y > (Screen.height - (buttonBY + buttonSizeYu))) {
									//pause the game code
									showpausemenu = false; 
									Time.timeScale = defaultTimeScale;
								} 
							}
							if (t.position.y < Screen.height - buttonCY) {
								if (t.position.y > (Screen.height - (buttonCY + buttonSizeYu))) {
									// Quit also restores the time scale before switching to
									// MainGameMenu through GlobalData.
									showpausemenu = false;
									Time.timeScale = defaultTimeScale;
									GameObject.Find ("LevelGameData").GetComponent<GlobalData> ().setState ("quit");
									GameObject.Find ("LevelGameData").GetComponent<GlobalData> ().loadLeveL ("MainGameMenu");
									//quit code
								} 
							}
						}
					}
				}
			}
		} else {
			// The joystick fields are cleared first, so a lifted finger stops steering.
			if (Input.touchCount > 0) {
				joystickTouched = false;
				joystickTouchX = 0;
				joystickTouchY = 0;
				tempvec = Input.GetTouch (0).position;
				for (int i = 0; i < Input.touchCount; i++) {
					t = Input.GetTouch (i);
					//bottom right middle
					if (t.position.x > (Screen.width - buttonFireARect.width)) {
						if (t.position.y > (Screen.height - buttonFireARect.y)) {
							if (t.position.y < ((Screen.height - buttonFireARect.y) + buttonFireARect.height)) {
								FireBullet ();
							}
						}
					}
					//bottom right far right
					if (t.position.x > buttonFireBRect.x - buttonFireBRect.width) {
						if (t.position.x < Screen.width - buttonFireBRect.width) {
							if (t.position.y < Screen.height - buttonFireBRect.height) {
								firePayload ();
							}
						}
					}
					//sqr top left hand corner
					if (t.position.x > 0) {
						if (t.position.x < buttonSizeXu) {//w
							if (t.position.y > Screen.height - buttonSizeYu) {
								showpausemenu = true;
								Time.timeScale = 0.0f;
							}	
						}
					}
					
					// Joystick square: bottom-left, where OnGUI draws it.
					if (t.position.x < joyImageSizeX) {
						if (t.position.y < joyImageSizeY) {
							//controlled joystick
							joystickTouched = true;
							joystickTouchX = t.position.x;
							joystickTouchY = t.position.y;
						}
					}
				}
			} else {
				joystickTouched = false;
				joystickTouchX = 0;
				joystickTouchY = 0;
			}
		}
	}
	
	/// <summary>
	/// Handles touch the same way as DeviceMultiTouch but without the pause checks, then reads the
	/// left mouse button. While the button is held it can set the joystick and fire; when it is not
	/// held it clears the joystick, including anything a touch set this frame. The pause and menu
	/// buttons react when the button is released.
	/// </summary>
	void pcMultiTouch ()
	{
		if (Input.touchCount > 0) {
			joystickTouched = false;
			joystickTouchX = 0;
			joystickTouchY = 0;
			tempvec = Input.GetTouch (0).position;
			for (int i = 0; i < Input.touchCount; i++) {
				t = Input.GetTouch (i);
				//fire gun
				if (t.position.x > (Screen.width - buttonFireARect.width) && t.position.y > (Screen.height - buttonFireARect.y) && t.position.y < ((Screen.height - buttonFireARect.y) + buttonFireARect.height)) {
					FireBullet ();
				}
				if (t.position.x > buttonFireBRect.x - buttonFireBRect.width && t.position.x < (Screen.width - buttonFireBRect.width) && t.position.y < (Screen.height - buttonFireBRect.height)) {
					firePayload ();
				}
				if (t.position.x < joyImageSizeX) {
					if (t.position.y < joyImageSizeY) {
						//controlled joystick
						joystickTouched = true;
						joystickTouchX = t.position.x;
						joystickTouchY = t.position.y;
					}
				}
			}
		} else {
			joystickTouched = false;
			joystickTouchX = 0;
			joystickTouchY = 0;
		}

		if (Input.GetMouseButton (0)) {
			mousePos = Input.mousePosition;
			if (mousePos.x < joyImageSizeX) {
				if (mousePos.y < joyImageSizeY) {
					//controlled joystick
					joystickTouched = true;
					joystickTouchX = mousePos.x;
					joystickTouchY = mousePos.y;
				}
			}
		} else {
			joystickTouchX = 0;
			joystickTouchY = 0;
			joystickTouched = false;
		}
		
		// The pause corner opens the menu only when it is not already shown, and the menu buttons
		// respond only while it is shown.
		if (Input.GetMouseButtonUp (0)) {
			mousepos = Input.mousePosition;
			if (showpausemenu) {
				if (mousepos.x > (buttonAX)) {
					if (mousepos.x < (buttonAX + buttonSizeXu)) {
						//pause
						if (mousepos.y < Screen.height - buttonBY) {
							if (mousepos.y > (Screen.height - (buttonBY + buttonSizeYu))) {
								//pause the game code
								showpausemenu = false; 
								Time.timeScale = defaultTimeScale;
							} 
						}
						if (mousepos.y < Screen.height - buttonCY) {
							if (mousepos.y > (Screen.height - (buttonCY + buttonSizeYu))) {
								showpausemenu = false;
								Time.timeScale = defaultTimeScale;
								GameObject.Find ("LevelGameData").GetComponent<GlobalData> ().setState ("quit");
								GameObject.Find ("LevelGameData").GetComponent<GlobalData> ().loadLeveL ("MainGameMenu");
								//quit code
							} 
						}
					}
				}
			} else {
				if (mousepos.x > 0) {
					if (mousepos.x < buttonSizeXu) {
						if (mousepos.y > Screen.height - buttonSizeYu) {
							showpausemenu = true;
							Time.timeScale = 0.0f;
						}	
					}
				}
			}
		}
		//not in if statement because it would consume the if statement making it to continu in the scren when direction is changed direction etc
		if (Input.GetMouseButton (0)) {
			//bottom right middle
			mousepos = Input.mousePosition;
			if (mousepos.x > (Screen.width - buttonFireARect.width) && mousepos.y > (Screen.height - buttonFireARect.y) && mousepos.y < ((Screen.height - buttonFireARect.y) + buttonFireARect.height)) {
				FireBullet ();
			}
			//bottom right far right
			if (mousepos.x > buttonFireBRect.x - buttonFireBRect.width && mousepos.x < (Screen.width - buttonFireBRect.width) && mousepos.y < (Screen.height - buttonFireBRect.height)) {
				firePayload ();
			}
		}
	}
	Vector3 down = new Vector3 (0, -1, 0);
	Vector3 shadowPosition;
	Vector3 shadowScale;
	Vector3 defaultShadowScale;
	/// <summary>
	/// Works only while flying: casts 5 units down onto the ShadowReceiver layer and puts the
	/// shadow 0.05 below the hit point. The shadow shrinks with height as default × (1 - distance /
	/// 10), clamped to half size; with default scale 1, 3 units gives 0.7 and 6 units gives 0.5.
	/// With no hit, or when landed, the shadow sits at y -2.7 at full size.
	/// </summary>
	public void dropShadow ()
	{
		//drop a shadow
		if (playerLanded == false) {
			if (Physics.Raycast (this.transform.position, down, out hit, 5f, layerMaskInt)) { // int LayerMask
				shadowPosition = this.transform.position;
				shadowPosition.y = this.transform.position.y - hit.distance - 0.05f;
				playerShadow.transform.position = Vector3.Lerp (playerShadow.transform.position, shadowPosition, 10 * Time.deltaTime);
				shadowPosition.x = this.transform.position.x;
				playerShadow.transform.position = shadowPosition;
				shadowScale.x = defaultShadowScale.x - hit.distance / (10 / defaultShadowScale.x);
				shadowScale.y = defaultShadowScale.y - hit.distance / (10 / defaultShadowScale.y);
				shadowScale.z = defaultShadowScale.z - hit.distance / (10 / defaultShadowScale.z);
				if (shadowScale.x > defaultShadowScale.x) {
					shadowScale.x = defaultShadowScale.x;
				}
				if (shadowScale.x < defaultShadowScale.x / 2) {
					shadowScale.x = defaultShadowScale.x / 2;
				}
				if (shadowScale.y > defaultShadowScale.y) {
					shadowScale.y = defaultShadowScale.y;
				}
				if (shadowScale.y < defaultShadowScale.y / 2) {
					shadowScale.y = defaultShadowScale.y / 2;
				}
				if (shadowScale.z > defaultShadowScale.z) {
					shadowScale.z = defaultShadowScale.z;
				}
				if (shadowScale.z < defaultShadowScale.z / 2) {
					shadowScale.z = defaultShadowScale.z / 2;
				}
				playerShadow.transform.localScale = shadowScale;
			} else {
				shadowPosition = this.transform.position;
				shadowPosition.y = -2.7f;
				playerShadow.transform.position = shadowPosition;
				playerShadow.transform.localScale = defaultShadowScale;
			}
		} else {
			shadowPosition = this.transform.position;
			shadowPosition.y = -2.7f;
			playerShadow.transform.position = shadowPosition;
			playerShadow.transform.localScale = defaultShadowScale;
		}
	}
}

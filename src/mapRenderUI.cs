/*
 * Runs the minimap overlay: OnGUI draws the map bar and its frame in screen rectangles sized in
 * Start, and LateUpdate moves this object to follow the main camera on the map plane.
 * showTorpedoAlert and showBomberAlert start alerts by storing a side and a start time. While a
 * side is nonzero, Update calls showTorpedoAlertUI each frame, which blinks the alert renderers
 * and pulses the red map overlay against that start time. Both alert kinds share one timer, so
 * starting one restarts the other's blink.
 */
using UnityEngine;

public class mapRenderUI : MonoBehaviour {
	
	public Texture mapImage;
	public Texture mapImageBackground;
	public Texture mapImageBackgroundFrame;
	public Texture mapImageShadow;
	private Camera mapCamera;
	private Camera gameCamera;
	private GameObject MapLight;
	private Vector3 uiMapPos;
	/// <summary>
	/// This is integer division, so a 1920-wide screen gives an offset of 19.
	/// </summary>
	private float mapBarUIRectFrameoffset = Screen.width/100;
	private float mapImageSizeX = Screen.width / 10;
	private float mapImageSizeY = Screen.height / 10;
	private Vector3 gameCameraPosition;
	private Vector3 gameCameraRotation;
	private Vector3 mapCameraRotation;
	
	public bool mapShowing;
	
	private float Mapscale = .05f;
	
	private Vector3 uiOffsets = new Vector3(40,-30,16);
	private float oldmapImageSizeX;
	/// <summary>
	/// This centres a bar four buttons wide: at 1920 wide it gives 960 - 384 = 576, and 576 plus 4
	/// × 192 leaves 576 on the right.
	/// </summary>
	private float buttonWeaponSelectA = Screen.width/2 - (Screen.width/20)*4;
	private float buttonWeaponSelectY = Screen.height/10;
	private float buttonWeaponSelectS = Screen.width/10;
	private float buttonSizeY = Screen.height/10;
	private int showTorpedoAlertSide;
	private int showBomberAlertSide;
	/// <summary>
	/// These are static, so all instances share the rectangles and each Start overwrites them.
	/// </summary>
	private static Rect mapBarUIRect = new Rect(0,0,0,0);
	private static Rect mapBarUIRectFrame = new Rect(0,0,0,0);
	private static Rect mapBarUV = new Rect(0, 0.79f, 1f, .2f);
	private float timer = 1f;
	private Color colourChange;
	
	void OnGUI() {
		if (mapShowing) 
		{
			
			GUI.DrawTexture(mapBarUIRect,mapImage);
			GUI.DrawTexture(mapBarUIRectFrame,mapImageBackgroundFrame);
		}
	}// end function
	
	
	public void showTorpedoMapOverlay(float inputtime) 
	{
		
		GameObject.Find("mapDetails/MapRed").GetComponent<Renderer>().enabled = true;
		colourChange = GameObject.Find("mapDetails/MapRed").GetComponent<Renderer>().material.color;
		
		// The alpha rises 0.01 per frame for the first second after timer and falls during the
		// second, and after two seconds the overlay is hidden.
		if ((Time.time - timer) < 1f ) 
		{
			colourChange.a += 0.01f;
			GameObject.Find("mapDetails/MapRed").GetComponent<Renderer>().material.color = colourChange;
			
		} else if ((Time.time - timer) > 1f && (Time.time - timer) < 2f) 
		{
			colourChange.a -= 0.01f;
			GameObject.Find("mapDetails/MapRed").GetComponent<Renderer>().material.color = colourChange;
		} 
		else 
		{
			GameObject.Find("mapDetails/MapRed").GetComponent<Renderer>().enabled = false;
		}
	}// end function
	
	public void showTorpedoAlertUI(int type) 
	{
		
		// The alert blinks every half second: shown, hidden, shown, hidden, shown, then hidden
		// from 2.5 seconds on. At exact boundaries such as 0.5 no branch matches, and the display
		// keeps its state for that frame.
		showTorpedoMapOverlay(Time.time);
		
		if ((Time.time - timer) < 0.5f ) 
		{
			changeDisplay(true,type);
		} else if ((Time.time - timer) > 0.5f && (Time.time - timer) < 1f) 
		{
			changeDisplay(false,type);
		} 
		else if ((Time.time - timer) > 1f && (Time.time - timer) < 1.5f) 
		{
			changeDisplay(true,type);
		} 
		else if ((Time.time - timer) > 1.5f && (Time.time - timer) < 2f)
		{
			changeDisplay(false,type);
		} 
		else if ((Time.time - timer) > 2f && (Time.time - timer) < 2.5f)
		{
			changeDisplay(true,type);
		} 
		else if ((Time.time - timer) > 2.5f)
		{
			changeDisplay(false,type);
		} 
		
	}// end function
	
	
	private void changeDisplay(bool state, int type) 
	{
		// Side -1 means left and any other value means right; if either stored side is -1, both
		// alert kinds show on the left.
		if (showTorpedoAlertSide == -1 || showBomberAlertSide == -1) 
		{
			if (type == 1) { // torpedo alert
				transform.FindChild("torpedoAlertLeft").GetComponent<Renderer>().enabled = state;
				transform.FindChild("torpedoAlertText").GetComponent<Renderer>().enabled = state;
				
			} 
			else 
			{ // bomber alert
				transform.FindChild("torpedoAlertLeft").GetComponent<Renderer>().enabled = state;
				transform.FindChild("bombingAlertText").GetComponent<Renderer>().enabled = state;
			}
		} 
		else 
		{ // right side
			if (type == 1) 
			{ // torpedo alert
				transform.FindChild("torpedoAlertRight").GetComponent<Renderer>().enabled = state;
				transform.FindChild("torpedoAlertText").GetComponent<Renderer>().enabled = state;
			} 
			else 
			{
				transform.FindChild("torpedoAlertRight").GetComponent<Renderer>().enabled = state;
				transform.FindChild("bombingAlertText").GetComponent<Renderer>().enabled = state;
			}
		}
	}
	
	public void showTorpedoAlert(int side, float inputtime) 
	{
		showTorpedoAlertSide = side;
		timer = inputtime;
	}// end function
	
	public void showBomberAlert(int side, float inputtime) 
	{
		showBomberAlertSide = side;
		timer = inputtime;
	}// end function
	
	void Start () {
		mapBarUIRect = new Rect(buttonWeaponSelectA, buttonWeaponSelectY, buttonWeaponSelectS*4, buttonSizeY);
		// The frame pads the bar by the offset on each side: at 1920 by 1080 it is 806 wide and
		// 127 high, starting 19 left of and 9.5 above the bar.
		mapBarUIRectFrame = new Rect(buttonWeaponSelectA - mapBarUIRectFrameoffset,
		                             buttonWeaponSelectY - (mapBarUIRectFrameoffset/2), 
		                             buttonWeaponSelectS*4 + mapBarUIRectFrameoffset*2,
		                             buttonSizeY + mapBarUIRectFrameoffset);
		transform.FindChild("torpedoAlertRight").GetComponent<Renderer>().enabled = false;
		transform.FindChild("torpedoAlertLeft").GetComponent<Renderer>().enabled = false;
		transform.FindChild("torpedoAlertText").GetComponent<Renderer>().enabled = false;
		transform.FindChild("bombingAlertText").GetComponent<Renderer>().enabled = false;
		showTorpedoAlertSide = 0;
		
		mapImageBackgroundFrame = Resources.Load("UI/UIgraphics/mapFrame", typeof(Texture)) as Texture;
		
		
	}// end function
	
	void Update() {
		// When both sides are set, showTorpedoAlertUI runs twice per frame, changing the overlay
		// alpha twice as fast.
		if (showTorpedoAlertSide != 0) 
		{
			showTorpedoAlertUI(1);
			
		} // check for torpedo alert
		if (showBomberAlertSide != 0) 
		{
			showTorpedoAlertUI(2);
		}
		
	}// end function
	
	
	// Update is called once per frame
	void LateUpdate () {
		
		
		// LateUpdate runs after every Update, so the camera position read here is this frame's.
		gameCameraPosition = GameObject.Find("Main Camera").transform.position;
		transform.position = new Vector3(gameCameraPosition.x * Mapscale, transform.position.y, -.7f + gameCameraPosition.y * Mapscale);
		
		gameCameraRotation = GameObject.Find("Main Camera").transform.eulerAngles;
		
		mapCameraRotation = transform.eulerAngles;
		// Only the camera's yaw is copied; the map view keeps its own pitch and roll.
		transform.eulerAngles = new Vector3(mapCameraRotation.x ,gameCameraRotation.y,mapCameraRotation.z );

	}// endfunction
	
	
}// end script

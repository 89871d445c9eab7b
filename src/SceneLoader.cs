/*
 * Shows a full-screen loading picture with a text image, then after one second of game time loads
 * the scene named in GlobalData.CurrenLevelString.
 */
using UnityEngine;

public class SceneLoader : MonoBehaviour {

    public Texture mapLoadingImageBackground;
    public Texture mapImageTextImage;

    float startTime;


    private static Rect mapFullscreenImage = new Rect(0,0,0,0);
    private static Rect mapFullscreenImageTextCentered = new Rect(0, 0, 0, 0);

    private static float mapFullscreenImageSize = 64;

    void OnGUI()
    {

        GUI.skin = GlobalData.textSkin;
        GUI.DrawTexture(mapFullscreenImage, mapLoadingImageBackground);
        GUI.DrawTexture(mapFullscreenImageTextCentered, mapImageTextImage);

    }

    void Awake()
    {
        mapFullscreenImage = new Rect(0, 0, Screen.width, Screen.height);
        // At 1200x600 the text image starts at (50, 100) and is 600 wide and 75 high.
        mapFullscreenImageTextCentered = new Rect(Screen.width / 24, Screen.height / 6, Screen.width - Screen.width / 2, Screen.height / 8);
        // The time scale is reset to defaultTimeScale so that Time.time advances and the delay in
        // Update can elapse.
        Time.timeScale = GlobalData.defaultTimeScale;
        startTime = Time.time;
		Resources.UnloadUnusedAssets ();
    }
    void Update()
    {
		if (Time.time - startTime > 1) {
			Application.LoadLevel (GlobalData.CurrenLevelString);
			// Additive loading keeps the target scene's objects and adds levelMap to it.
			Application.LoadLevelAdditive ("levelMap");
		}
    }
}

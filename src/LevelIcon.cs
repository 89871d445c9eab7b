/*
 * Draws a level-select icon over this object's projected position: shadow, atlas icon, award
 * strip, up to three stars and a lock when locked. Start takes the level index from the name's
 * last digit, fills the UV list, loads textures, finds the camera and reads saved progress; OnGUI
 * then lays the pieces out each frame. Static rects and textures are shared by every icon.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelIcon: MonoBehaviour 
{
	private Rect imageBarUI = new Rect(0, 0, 0, 0);
	private static Rect imageBarUIRect = new Rect(0, 0, 0, 0);
	private static Rect imageBarUIShadowRect = new Rect(0, 0, 0, 0);
	
	private static Texture2D LockImage;
	private static Rect imageBarUILockedRect = new Rect(0, 0, 0, 0);
	
	private float healthBarPosX = Screen.width/16;
	private float healthBarPosY = Screen.height/16;
	private float healthBarSizeX = Screen.width/8;
	/// <summary>
	/// Based on width, so the icon's height of twice this equals its width: 1920 wide gives 240 by
	/// 240.
	/// </summary>
	private float healthBarSizeY = Screen.width/16;

	private float shadowOffset = Screen.width/32;		
	
	private float LockPosX = Screen.width/8;
	private float LockPosY = Screen.height/8;
	private float LockSizeX = Screen.width/8;
	private float LockSizeY = Screen.width/8;
	
	/// <summary>
	/// Start sets x to a sixteenth of the width, half the icon width, centering the icon on the
	/// point.
	/// </summary>
	private float uiOffsetx = 32;
	private float uiOffsety = -32;
	
	/// <summary>
	/// One atlas cell per level index; Start adds ten, so the index must be 0 to 9.
	/// </summary>
	public List<Rect> iconUvArray = new List<Rect>();
	private static Texture2D mapButtonTexture;
	private static Texture2D mapButtonShadowTexture;
	
	private static Rect awardsUvRect = new Rect(0.75f, 0.935f, 0.25f, 0.0675f);
	private static Rect imageBarAwardsRect = new Rect(0, 0, 0, 0);
	
	private static Texture2D mapButtonStarTexture;
	
	private static Rect imageBarAwardsStarUVRect = new Rect(0, 0, 1, 1);
	private static Rect imageBarAwardsStarRect = new Rect(0, 1, 0, 1);

	private Vector3 uiLabelPos;

    public bool levelUnlocked = false;
	
	private Camera cameraComponent;
	
	private int thislevel = 0;
	
	private int showStars = 0;
	private int levelScore = 0;

	private string debugtext = "";

	void OnGUI()
	{
		// Higher depth draws behind lower, so GUI with depth below 9 lies over these icons.
		GUI.depth = 9;
			// Screen points count y up from the bottom and GUI rects down from the top, hence the
			// Screen.height subtractions.
			uiLabelPos = cameraComponent.WorldToScreenPoint(transform.position);

				//healthbar icon
				imageBarUIRect.x = uiLabelPos.x - uiOffsetx;
				imageBarUIRect.y = Screen.height - uiLabelPos.y - healthBarPosY - healthBarPosY;
				
				// Rect is a struct, so this copies; at 1920 wide the shadow is 45 wider and 120
				// taller than the icon.
				imageBarUIShadowRect = imageBarUIRect;
				imageBarUIShadowRect.width += shadowOffset*0.75f;
				imageBarUIShadowRect.height += shadowOffset*2;
				
				GUI.DrawTexture(imageBarUIShadowRect, mapButtonShadowTexture);
				
				GUI.DrawTextureWithTexCoords(imageBarUIRect, mapButtonTexture, iconUvArray[thislevel], false);
				
				//levels that are below this have stars that correspond to its performance
				
				imageBarAwardsRect = imageBarUIRect;
				imageBarAwardsRect.y += imageBarUIRect.height;
				imageBarAwardsRect.height = healthBarPosY;
				
				GUI.DrawTextureWithTexCoords(imageBarAwardsRect, mapButtonTexture, awardsUvRect, false);
				
				//star icons for awards
				//anchored + offset
				imageBarAwardsStarRect = imageBarAwardsRect;
				// For a 240-wide icon the first star starts 40 in and each is about 52 square.
				imageBarAwardsStarRect.x += imageBarUIRect.width/6;
				imageBarAwardsStarRect.y += imageBarUIRect.height/32;
				imageBarAwardsStarRect.height = imageBarUIRect.width/4.6f;
				imageBarAwardsStarRect.width = imageBarUIRect.width/4.6f;
				
				//star 1
				if(showStars >= 1)
				{
					GUI.DrawTextureWithTexCoords(imageBarAwardsStarRect, mapButtonStarTexture, imageBarAwardsStarUVRect);
				}
				//star 2
				imageBarAwardsStarRect.x += imageBarUIRect.height/32 + imageBarUIRect.width/4.75f;
				// Stars add up: 2 draws the first two, 0 none, and anything above 3 still three.
				if(showStars >= 2)
				{
					GUI.DrawTextureWithTexCoords(imageBarAwardsStarRect, mapButtonStarTexture, imageBarAwardsStarUVRect);
				}
				//star 3
				imageBarAwardsStarRect.x += imageBarUIRect.height/32 + imageBarUIRect.width/5;
				if(showStars >= 3)
				{
					GUI.DrawTextureWithTexCoords(imageBarAwardsStarRect, mapButtonStarTexture, imageBarAwardsStarUVRect);
				}

				if(levelUnlocked == false)
				{
					imageBarUILockedRect.x = uiLabelPos.x - uiOffsetx;
					imageBarUILockedRect.y = Screen.height-uiLabelPos.y-LockPosY;
					imageBarUIRect.y = Screen.height-uiLabelPos.y-LockPosY;
					GUI.DrawTexture(imageBarUILockedRect, LockImage);
				}
	}

	void Start() 
	{
		// "Level003" gives 3, "Level999" gives 9; a name not ending in a digit makes int.Parse
		// throw.
		string lastChar = name.Substring(name.Length - 1);
		thislevel = int.Parse(lastChar);

		//main level uv icon
		iconUvArray.Add(new Rect(0, 0, 0.25f, 0.25f) );
		iconUvArray.Add(new Rect(0, 0.25f, 0.25f, 0.25f) );
		iconUvArray.Add(new Rect(0, 0.5f, 0.25f, 0.25f) );
		iconUvArray.Add(new Rect(0, 0.75f, 0.25f, 0.25f) );
		iconUvArray.Add(new Rect(0.25f, 0, 0.25f, 0.25f) );
		iconUvArray.Add(new Rect(0.25f, 0.25f, 0.25f, 0.25f) );
		iconUvArray.Add(new Rect(0.25f, 0.5f, 0.25f, 0.25f) );
		iconUvArray.Add(new Rect(0.25f, 0.75f, 0.25f, 0.25f) );
		iconUvArray.Add(new Rect(0.5f, 0.75f, 0.25f, 0.25f) );
		iconUvArray.Add(new Rect(0.5f, 0.5f, 0.25f, 0.25f) );
		
		GetComponent<Renderer>().enabled = false;
		
		uiOffsetx = Screen.width/16;
		uiOffsety = Screen.height/16;
		
		// uiLabelPos is still zero here, so these set only sizes; OnGUI fills in positions.
		imageBarUIRect = new Rect(uiLabelPos.x - uiOffsetx, Screen.height-uiLabelPos.y - healthBarPosY, healthBarSizeX, healthBarSizeY*2);
		imageBarUILockedRect = new Rect(uiLabelPos.x - uiOffsetx, Screen.height-uiLabelPos.y-LockPosY, LockSizeX, LockSizeY);
		
		imageBarAwardsRect = new Rect(uiLabelPos.x - uiOffsetx, Screen.height-uiLabelPos.y - healthBarPosY, healthBarSizeX, healthBarSizeY*2);
		imageBarAwardsStarRect = new Rect(uiLabelPos.x - uiOffsetx, Screen.height-uiLabelPos.y - healthBarPosY, healthBarSizeX, healthBarSizeY*1.5f);
		
		LockImage = Resources.Load("UI/UIgraphics/lock") as Texture2D;
		mapButtonTexture = Resources.Load("UI/UIgraphics/mission_icons") as Texture2D;
		mapButtonShadowTexture = Resources.Load("UI/UIgraphics/map_shadow") as Texture2D;
		mapButtonStarTexture = Resources.Load("UI/UIgraphics/starGold") as Texture2D;

		// Find returns null without an object named Main Camera, and this line then throws.
		cameraComponent = GameObject.Find("Main Camera").GetComponent<Camera>();
		
		levelUnlocked = getSaveData();
	}
	
	private bool getSaveData()
	{
		// Unlocked when the Locked key reads 0, including a key never written; Level000 and
		// Level999 unlock regardless.
		bool unlocked = false;
		
		//load level data
		if(PlayerPrefs.GetInt(transform.name + "Locked") == 0)
		{
			unlocked = true;
			showStars = PlayerPrefs.GetInt(transform.name + "Stars");
			levelScore = PlayerPrefs.GetInt(transform.name + "Score");
		}

		if(transform.name == "Level000")
		{
			unlocked = true;
			showStars = PlayerPrefs.GetInt(transform.name + "Stars");
			levelScore = PlayerPrefs.GetInt(transform.name + "Score");
		}

		if(transform.name == "Level999")
		{
			unlocked = true;
			// Level999 reads the LevelSchool keys rather than keys built from its own name.
			showStars = PlayerPrefs.GetInt("LevelSchoolStars");
			levelScore = PlayerPrefs.GetInt("LevelSchoolScore");
		}
		
		return unlocked;
	}
}

/*
 * Shows smoothed frame time and frame rate as yellow top-right text: Update smooths, OnGUI
 * formats.
 */
using UnityEngine;

public class FPS : MonoBehaviour
{
	private int w;
	private int h;

	private GUIStyle style;
	private Rect rect;

	private float msec;
	private float fps;
	private string text;
	private float deltaTime = 0.0f;
 
 
	void Start()
	{
	}
	
    	void Update()
    	{
		// Moves a tenth of the way toward each new frame time: 0.020 then a 0.030 frame gives
		// 0.021.
		deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
	}
 
	void OnGUI()
	{
		w = Screen.width;
		h = Screen.height;
 
		style = new GUIStyle();
 
		rect = new Rect(0, 0, w, h * 2 / 100);
		style.alignment = TextAnchor.UpperRight;
		style.fontSize = h * 2 / 100;
		style.normal.textColor = new Color (1.0f, 1.0f, 0.0f, 1.0f);
		msec = deltaTime * 1000.0f;
		fps = 1.0f / deltaTime;
		
		text = string.Format("{0:0.0} ms ({1:0.} fps)", msec, fps);
		
		GUI.Label(rect, text, style);
	}
}

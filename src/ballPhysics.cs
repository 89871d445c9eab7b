/*
 * Keeps a rigidbody ball inside a rectangle taken from two marker objects, tracks single and
 * double clicks of the primary button, and can grow or shrink the ball while moving its child
 * objects outward or inward. Start must run first: it finds the camera used for click rays, reads
 * the bounds, and records the default color. When a marker is missing, its bounds keep their
 * defaults of -1 and 1, and a warning line is added that OnGUI draws. Each frame, Update checks
 * for clicks before it clamps the position. The click flags are static, so every instance shares
 * them.
 */
using System;
using UnityEngine;
using GoogleMobileAds.Api;

public class ballPhysics : GlobalData
{
	public float myWeight = 1f;
	public float fireForce;

    public bool mousePressed;  
    public Vector3 mouseStartPosition;
    public Vector3 mouseEndPosition;

    public Vector3 heading;			// Vector from Me to Target
    public float distance;			// Actual distance				
    public Vector3 direction;		// Normalized vector from Me to target

    Vector2 tempMousePos;
    public int clingersMerged;
    private float cameraBoundXLeft = -1.0f;
	private float cameraBoundXRight = 1.0f;
	private float cameraBoundYHigh = 1.0f;
	private float cameraBoundYLow = -1.0f;

	private float tempRandomFloat;
	private Vector3 TempAngleVector;
	private bool childremoved = false;
	private Camera cameraComponent;
	private Ray vRayNow;
	private Vector3 mouseNowPosition;
	private Vector3 vRayPlayerObject;
	private Ray vRayEnd;
	private Ray vRayStart;
	private Vector2 direction2D;
	private Color colourChange;
	private Vector3 velocityVector;
	private string warningtext = string.Empty;

	  private void OnGUI () 
	  {
			// Text appears only when Start has appended at least one missing-marker line.
			if (warningtext != string.Empty)
			{
				// The label covers the middle half of the screen; on 800x600 it starts at
				// (200,150) and is 400x300. The rich-text tag draws it in black.
				GUI.Label(new Rect(Screen.width/4, Screen.height/4, Screen.width/2, Screen.height/2), "<color=black>"+warningtext+"</color>"  );
			}
	  }

	void OnCollisionEnter(Collision other)
	{
		// check for hard enough hit
		if (other.relativeVelocity.magnitude > 17f )
		{
			// Only impacts with a relative speed above 17 reach hardHit.
			hardHit ( other.relativeVelocity.magnitude);
		}
    }

    public void hardHit(float magnitude)
	{
	}

	// Use this for initialization
	void Start ()
	{
		// The scene must contain an object named "Main Camera"; getDoubleClick later casts rays
		// from it.
		cameraComponent = GameObject.Find("Main Camera").GetComponent<Camera>();

		// Each missing marker adds two warning lines, one for each bound it would have supplied.
		if (GameObject.Find ("cameraBoundsTopLeft") == null)
		{
			warningtext+="cameraBoundXLeft not defined\n";
		}
		if (GameObject.Find ("cameraBoundsBottomRight") == null)
		{
			warningtext+="cameraBoundXRight not defined\n";
		}
		if (GameObject.Find ("cameraBoundsTopLeft") == null)
		{
			warningtext+="cameraBoundYHigh not defined\n";
		}
		if (GameObject.Find ("cameraBoundsBottomRight") == null)
		{
			warningtext+="cameraBoundYLow not defined\n";
		}

		// The top-left marker supplies the left x and upper y, and the bottom-right marker
		// supplies the right x and lower y.
		if (GameObject.Find ("cameraBoundsTopLeft") != null)
		{
			cameraBoundXLeft = GameObject.Find("cameraBoundsTopLeft").transform.position.x;
			cameraBoundYHigh = GameObject.Find("cameraBoundsTopLeft").transform.position.y;
		}
		if (GameObject.Find ("cameraBoundsBottomRight") != null)
		{
			cameraBoundXRight = GameObject.Find("cameraBoundsBottomRight").transform.position.x;
			cameraBoundYLow = GameObject.Find("cameraBoundsBottomRight").transform.position.y;
		}
		myDefaultColor=this.gameObject.GetComponent<Renderer>().material.color;

	}
	
	// Update is called once per frame
	void Update ()
	{
    getDoubleClick();
    CheckPlayerBounds ();
	}

  private Vector3 NewScale = new Vector3 (3.0f, 3.0f, 3.0f);
  private Vector3 myMaxScale = new Vector3 (3.0f, 3.0f, 3.0f);
  private Vector3 myMinScale = new Vector3 (0.5f, 0.5f, 0.5f);
  private Color myDefaultColor = new Color (0.5f, 0.5f, 0.5f);

	/// <summary>
	/// Adds scaleValue to every axis, then clamps by comparing x only: 2.8 + 0.5 = 3.3 snaps to
	/// (3,3,3), and 0.7 - 0.4 = 0.3 snaps to (0.5,0.5,0.5).
	/// </summary>
	public void newScale(float scaleValue)
	{
		NewScale = this.transform.localScale;

		NewScale.x += scaleValue;
		NewScale.y += scaleValue;
		NewScale.z += scaleValue;

		if (NewScale.x >= myMaxScale.x) 
			NewScale = myMaxScale;

		if (NewScale.x <= myMinScale.x)
			NewScale = myMinScale;

		this.transform.localScale = NewScale;

		// Move the attached clingers outwards to make them look like radiations....kind of...
		NewScale = new Vector3 (.2f,.2f,.2f);
		// The children are copied first because unparenting them inside the loop would change
		// childCount and the child indices.
		Transform[] children = new Transform[this.transform.childCount];
		for (int i = 0; i < children.Length; i++)
			children[i] = this.transform.GetChild(i);
		foreach (Transform child in children) 
		{
			child.transform.parent = null;
			// The negated direction points from the ball to the child, so a positive scaleValue
			// pushes the child outward by scaleValue world units, and a negative one pulls it
			// inward.
			child.transform.Translate (-directionToPlayer (child.transform.position) * scaleValue, Space.World);
			child.transform.parent = this.transform;
		}
	}

	/// <summary>
	/// Returns a unit vector from otherPosition toward this ball; Unity returns the zero vector
	/// when the two positions coincide.
	/// </summary>
	Vector3 directionToPlayer(Vector3 otherPosition)
  	{
    return (this.transform.position - otherPosition).normalized; 

  	}



	/// <summary>
	/// Because of the else-if chain, only one violated bound is corrected per frame. For example, x
	/// = -1.3 with a left bound of -1 becomes -1, and an x velocity of -4 becomes 4, so the ball
	/// bounces back inside.
	/// </summary>
	public void CheckPlayerBounds()
	{
		if (this.transform.position.x < cameraBoundXLeft)
		{
			velocityVector = this.transform.position;
			velocityVector.x = cameraBoundXLeft;
			this.transform.position= velocityVector;

			// A Rigidbody must be attached.
			velocityVector = this.gameObject.GetComponent<Rigidbody>().velocity;
			velocityVector.x = -velocityVector.x;
			this.gameObject.GetComponent<Rigidbody>().velocity = velocityVector;

		}
		else if (this.transform.position.x > cameraBoundXRight)
		{
			velocityVector = this.transform.position;
			velocityVector.x = cameraBoundXRight;
			this.transform.position= velocityVector;

			velocityVector = this.gameObject.GetComponent<Rigidbody>().velocity;
			velocityVector.x = -velocityVector.x;
			this.gameObject.GetComponent<Rigidbody>().velocity = velocityVector;

		}
		else if (this.transform.position.y > cameraBoundYHigh)
		{
			velocityVector = this.transform.position;
			velocityVector.y = cameraBoundYHigh;
			this.transform.position= velocityVector;

			velocityVector = this.gameObject.GetComponent<Rigidbody>().velocity;
			velocityVector.y = -velocityVector.y;
			this.gameObject.GetComponent<Rigidbody>().velocity = velocityVector;

		}
		else if (this.transform.position.y < cameraBoundYLow)
		{
			velocityVector = this.transform.position;
			velocityVector.y = cameraBoundYLow;
			this.transform.position= velocityVector;

			velocityVector = this.gameObject.GetComponent<Rigidbody>().velocity;
			velocityVector.y = -velocityVector.y;
			this.gameObject.GetComponent<Rigidbody>().velocity = velocityVector;

		}
	}

	// Double click section
	public static bool doubleclick=false;
  /// <summary>
  /// Both flags are static and shared by every instance.
  /// </summary>
  public static bool singleclick=false;
  private float lastClickTime = 0;
  /// <summary>
  /// Window in seconds between two presses that counts them as a double click.
  /// </summary>
  private float catchTime = 0.25f;
	private Ray ray;
	private RaycastHit hit;


 	/// <summary>
 	/// Presses at 1.00 s and 1.20 s are 0.20 s apart, which is less than 0.25, so the second is a
 	/// double click. lastClickTime updates on every press, so a third quick press also counts as a
 	/// double. Once 0.25 s passes with no press, both flags clear.
 	/// </summary>
 	public bool getDoubleClick(){
    if(Input.GetButtonDown("Fire1")){
      if( (Time.time - lastClickTime) < catchTime ){
        doubleclick = true;
        singleclick = false;
        // The ray starts at the camera and passes through the current mouse position.
        ray = cameraComponent.ScreenPointToRay(Input.mousePosition);

        if (Physics.Raycast(ray, out hit))
        {

        }
      }else{
        doubleclick = false;
        singleclick = true;
      }
      lastClickTime = Time.time;
    }
    if(Time.time - lastClickTime > catchTime)
    {      
      doubleclick=false;
      singleclick=false;
    }
    return doubleclick;
  }
}

using UnityEngine;
//
// Class: PickUp
//
// Summary: Manages objects which give health, ammo etc.
//			Destroys or respots in x seconds for new life.
//
public class PickUp : MonoBehaviour
{
	// 
	// Group: Variables
	public string type = "Health";	// Type of power up, only health works.
	public float amount = 25;		// Amount of power up given.
	private bool respot;			// True if respotting active.
	public float respotAfterSeconds = 10;	// Respot in Y seconds, 0 is forever.
	private float internalSleepTime = 10;	// Internal timer to compare.
	private Color oldcolor;					// Old color storage.
	private bool fadein;					// True if a transparent object fading in.
	//
	// Function: OnTriggerEnter
	//
	// Summary: Called when the Collider other enters the trigger.
	// Parameters: 1st parameter is the object which is coming into the trigger.
	//
	void OnTriggerEnter (Collider other)
	{
		// Only the player collects pickups; other colliders pass through.
		if(other.gameObject == GlobalData.playerObject){
			if(type == "Health") {
				GlobalData.playerHealth += amount;
			}
			
			// respotAfterSeconds of 0 removes the pickup for good instead of respawning it.
			if(respotAfterSeconds == 0){
				Destroy (gameObject);
			}else{
				// The collider is disabled at once so the pickup cannot be collected again while
				// hidden.
				GetComponent<Collider>().enabled = false;
				fadeMaterialOut();

				internalSleepTime = Time.time;
				respot = true;
			}
		}
	}
	//
	// Function: Update
	//
	// Summary: Called once per frame.
	//
	void Update ()
	{
		// Becomes true once respotAfterSeconds have passed since collection; the renderer is
		// enabled every frame until the fade ends.
		if(respot && ((Time.time-respotAfterSeconds) > internalSleepTime)){
			GetComponent<Renderer>().enabled = true;
			fadein = true;
		}
		if(fadein) {
			fadeMaterialIn();
		}	
	}

	private void fadeMaterialOut () {
		oldcolor = transform.GetComponent<Renderer>().material.color;
		oldcolor.a = 0.0f;
		transform.GetComponent<Renderer>().material.color = oldcolor;
		GetComponent<Renderer>().enabled = false;
	}
	
	private void fadeMaterialIn () {
		oldcolor = transform.GetComponent<Renderer>().material.color;
		// Alpha rises by 1 per second, so the fade in takes about one second from zero.
		oldcolor.a += 1 * Time.deltaTime;
		transform.GetComponent<Renderer>().material.color = oldcolor;
		if(oldcolor.a >= 1) {
			GetComponent<Collider>().enabled = true;
			respot = false;
			fadein = false;
		}
	}

}

/*
 * Hazard that subtracts damage from the shared player health on contact and can push the player
 * away. With removeOnTouched set, it disables its collider and fades out. It then either reappears
 * respotAfterSeconds later or, if that value is zero, destroys itself.
 */
using UnityEngine;

public class DamagePlayer : MonoBehaviour {

	public float damage=10f;
	public bool removeOnTouched;
	public bool fadeIfRemove=true;
	public float respotAfterSeconds=5f;
	private float internalSleepTime = 5f;
	private bool active = true;
    public float explosiveForce;
	
	private bool startFade;
	private bool respotEnabled;
	private bool fadein;

	private Color oldcolor;
	
	void OnCollisionEnter(Collision other){
		if (other.gameObject == GlobalData.playerObject && active) {
			GlobalData.playerHealth-=damage;
            if (explosiveForce != 0)
            {
                // Both the force and the radius are scaled by ten around the first contact point,
                // and the player needs a Rigidbody.
                other.gameObject.GetComponent<Rigidbody>().AddExplosionForce(explosiveForce*10,other.contacts[0].point,explosiveForce*10);
            }
			if(removeOnTouched){
				GetComponent<Collider>().enabled=false;
				startFade=true;
			}
		}
	}

	// Use this for initialization
	void Start () {
		if (respotAfterSeconds != 0) {
			respotEnabled=true;		
		}
	
	}
	
	// Update is called once per frame
	void Update () {
		if(startFade){
			if(fadeIfRemove){
				fadeMaterialOut();
				active = false;
			}else{
				if(respotEnabled){
					// internalSleepTime holds the moment the fade-out ended. With 5 s set and a
					// fade that ends at t=12, the fade-in starts after t=17.
					if(Time.time-respotAfterSeconds > internalSleepTime){
						fadein=true;
						startFade=false;
                        GetComponent<Renderer>().enabled = true;
					}
				}else{
					Destroy(gameObject);
				}
			}
		}
		if (fadein) {
			fadeMaterialIn();
		}
	}

	private void fadeMaterialOut(){
		oldcolor = transform.GetComponent<Renderer>().material.color;
		// Alpha falls by one per second, so a full fade takes about one second.
		oldcolor.a -= 1f * Time.deltaTime;
		transform.GetComponent<Renderer>().material.color = oldcolor;
		if (oldcolor.a <= 0) {		
			internalSleepTime=Time.time;
			// Clearing fadeIfRemove moves Update to its respawn-or-destroy branch on the next
			// frame.
			fadeIfRemove=false;
            GetComponent<Renderer>().enabled = false;
		}
	}
	private void fadeMaterialIn(){
		oldcolor = transform.GetComponent<Renderer>().material.color;
		oldcolor.a += 1f * Time.deltaTime;
		transform.GetComponent<Renderer>().material.color = oldcolor;
		if (oldcolor.a >= 1) {		
			fadein=false;
			fadeIfRemove=true;
			active=true;
            GetComponent<Collider>().enabled=true;
		}
	}
}

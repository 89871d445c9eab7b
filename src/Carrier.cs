/*
 * Controls the carrier ship. It bobs back and forth on a four-second cycle, and once its health is
 * negative it scores the loss, starts the game-over timer, drifts, sinks and turns, then destroys
 * itself below y -10. Trigger callbacks crash planes tagged "zero" that hit it while active, and
 * switch crashing planes that leave past the bow or stern, below y -3, into sinking.
 * generateDamage takes damage only from new hit ids, while the carrier is alive and the player is
 * still alive.
 */
using UnityEngine;

public class Carrier : MonoBehaviour {
	
	public float maxHealth = 1000;
	public float unitHealth = 1000;
	
	private int status = 1;
	public int numberOfStates = 1;
	private int oldStatus;
	private bool statusChange;
	
	public bool active = false;
	/// <summary>
	/// Sets the yaw rate while sinking: -(hitDirection / 50) * 10 degrees a second, so 1 gives -0.2
	/// degrees a second.
	/// </summary>
	public float hitDirection = 1;
	
	private float oldUniqueId;
	
	private Vector3 carrierfront;
	private Vector3 carrierrear;
	
	private float deactivateTimer;
	
	
	private void OnTriggerEnter(Collider other){
		
		if ( active ) {
			if(other.transform.GetComponent<weapons>() != null){
				if(other.transform.GetComponent<weapons>().type == 0){ //Bullets
	
				}
				if(other.transform.GetComponent<weapons>().type == 1){ //Rockets
				
				}
				
				if(other.transform.GetComponent<weapons>().type == 2){ //Bombs
				
				}
				
				if(other.transform.GetComponent<weapons>().type == 3){ //Missiles
				
				}
			}
		
			// While active, any plane tagged "zero" that touches the trigger gets a small
			// explosion and starts crashing.
			if ( other.gameObject.tag == "zero"){
				GameObject.Find("LevelGameData").GetComponent<ParticleManager>().CreateSmallExplosionParticleSystem(other.transform.position, -1);
				other.transform.GetComponent<zero>().crashPlane = true;
			}
		}
	}
	
	
	private void OnTriggerExit(Collider other){
		
		if ( other.gameObject == GlobalData.playerObject && GlobalData.playerObject.GetComponent<UserInput>().crashPlane == true ) {
			// Only planes that leave outside the deck's x range, from front to end, are moved to
			// sinking.
			if(other.transform.position.x < carrierfront.x || other.transform.position.x > carrierrear.x){
				if(transform.position.y < -3){
					GlobalData.playerObject.GetComponent<UserInput>().waterHitSpeed = GlobalData.playerObject.GetComponent<UserInput>().speed;
					GlobalData.playerObject.GetComponent<UserInput>().crashPlane = false;
					GlobalData.playerObject.GetComponent<UserInput>().sinkPlane = true;
				}
			}
		}
		
		if ( other.gameObject.tag == "zero" && other.transform.GetComponent<zero>().crashPlane == true ) {
			if(other.transform.position.x < carrierfront.x || other.transform.position.x > carrierrear.x){
				if(other.transform.position.y < -3){
					other.transform.GetComponent<zero>().waterHitSpeed = other.transform.GetComponent<zero>().speed;
					other.transform.GetComponent<zero>().crashPlane = false;
					other.transform.GetComponent<zero>().sinkPlane = true;
				}
			}
		}
	}
	
	void Start(){
		// Needs objects at Carrier/front and Carrier/end; their positions are copied once, so they
		// do not follow later movement.
		carrierfront = GameObject.Find("Carrier/front").transform.position;
		carrierrear = GameObject.Find("Carrier/end").transform.position;
		floatTimer = Time.time;
	}
	
	private Vector3 tempVector;
	private float floatTimer;
	
	void Update(){
	
		// Example: it moves forward at 0.01 units a second for 2 s, back for 2 s, and the timer
		// resets after 4 s.
		if (Time.time - floatTimer < 2f){
		
			transform.position += transform.forward * 0.01f * Time.deltaTime;
		}else{
		
			transform.position -= transform.forward * 0.01f * Time.deltaTime;
		}
		
		
		if (Time.time - floatTimer > 4f){
		
			floatTimer = Time.time;
		}
	
	
		// Runs every frame once health is below zero; scoreCalculated and carrierDestroyed make
		// the one-off steps happen once.
		if(unitHealth < 0){
		
			if(!scoreCalculated){
				GlobalData.processScore ( -GlobalData.scoreCarrier, "carrier" );
				scoreCalculated = true;
			}
		
			if ( GlobalData.carrierDestroyed == false ) {
				GlobalData.gameOverTimer = Time.time;
				GlobalData.carrierDestroyed = true;
			}
			
			
			// It drifts back 0.2 units a second and sinks 0.05 units a second, so from y 0 it
			// takes about 200 s to pass -10.
			transform.position += transform.forward * -0.2f * Time.deltaTime;
			
			tempVector = transform.position;
			tempVector.y -= 0.05f * Time.deltaTime;
			transform.position = tempVector;
			
			transform.Rotate(0, -( hitDirection / 50f) * 10f * Time.deltaTime , 0);
			transform.Rotate(-1f * Time.deltaTime , 0 , 0);
		
			if( transform.position.y < -10 ) {
				if ( GetComponent<MapObject>() != null ) {
					Destroy(GetComponent<MapObject>().MapIconObject.gameObject);
				}
				
				Destroy(gameObject);	
			}
		}
	}
	
	bool scoreCalculated = false;
	
	public void generateDamage( float damage, float uniqueId ){
		
		if ( unitHealth > 0 && oldUniqueId != uniqueId && GlobalData.playerHealth > 0) {
			oldUniqueId = uniqueId;
			// Health is not clamped here, so a large hit can take it below zero, which starts the
			// sinking in Update.
			unitHealth = unitHealth - damage;
		}
	}
}

/*
 * Runs a damageable structure that swaps between child models named state1, state2 and so on as it
 * is destroyed, and can also be a gun that fires bursts at the player. Start hides the later state
 * models, resolves the firing and trigger points and, for guns, copies health into enemyHealth and
 * adds to the level's score total. Update shoots when the player is close, forces destruction once
 * the parent sinks, and stops effects and makes one splash when the building itself sinks.
 * generateDamage lowers health and, at zero, advances one state per distinct hit id. On the last
 * state it adds fire and smoke, scores or penalizes, and updates the island.
 */
using UnityEngine;

public class Building : MonoBehaviour {

	/// <summary>
	/// Mirrors unitHealth only while hasGun is set; both Start and generateDamage keep it in step.
	/// </summary>
	public float enemyHealth;
	
	/// <summary>
	/// Copied from the starting unitHealth in Start, and taken from the parent island when the gun
	/// is destroyed.
	/// </summary>
	private float maxHealth;
	public float unitHealth = 500;
	public bool hasGun = false;
	
	/// <summary>
	/// One-based index of the visible child, read as "state" + status; it only rises, up to
	/// numberOfStates.
	/// </summary>
	private int status = 1;
	public int numberOfStates = 2;
	private int oldStatus;
	private bool statusChange;
	
	public Transform bulletPoint;
	public Transform triggerpoint;
	
	private float shootTimerReset = 3;
	private float shootTimerDefault = 3;
	/// <summary>
	/// Seconds between shots within a burst.
	/// </summary>
	private float shootTimerMachineGunDelay = 0.2f;
	/// <summary>
	/// Seconds after the last shot before the three-shot burst counter resets.
	/// </summary>
	private float shootMachineGunTimerReset = 3;
	
	private bool splashCreated = false;
	
	public bool hasShadow = false;
	
	public GameObject parentIsland;
	public GameObject childObject;
	
	void Start(){
		transform.gameObject.tag = "Building";
		
		// Needs children named shadow, state1 and state2; Find returns null for a missing child,
		// and reading gameObject from it throws.
		if(hasShadow){
			transform.FindChild("shadow").gameObject.layer = LayerMask.NameToLayer("ShadowLayer");
			transform.FindChild("state1").gameObject.layer = LayerMask.NameToLayer("ObjectLayer");
			transform.FindChild("state2").gameObject.layer = LayerMask.NameToLayer("ObjectLayer");
		}
		
		// Only renderers named state2 or state3 are hidden, so state1 stays visible at the start.
		Renderer[] rendererComponents = GetComponentsInChildren<Renderer>();
		
		for(int i = 0;i < rendererComponents.Length; i++)
		{
			if(rendererComponents[i].name == "state2" || rendererComponents[i].name == "state3") {
				rendererComponents[i].enabled = false;
			}
		}
		
		// Falls back to the building's own transform when no bulletpoint child exists;
		// triggerpoint below works the same way.
		if (bulletPoint == null) {
			if(transform.FindChild("bulletpoint") == null) {
				bulletPoint = transform;
			}
			else {
				bulletPoint = transform.FindChild("bulletpoint");
			}
		}
		
		if (triggerpoint == null) {
			if(transform.FindChild("triggerpoint") == null) {
				triggerpoint = transform;
			}
			else {
				triggerpoint = transform.FindChild("triggerpoint");
			}
		}
		
		// Only gun buildings add their bunker value to the level's total score.
		if ( hasGun ) {
			enemyHealth = unitHealth;
			GlobalData.levelScoreTotal += GlobalData.scoreBunker;
		}
		
		maxHealth = unitHealth;
		splashCreated = false;
	}
	
	void Update(){
		
		if ( hasGun ) {
			
			// sqrMagnitude is squared distance, so 25 means within 5 world units.
			if ( checkDistanceToPlayer() < 25f ) {
				processShootTimer();
			}
		}
		
		// If the parent sinks below y = -3, the remaining health is dealt as one hit each frame
		// until the final state is reached. oldUniqueId+1 always differs from the stored id, so the
		// state change is not taken for a duplicate hit.
		if ( status < numberOfStates && transform.parent != null) {
		
			if ( transform.parent.transform.position.y < -3) {
			
				generateDamage(unitHealth, oldUniqueId+1);
			}
		}
		
		if(transform.position.y<-3){
			myFireSystem.GetComponent<ParticleSystem>().emissionRate = 0;
			mySmokeSystem.GetComponent<ParticleSystem>().emissionRate = 0;
			// splashCreated limits the big splash to one per building, though emission is zeroed
			// every frame while it stays sunk.
			if(!splashCreated){
				GameObject.Find("LevelGameData").GetComponent<ParticleManager>().createBigSplash(transform.position);
				splashCreated = true;
			}
		}
	}
	
	/// <summary>
	/// Hit id that last advanced the state; at zero health, a repeat of the same id does not
	/// advance it again.
	/// </summary>
	float oldUniqueId;
	
	public void generateDamage( float damage, float uniqueId ){
		
		// Health drops on every call, even for a repeated id; only the state change is
		// deduplicated.
		unitHealth = unitHealth - damage;
		
		if ( hasGun ) {
			enemyHealth = unitHealth;
		}
		
		
		if ( unitHealth <= 0 ) {
		
			unitHealth = 0;
		
			// Example: health 500, hit of 300 with id 7 leaves 200; hit of 300 with id 8 clamps to
			// 0 and, since 8 differs, state1 gives way to state2.
			if ( oldUniqueId != uniqueId && status < numberOfStates ) {
				
				
				// Needs children named state{status} and state{status+1}, each with a Renderer.
				GameObject oldTarget = transform.Find("state" + status).gameObject;
				Renderer oldRenderer = oldTarget.GetComponent<Renderer>();
				oldRenderer.enabled = false;
				
				GameObject newTarget = transform.Find("state" + (status+1)).gameObject;
				Renderer newRenderer = newTarget.GetComponent<Renderer>();
				newRenderer.enabled = true;
				
				
				oldUniqueId = uniqueId;
				
				
				if ( status < numberOfStates ){
					status++;
				}
				
				
				// Reached once, on the call that moves status onto the last state.
				if ( status == numberOfStates ){
					//Ref for fire system for island
					GameObject.Find("LevelGameData").GetComponent<ParticleManager>().CreateFireParticleSystem(transform.position);
					myFireSystem = GameObject.Find("LevelGameData").GetComponent<ParticleManager>().getLastFireSmokeParticleSystem();
	
					GameObject.Find("LevelGameData").GetComponent<ParticleManager>().CreateBlackSmokeParticleSystem(transform.position);
					mySmokeSystem = GameObject.Find("LevelGameData").GetComponent<ParticleManager>().getLastBlackSmokeParticleSystem();		
					
					//Process score for this target
					if ( hasGun == true ) {
				
						// Clearing hasGun stops Update from shooting at the player.
						hasGun = false;
				
						GlobalData.processScore( GlobalData.scoreBunker, "bunker" );
				
				
						if ( parentIsland != null ) {
							parentIsland.GetComponent<Island>().reduceHealth ( maxHealth );
						}
				
					}else{
						//score penalty
						GlobalData.processPenalty( GlobalData.scoreBuilding, "building" );
					}
					
					//Remove any other child objects
					if ( childObject != null ) {
						Destroy(childObject);
					}
					
				}
			}
			
			//Remove map target
			if ( GetComponent<MapObject>() != null ) {
				gameObject.GetComponent<MapObject>().enabled = false;
				Destroy(GetComponent<MapObject>().MapIconObject.gameObject);
			}
			
		}
	}
	
	private float shootTimer;
	private int MachineGunBulletCount = 0;
	private float shootMachineGunTimer;
	
	private bool targetInSight;
	private bool allowShoot;
	
	private void processShootTimer(){
	
		if ( Time.time - shootTimer > shootTimerMachineGunDelay ) {
		
			shootTimer = shootTimerMachineGunDelay;
		
			// Example: after three shots about 0.2 s apart the count stays 3, and firing resumes
			// once 3 s have passed since the last shot.
			if ( MachineGunBulletCount < 3 ) {
				FireBullet();
				MachineGunBulletCount ++;
			}
			
			if ( Time.time - shootMachineGunTimer > shootMachineGunTimerReset ) {
				allowShoot = true;
				MachineGunBulletCount = 0;
			}
		}
	}
	
	private Vector3 shootAtPosition;
	
	private void FireBullet(){
		shootMachineGunTimer = Time.time;
		allowShoot = false;
		shootTimer = Time.time;
		shootAtPosition = GlobalData.playerObject.transform.position;
		
		// Aim is jittered by up to one unit in x and y around the player.
		shootAtPosition.x += Random.Range( -1f, 1f );
		shootAtPosition.y += Random.Range( -1f, 1f );
		
		// A shot whose jittered target lies below y -2.5 is skipped, but the burst count still
		// rises.
		if (shootAtPosition.y > -2.5f) {
			GameObject.Find("LevelGameData").GetComponent<ParticleManager>().shootBullet(bulletPoint.position, transform, 0, shootAtPosition);
		}
		
	}
	
	private float checkDistanceToPlayer(){
		return (GlobalData.playerObject.transform.position - transform.position).sqrMagnitude;
	}
	
	private Vector3 lastDirection;
	
	private GameObject myFireSystem;
    private GameObject mySmokeSystem;
}

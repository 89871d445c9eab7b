using UnityEngine;

/// <summary>
/// Pooled projectile: type 0 bullet, 1 bomb, 2 rocket, 3 torpedo, 4 flak. life holds the launch
/// time from Time.time, not a remaining duration, and every timeout compares Time.time - life
/// against it.
/// </summary>
public class weapons : MonoBehaviour
{
	public int type = 0;
	public float life = 0;
	public float speed = 0;
	public bool active = false;
	public Transform owner;
	private bool hitwater = false;
	
	public float defaultLife = 1;
	
	public float torpedoHeightTimer = 2;
	private bool sink = false;
	
	public Vector3 target = new Vector3(0, 0, 0);
	public float defaultSpeed = 3;
	
	public float damage = 25;
	public float defaultDamage = 10;
	public float sinktimer = 0;
	
	public float flakLifeTimer = 3;
	
	private float resetTimer = 0;
	public bool resetTimerSet = false;
	
	private bool torpedoArmed = false;
	private Vector3 resetPosToZero = new Vector3(0, 0, 0);
	private Quaternion resetRotToZero = Quaternion.identity;
	
	public float uniqueId = 1536235f;
	public int direction = 1;
	
	void OnTriggerEnter(Collider other)
	{
		// Hits are ignored until active is set, for the owner's own colliders, and once speed is
		// zero, so a projectile reset to zero speed stops reacting to triggers.
		if(active == true && other.transform.root != owner && other.transform.tag != "Particle" && speed > 0)
		{
			if(other.transform.root.tag == "Player")
			{
				GameObject.Find("LevelGameData").GetComponent<ParticleManager>().CreateSmallExplosionParticleSystem(transform.position, type);
				other.transform.root.GetComponent<UserInput>().generateDamage(damage, uniqueId);
				ResetParticleNow();
			}
			
			// The owner check keeps an aircraft's own kind from damaging each other; owner must be
			// set before launch or this line throws.
			if(other.transform.root.tag == "zero" && owner.GetComponent<zero>() == null)
			{
				GameObject.Find("LevelGameData").GetComponent<ParticleManager>().CreateSmallExplosionParticleSystem(transform.position, type);
				other.transform.root.GetComponent<zero>().generateDamage(damage, uniqueId, owner);
				ResetParticleNow();
			}
			
			if(other.transform.root.tag == "balloon" && owner.GetComponent<balloon>() == null)
			{
				GameObject.Find("LevelGameData").GetComponent<ParticleManager>().CreateSmallExplosionParticleSystem(transform.position, type);
				other.transform.root.GetComponent<balloon>().generateDamage(damage, uniqueId);
				ResetParticleNow();
			}
			
			if(other.transform.root.tag == "zeppelin" && owner.GetComponent<zeppelin>() == null)
			{
				GameObject.Find("LevelGameData").GetComponent<ParticleManager>().CreateSmallExplosionParticleSystem(transform.position, type);
				other.transform.root.GetComponent<zeppelin>().generateDamage(damage, uniqueId);
				ResetParticleNow();
			}
			
			// hitwater is only set here and is cleared on reset, so a projectile that touched
			// water keeps its water branch for every later trigger.
			if(other.transform.root.tag == "Water")
			{
				hitwater = true;
			}
			
			//weapon hit type
			if(other.transform.root.tag != "Player" && other.transform.root.tag != "Particle" && other.transform.root.tag != "zero" && other.transform.root.tag != "balloon" && other.transform.root.tag != "zeppelin")
			{
				//bullet
				if(type == 0)
				{
					if(hitwater)
					{
						GameObject.Find("LevelGameData").GetComponent<ParticleManager>().createTinySplash(transform.position);
						ResetParticleNow();
					}
					else 
					{
						ResetParticleNow();
					}
				}
				//bomb
				if(type == 1)
				{
					if(hitwater)
					{
						GameObject.Find("LevelGameData").GetComponent<ParticleManager>().createSmallSplash(transform.position);
						ResetParticleNow();
					}
					else 
					{
						GameObject.Find("LevelGameData").GetComponent<ParticleManager>().CreateExplosion(transform.position, damage, 1, "bomb");
						ResetParticleNow();
					}
				}
				//rocket
				if(type == 2)
				{
					//hitwater
					if(hitwater)
					{
						GameObject.Find("LevelGameData").GetComponent<ParticleManager>().createSmallSplash(transform.position);
						deactivateMissileParticles();
						// Rockets only start the delayed reset, so the object stays visible for up
						// to two more seconds until the check at the end of Update clears it.
						ResetParticle();
					}
					else 
					{
						GameObject.Find("LevelGameData").GetComponent<ParticleManager>().CreateExplosion(transform.position, damage, 1, "rocket");
						deactivateMissileParticles();
						ResetParticle();
					}
				}
				//torpedo
				if(type == 3)
				{
					//hitwater
					if(hitwater)
					{
						sinktimer = Time.time;
						
						GameObject.Find("LevelGameData").GetComponent<ParticleManager>().createSmallSplash(transform.position);

						activateTorpedoParticles();
						// On water the torpedo is not destroyed; it switches Update to its
						// underwater run and keeps going until timeout or ground contact.
						torpedoArmed = true;
						
						//only blow up if other.transform is ground
						if(other.transform.root.tag != "Water")
						{
							GameObject.Find("LevelGameData").GetComponent<ParticleManager>().CreateExplosion(transform.position, damage, direction, "torpedo");
							deactivateTorpedoParticles();
							ResetParticle();
							// ResetParticle is called first only for its mesh rotation reset;
							// ResetParticleNow then clears resetTimerSet and disables the object
							// straight away.
							ResetParticleNow();
						}
					}
					else if(other.transform.root.tag != "Water") //non water
					{
						GameObject.Find("LevelGameData").GetComponent<ParticleManager>().CreateExplosion(transform.position, damage, direction, "torpedo");
						deactivateTorpedoParticles();
						ResetParticle();
						ResetParticleNow();
						
						// This compares the collider's own object, not its root, so a hit on a
						// child collider of the carrier does not show the overlay.
						if(other.gameObject == GlobalData.playerCarrier)
						{
							GameObject.Find("mapDetails/MapCamera").GetComponent<mapRenderUI>().showTorpedoMapOverlay(Time.time);
						}
					}
				}
			}
		}
	}
	
	public void activateMissileParticles()
	{
		transform.FindChild("mesh/ParticlesMissileTrail").gameObject.SetActive(true);
	}
	
	public void deactivateMissileParticles()
	{
		transform.FindChild("mesh/ParticlesMissileTrail").gameObject.SetActive(false);
	}
	
	public void activateTorpedoParticles()
	{
		// emissionRate 10 versus 0 switches the trail on and off without stopping the particle
		// system.
		transform.FindChild("mesh/FX_Torpedo").gameObject.GetComponent<ParticleSystem>().emissionRate = 10;
	}
	
	public void deactivateTorpedoParticles()
	{
		transform.FindChild("mesh/FX_Torpedo").gameObject.GetComponent<ParticleSystem>().emissionRate = 0;
	}


	void Update() 
	{	
		if(active)
		{
			//Bullet
			if(type == 0 && speed > 0)
			{
				transform.position += transform.right * -speed * 2 * Time.deltaTime;
				
				// With defaultLife 1, a bullet launched at t=5.0 is recycled at the first frame
				// after t=6.0.
				if(Time.time - life > defaultLife)
				{
					ResetParticleNow();
				}
			}
			//Bomb
			if(type == 1 && speed > 0)
			{
				transform.position += transform.up * -speed * 1 * Time.deltaTime;
				transform.FindChild("mesh").Rotate(0, 0, 50 * Time.deltaTime);
				
				if(Time.time - life > defaultLife)
				{
					ResetParticleNow();
				}
				
				// Bombs accelerate by 0.01 per frame up to 5, so the fall speeds up faster at
				// higher frame rates.
				if(speed < 5)
				{
					speed += 0.01f;
				}
			}
			//Rocket
			if(type == 2 && speed > 0)
			{
				// During the first half of defaultLife a rocket moves 3x speed forward and drops;
				// after that it moves 2x and climbs or dives by direction.
				if(Time.time - life > defaultLife/2)
				{
					transform.position += transform.right * -speed * 2 * Time.deltaTime;
					//use direction or go up/down
					if(direction == 1)
					{
						transform.position += transform.up * -speed / 2 * Time.deltaTime;
					}
					else
					{
						transform.position += transform.up * speed / 2 * Time.deltaTime;
					}
				}
				else
				{
					transform.position += transform.right * -speed * 3 * Time.deltaTime;
					transform.position += transform.up * -speed / 2 * Time.deltaTime;
				}
				
				if(Time.time - life > defaultLife)
				{
					ResetParticleNow();
				}
			}
			//Torpedo
			//dive at an angle towards target
			//or explode when it hits target
			//torpedoes sink at an angle through the water for a while before corning at the target
		   	if(type == 3 && speed > 0)
			{
			    if(hitwater)
				{
					if(!sink)
					{
						//sink for 2 seconds
					    if(Time.time - sinktimer < 2)
					    {
					    	transform.position += transform.up * -speed * 0.25f * Time.deltaTime;
					    }
						//float back up to surface
					    else if(Time.time - sinktimer < 3)
					    {
					    	transform.position += transform.up * speed * 0.25f * Time.deltaTime;
					    }
						//charge forwards
						transform.position += transform.right * -speed * 2 * Time.deltaTime;

					}
					else
					{
						//sink and charge
						transform.position += transform.right * -speed * 1 * Time.deltaTime;
						transform.position += transform.up * -speed * 0.5f * Time.deltaTime;
					}
				    // This only starts the delayed reset; the check below for defaultLife calls
				    // ResetParticleNow in the same frame anyway.
				    if(Time.time - life > defaultLife)
					{
						ResetParticle();
					}
				}
				else
				{
					//fall downwards towards ground below it with no horizontal motion
					transform.position += transform.up * -speed * 1 * Time.deltaTime;
					
					//explode after torpedoHeightTimer
					if(Time.time - life > torpedoHeightTimer)
					{
						GameObject.Find("LevelGameData").GetComponent<ParticleManager>().createSmallSplash(transform.position);
						GameObject.Find("LevelGameData").GetComponent<ParticleManager>().CreateExplosion(transform.position, damage, 1, "torpedo");
						ResetParticle();
					}
				}
				
				//sinking
				if(Time.time - life > defaultLife * .75f)
				{
					if(type == 2)
					{
						deactivateMissileParticles();
					}
					if(type == 3)
					{
						deactivateTorpedoParticles();
					}
					sink = true;
					
					if(Time.time - life > defaultLife)
					{
						ResetParticleNow();
					}
				}
			}
			//flak shot
			if(type == 4 && speed > 0)
			{
				transform.position += transform.right * -speed * 2 * Time.deltaTime;
				
				//hits target and explodes at this
				if(Time.time - life > flakLifeTimer)
				{
					GameObject.Find("LevelGameData").GetComponent<ParticleManager>().CreateExplosion(transform.position, damage, 2, "flak");
					ResetParticleNow();
				}
			}
		
			//if resetTimerSet turns on then after a waiting for 2 seconds this is turned off
			if(resetTimerSet && Time.time - resetTimer > 2)
			{
				ResetParticleNow();
			}
		}
		else 
		{
			//wait 1 seconds before turning on to prevent collision with spawner
			if(Time.time - life > 1)
			{
				active = true;
			}
		}
	}
	
	/// <summary>
	/// Stops the particle, resets its rotation and starts the timer after which the particle is fully reset
	/// </summary>
	private void ResetParticle()
	{
		//turn on resetTimerSet
		resetTimer = Time.time;
		resetTimerSet = true;
		// Zero speed stops its movement and its triggers while it waits for the timer.
		speed = 0;
		// The eulerAngles set on the mesh right after gives the mesh rotation that counts.
		transform.rotation = resetRotToZero;
		transform.FindChild("mesh").transform.rotation = resetRotToZero;
		transform.FindChild("mesh").transform.eulerAngles = new Vector3(0, 0, 270);
	}
	
	/// <summary>
	/// Sets the particle's position and rotation data back to zero, turns off both the active boolz and resettimer boolz and changes the unityscript's activeness to false
	/// </summary>
	public void ResetParticleNow()
	{
		active = false;
		life = 0;
		speed = 0;
		transform.position = resetPosToZero;
		transform.rotation = resetRotToZero;
		transform.localEulerAngles = new Vector3(0,0,0);
		resetTimerSet = false;
		target = resetPosToZero;
		hitwater = false;
		torpedoArmed = false;
		sink = false;
		
		// Disabling the GameObject returns it to the pool; after this Update and OnTriggerEnter no
		// longer run until it is enabled again.
		gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Sets the particles position to zero and changes the script's activeness to false - allows the particle manager to do its resetting post algorithm
	/// </summary>
	public void ResetParticleFromManager()
	{
		transform.rotation = resetRotToZero;
		transform.FindChild("mesh").transform.rotation = resetRotToZero;
		transform.FindChild("mesh").transform.eulerAngles = new Vector3(0, 0, 270);
		ResetParticleNow();
	}
}

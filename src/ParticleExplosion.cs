/*
 * Pooled explosion trigger: while active, it damages buildings and runways it touches and, for the
 * torpedo type, ships and carriers, then resets itself. Update grows it each frame and resets it
 * once defaultLife seconds have passed since life, its start time. Damage falls with the squared
 * distance from the explosion centre.
 */
using UnityEngine;

public class ParticleExplosion : MonoBehaviour {

public float life;
public float extradamage;
public bool active;
private bool craterGenerated;
public float defaultLife = 1;
public float uniqueId = 153654240;

public float damage = 20;
public float size = 20;

private Vector3 resetPosToZero = new Vector3(0,0,0);
private Vector3 resetScaleToZero = new Vector3(0,0,0);
private Quaternion resetRotToZero = Quaternion.identity;
public float direction = 1f;
public string type = "bomb";



	void OnTriggerEnter(Collider other) 
	{
		// Roots tagged Particle are skipped so explosions do not hit one another.
		if (active && other.transform.root.tag != "Particle") 
		{

			if (other.transform.root.tag == "Building") 
			{
				other.transform.root.GetComponent<Building>().generateDamage(damageToUnit(other.gameObject), uniqueId);
				ResetParticle();
			}// building
			if (other.transform.root.tag == "runway") 
			{
				other.transform.root.GetComponent<Runway>().generateDamage(damageToUnit(other.gameObject), uniqueId);
				ResetParticle();
				}// runway

			// Only torpedoes hurt ships, and a root tagged Ship must carry a Destroyer component.
			if (type == "torpedo") 
			{
				if (other.transform.root.tag == "Ship") 
				{
					other.transform.root.GetComponent<Destroyer>().generateDamage(damageToUnit(other.gameObject), uniqueId);
					other.transform.root.GetComponent<Destroyer>().hitDirection = direction;
					ResetParticle();
				}
				else if (other.transform.root.tag == "Carrier") 
				{
					other.transform.root.GetComponent<Carrier>().generateDamage(damageToUnit(other.gameObject), uniqueId);
					other.transform.root.GetComponent<Carrier>().hitDirection = direction;
					ResetParticle();
				}
			}// ship
		}// if particle is active
	}// end function
	
	// Update is called once per frame
	void Update () {
		if(active)
		{

			// ResetParticle zeroes life, so the growth below is skipped this frame and the scale
			// stays zero.
			if(Time.time - life > defaultLife)
			{
				ResetParticle();
			}
			// applies growing effect
			if (life > 0) 
			{ 
				
				// The increase is added per frame, so growth depends on frame rate: at 60 frames
				// per second the scale rises by 1.5 each second.
				float scaleParticle = 0.025f;
				Vector3 scaled = new Vector3((transform.localScale.x + scaleParticle),(transform.localScale.y + scaleParticle),(transform.localScale.z + scaleParticle));
				
				transform.localScale = scaled;
			}

		}
	}// end function
	
	public void ResetParticle() 
	{
		life = 0;
		// Scale zero keeps a pooled particle invisible until it is rescaled.
		transform.localScale = resetScaleToZero;
		transform.position = resetPosToZero;
		transform.rotation = resetRotToZero;
		GetComponent<Renderer>().enabled = false;
		// To reuse the particle, the renderer must be re-enabled, the scale made nonzero, life set
		// to the current time and active set to true.
		active = false;
		craterGenerated = false;
		gameObject.SetActive(false);
	}
	
	private float damageToUnit(GameObject other) 
	{
		// damages unit
		Vector3 dist = other.transform.position - transform.position;
		// The base uses squared distance: at 6 units, 100 - 36 gives 64, and from 10 units on it
		// is clamped to 0, leaving only extradamage.
		float damage = (100 - dist.sqrMagnitude);
		if(damage < 0) {damage = 0;}
		damage += extradamage;
		return damage;
	}
	private float distanceToUnitObject(GameObject other) 
	{
		Vector3 dist = other.transform.position - transform.position;
		float playerDistanceToSpawn = dist.sqrMagnitude;
		
		if(playerDistanceToSpawn < 0) {playerDistanceToSpawn = 0;}
		
		
		Rigidbody objectbody = GetComponent<Rigidbody>();
		Vector3 pushDirection = other.transform.position - transform.position;
		pushDirection.y += 50;
		objectbody.AddForce (pushDirection);
		
		return playerDistanceToSpawn;
		
	}
}

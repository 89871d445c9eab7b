using UnityEngine;
//
// Class: UnitHealth
//
// Summary: 	Manages health of bullet target.
//			Used on all objects.
//
public class UnitHealth : MonoBehaviour {

	// Group: Variables
	public GameObject target;				// This game object.
	public float oldUniqueId;				// Old id of object are we hitting.
	public float unitHealth = 1000;			// Health how much?
	public string unitType = "human";			// Type no used yet.
	public string unitDamage = "none";		// Damage level no used yet.
	public float otherSizeForCollision= 3f;	// Size of collider for object to hit.
	public bool allowOnboard = true;		// Temporary hack used to see if is possibe to spawn inside destroyed planes.
	//
	// Function: setHealth
	//
	// Summary: Sets the health of this object.
	// Parameters: health - New health of this object.
	//	
	public void setHealth(float health) {
		unitHealth = health;
	}
	//
	// Function: decreaseHealth
	//
	// Summary: Decreases health of this object if was not hit already.
	// Parameters: 1st is damage given.
	//					2nd is the id of the object were hitting to compare with the old id.
	//	
	public void decreaseHealth(float damage, float uniqueId) {
		// A hit with the same id as the previous one is ignored, so one projectile damages once; a
		// different hit in between lets the first id count again.
		if (oldUniqueId!=uniqueId) {
			unitHealth -= damage;
			oldUniqueId = uniqueId;
		}
	}
	//
	// Function: gethealth
	//
	// Summary: Returns health.
	//	
	public float gethealth() {
		return unitHealth;
	}
	//
	// Function: sethealth
	//
	// Summary: Decreases health of an object by the damage given.
	//	
	public void sethealth(float damage) {
		// Despite its name this subtracts damage and skips the unique id check.
		unitHealth -= damage;
	}
	//
	// Function: getSizeForCollision
	//
	// Summary: Returns otherSizeForCollision.
	//	
	public float getSizeForCollision() {
		return otherSizeForCollision;
	}
}

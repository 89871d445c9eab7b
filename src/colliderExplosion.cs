/*
 * On its first collision with the player, applies an explosion force of strength power, centred at
 * the first contact point, with a radius also equal to power.
 */
using UnityEngine;

public class colliderExplosion : MonoBehaviour {


	bool triggered = false;

	public float power = 1000;
	void OnCollisionEnter(Collision other)
	{
		if (triggered == false)
		{
			if(other.gameObject ==GlobalData.playerObject)
			{
				other.gameObject.GetComponent<Rigidbody> ().AddExplosionForce (power,  other.contacts[0].point, power);
				triggered = true;
			}
		}
	}




}

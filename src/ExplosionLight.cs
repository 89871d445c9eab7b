/*
 * Flashes an explosion light: while active, its intensity grows 10% per frame for half of
 * defaultLife, then drops 25% per frame until the light is switched off.
 */
using UnityEngine;

public class ExplosionLight : MonoBehaviour {

public float life;
public bool active;
public float defaultLife = 2;

	// Update is called once per frame
	void Update () {
		if(active)
		{
			// life holds the start time.
			if(Time.time - life > defaultLife)
			{
				GetComponent<Light>().intensity = 0;
				active = false;
				life = 0;
				gameObject.SetActive(false);
			}
			if(Time.time - life < (defaultLife/2))
			{
				float scaling = GetComponent<Light>().intensity * 1.1f;
				GetComponent<Light>().intensity = scaling;
			}
			else
			{
				float scaling = GetComponent<Light>().intensity * 0.75f;
				GetComponent<Light>().intensity = scaling;
			}
		}
	}
}

/*
 * Times a particle effect: emission stops after ParticleLife seconds, and at three times that the
 * object is either destroyed after two seconds or deactivated for reuse. initialize restarts the
 * effect at a new position.
 */
using UnityEngine;

public class ParticleDetails : MonoBehaviour {

	public float ParticleStart;
	public float ParticleLife = 3f;
	public bool destroyParticleAfterUse;

	// Use this for initialization
	void Start () {
		ParticleStart = Time.time;
	}
	
	// Update is called once per frame
	void Update () {
		if (Time.time - ParticleStart > ParticleLife)
		{
			GetComponent<ParticleSystem>().emissionRate = 0;
		}
		if(destroyParticleAfterUse)
		{
			// With a life of 3, emission stops at 3 s and this branch triggers at 9 s.
			if (Time.time - ParticleStart > ParticleLife * 3)
			{
				Destroy(this.gameObject, 2.0f);
			}
		}else
		{
			if (Time.time - ParticleStart > ParticleLife * 3)
			{
                this.gameObject.SetActive(false);
			}
		}
		
		// The object is also switched off as soon as it falls below z -1, whatever its age.
		if (transform.position.z < -1)
        {
            this.gameObject.SetActive(false);
        }
	}

    public void initialize(float newLife, Vector3 newPos, float emissionRate)
    {
        transform.position = newPos;
        ParticleLife = newLife;
        ParticleStart = Time.time;
        GetComponent<ParticleSystem>().emissionRate = emissionRate;
        this.gameObject.SetActive(true);
    }
}

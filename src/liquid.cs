/*
 * Acts as a water trigger volume. When the player, or any object tagged zero, enters it, it makes
 * a big splash at that object, puts the plane into its sinking mode with the speed it hit the
 * water at, and stops its white smoke, black smoke and fire particles. The two checks are
 * independent, so each matching case runs on the same entry.
 */
using UnityEngine;

public class liquid : MonoBehaviour
{
    private Vector3 direction = new Vector3(0, -1, 0); 
    public float maxSinkSpeed = 7;
    private Vector3 currentVelocity;
    private Vector3 angularVelocity;
    private float sinkrate;

    void OnTriggerEnter(Collider other)
    {




        if (other.gameObject == GlobalData.playerObject)
        {

            GameObject.Find("LevelGameData").GetComponent<ParticleManager>().createBigSplash(GlobalData.playerObject.transform.position);

            // The sinking flag is set before waterHitSpeed is filled in, within the same call.
            GlobalData.playerObject.GetComponent<UserInput>().sinkPlane = true;
            GlobalData.playerObject.GetComponent<UserInput>().waterHitSpeed = GlobalData.playerObject.GetComponent<UserInput>().speed;
            // The vertical part is overwritten after copying, so every sink starts at -0.0125
            // whatever the plane's vertical speed was.
            GlobalData.playerObject.GetComponent<UserInput>().waterHitSpeed.y = -0.0125f;
            GlobalData.playerObject.transform.FindChild("body/ParticlesPlayerWhiteSmoke").gameObject.GetComponent<ParticleSystem>().emissionRate = 0;
            GlobalData.playerObject.transform.FindChild("body/ParticlesPlayerBlackSmoke").gameObject.GetComponent<ParticleSystem>().emissionRate = 0;
            GlobalData.playerObject.transform.FindChild("body/ParticlesPlayerFire").gameObject.GetComponent<ParticleSystem>().emissionRate = 0;


        }

       


        // Compared by tag, so any enemy plane tagged zero gets the same treatment, through its
        // zero component.
        if (other.gameObject.tag == "zero")
        {

            GameObject.Find("LevelGameData").GetComponent<ParticleManager>().createBigSplash(other.transform.position);

            other.transform.GetComponent<zero>().sinkPlane = true;
            other.transform.GetComponent<zero>().waterHitSpeed = other.transform.GetComponent<zero>().speed;
            other.transform.GetComponent<zero>().waterHitSpeed.y = -0.0125f;
            other.transform.transform.FindChild("body/ParticlesPlayerWhiteSmoke").gameObject.GetComponent<ParticleSystem>().emissionRate = 0;
            other.transform.transform.FindChild("body/ParticlesPlayerBlackSmoke").gameObject.GetComponent<ParticleSystem>().emissionRate = 0;
            other.transform.transform.FindChild("body/ParticlesPlayerFire").gameObject.GetComponent<ParticleSystem>().emissionRate = 0;


            
        }

    }

    void Start ()
    {
	
	}

    void Update ()
    {
	
	}
}

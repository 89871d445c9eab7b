/*
 * Plays the player's engine loop with a pitch that follows forward speed, and plays one-shot
 * effect sounds on other objects' AudioSources. Awake loads the effect clips from Resources. Start
 * finds the player and starts the engine loop only when GlobalData.audioState is on. Update keeps
 * the engine's volume and pitch current. playEffect picks a clip by name and scales its volume by
 * the squared distance to the player.
 */
using UnityEngine;
//
// Class: audioTest
//
// Summary: Looped sound for Player engine.
//
[RequireComponent(typeof(AudioSource))]
public class audioTest : MonoBehaviour {
	
	/// <summary>
	/// Reset to 0.3 in Start, so a value set in the Inspector is replaced.
	/// </summary>
	public float startingPitch = 0.3f;
	private AudioSource audioSourcePlayerEngine;
	private GameObject player;
	public AudioClip audioPlayerEngine;
	private float newPitch;
	private float newVolume;
	private float distanceToPlayer;
	private int randInt;
	/// <summary>
	/// Time of the last machine-gun sound, shared by every call on this component whatever the
	/// origin.
	/// </summary>
	private float mgtimer;
	
	private AudioClip Explosion1;
	private AudioClip Explosion2;
	private AudioClip Explosion3;
	private AudioClip SmallSplash;
	private AudioClip BigSplash;
	private AudioClip MG;
	private AudioClip MGHit;
	private AudioClip PlaneLoop;
	private AudioClip DropBomb;
	private AudioClip FireMissile;
	private AudioClip Skid;
	
	void Awake(){
		Explosion1 = Resources.Load("Audio/au_expl1") as AudioClip;
		Explosion2 = Resources.Load("Audio/au_expl2") as AudioClip;
		Explosion3 = Resources.Load("Audio/au_expl3") as AudioClip;
		SmallSplash = Resources.Load("Audio/au_mgwat") as AudioClip;	
		BigSplash = Resources.Load("Audio/bigsplash") as AudioClip;
		MG = Resources.Load("Audio/au_mgun") as AudioClip;	
		MGHit = Resources.Load("Audio/au_mghit") as AudioClip;	
		PlaneLoop= Resources.Load("Audio/corsairTurn") as AudioClip;	
		DropBomb= Resources.Load("Audio/bombdrop") as AudioClip;	
		FireMissile = Resources.Load("Audio/missileLaunch") as AudioClip;	
		Skid = Resources.Load("Audio/skid") as AudioClip;

	}

	/// <summary>
	/// Shared emitter, moved to the player's position when playEffect is called with additional set
	/// to 1.
	/// </summary>
	GameObject AudioAdditional;
	void Start () {

		audioSourcePlayerEngine = GetComponent<AudioSource>();
		player = GameObject.Find("Player");

		startingPitch = 0.3f;
		audioSourcePlayerEngine.pitch = startingPitch;

		// When audio is off, the engine source is muted and never started, and Update also does
		// nothing.
		if(GlobalData.audioState == true) {
			audioSourcePlayerEngine.mute = false;
			audioSourcePlayerEngine.Play();
		}else {
			audioSourcePlayerEngine.mute = true;
		}



		AudioAdditional = GameObject.Find("AudioListenerAdditional");
	}
	


	void Update () {
		if(GlobalData.audioState == true) {
			// Silent while Time.timeScale is 0, and back to half volume otherwise.
			if (Time.timeScale == 0) {
				audioSourcePlayerEngine.volume = 0;
			}else{
				audioSourcePlayerEngine.volume = 0.5f;
			}
			// During a forced turn newPitch keeps its last value; otherwise the pitch is 0.3 plus
			// a tenth of speed.x, e.g. a speed.x of 5 gives 0.8.
			if (player.GetComponent<UserInput>().forced_turn == 0) {
				newPitch = (player.GetComponent<UserInput>().speed.x)/10;
			}
			audioSourcePlayerEngine.pitch = startingPitch+newPitch;
		}
	}
	
	public void playEffect(string inputClip, GameObject origin, int additional) {
		if(GlobalData.audioState == true) {
			if (additional == 1) {
				// The origin passed in is replaced by the shared emitter, which is placed at
				// GlobalData.playerObject.
				origin = AudioAdditional;
				AudioAdditional.transform.position = GlobalData.playerObject.transform.position;
			}
			// Squared distance, so the cutoff of 100 means 10 units; e.g. 6 units gives 36 and a
			// volume of 0.64.
			distanceToPlayer = (player.transform.position - origin.transform.position).sqrMagnitude;
			
			if (distanceToPlayer > 100) {
				newVolume = 0;
			}else if (distanceToPlayer < 100){
				newVolume = 1-(distanceToPlayer/100);
			}
			if (newVolume > 0) {
				// Names must match exactly; an unknown name plays nothing, and the origin must
				// carry an AudioSource.
				if (inputClip == "MG") {
					// At most one machine-gun shot per second is heard.
					if ((Time.time-mgtimer) > 1) {
						origin.GetComponent<AudioSource>().clip = MG;
						origin.GetComponent<AudioSource>().PlayOneShot( origin.GetComponent<AudioSource>().clip, newVolume);
						mgtimer = Time.time;
					}
				}else if (inputClip == "Explosion") {
					// The integer overload excludes the upper bound, so values 1 to 3 pick one of
					// the three explosions with equal chance.
					randInt = Random.Range(1,4);
					if (randInt == 1) {
						origin.GetComponent<AudioSource>().clip = Explosion1;
					}else if (randInt == 2) {
						origin.GetComponent<AudioSource>().clip = Explosion2;
					}else {
						origin.GetComponent<AudioSource>().clip = Explosion3;
					}
					origin.GetComponent<AudioSource>().PlayOneShot( origin.GetComponent<AudioSource>().clip, newVolume);
				}else if (inputClip == "SmallSplash") {
					origin.GetComponent<AudioSource>().clip = SmallSplash;
					origin.GetComponent<AudioSource>().PlayOneShot( origin.GetComponent<AudioSource>().clip, newVolume);
				}else if (inputClip == "BigSplash") {
					origin.GetComponent<AudioSource>().clip = BigSplash;
					origin.GetComponent<AudioSource>().PlayOneShot( origin.GetComponent<AudioSource>().clip, newVolume);
				}else if (inputClip == "Flak") {
					// Plays whatever clip the origin's own AudioSource already holds.
					origin.GetComponent<AudioSource>().PlayOneShot( origin.GetComponent<AudioSource>().clip, newVolume);
				}else if (inputClip == "HitByMG") {
					origin.GetComponent<AudioSource>().clip = MGHit;
					origin.GetComponent<AudioSource>().PlayOneShot( origin.GetComponent<AudioSource>().clip, newVolume);
				}else if (inputClip == "PlaneLoop") {
					origin.GetComponent<AudioSource>().clip = PlaneLoop;
					origin.GetComponent<AudioSource>().PlayOneShot( origin.GetComponent<AudioSource>().clip, newVolume);
				}else if (inputClip == "DropBomb") {
					origin.GetComponent<AudioSource>().clip = DropBomb;
					origin.GetComponent<AudioSource>().PlayOneShot( origin.GetComponent<AudioSource>().clip, newVolume);
				}else if (inputClip == "FireMissile") {
					origin.GetComponent<AudioSource>().clip = FireMissile;
					origin.GetComponent<AudioSource>().PlayOneShot( origin.GetComponent<AudioSource>().clip, newVolume);
				}else if (inputClip == "Skid") {
					origin.GetComponent<AudioSource>().clip = Skid;
					origin.GetComponent<AudioSource>().PlayOneShot( origin.GetComponent<AudioSource>().clip, newVolume);
				}
			}
		}
	}
}

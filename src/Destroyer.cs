/*
 * Enemy ship that crashes planes touching it and sinks once its health goes negative. Start
 * detaches its children; generateDamage lowers unitHealth and reattaches them once it is below
 * zero, so Update's sinking motion carries them until the hull passes y = -10 and everything, map
 * icon included, is destroyed.
 */
using UnityEngine;
using System.Collections.Generic;

public class Destroyer : MonoBehaviour {

	public bool active;
	public float hitDirection = 1.0f;

	private List<Transform> childArray = new List<Transform>();

	/// <summary>
	/// Entry only counts while active; the exit handler below has no such check, so a plane already
	/// crashing still switches to sinking.
	/// </summary>
	void OnTriggerEnter(Collider other){
		if(active){
			if(other.gameObject == GlobalData.playerObject){
				GameObject.Find("LevelGameData").GetComponent<ParticleManager>().CreateSmallExplosionParticleSystem(GlobalData.playerObject.transform.position,-1);
				GlobalData.playerObject.GetComponent<UserInput>().crashPlane = true;
				
			}
			if(other.gameObject.tag == "zero"){
				GameObject.Find("LevelGameData").GetComponent<ParticleManager>().CreateSmallExplosionParticleSystem(other.transform.position,-1);
				other.transform.GetComponent<zero>().crashPlane = true;
				
			}
		}
	}

	void OnTriggerExit(Collider other){
		// On leaving, a crashing plane keeps its current speed as waterHitSpeed and swaps
		// crashPlane for sinkPlane.
		if(other.gameObject == GlobalData.playerObject && GlobalData.playerObject.GetComponent<UserInput>().crashPlane){
			GlobalData.playerObject.GetComponent<UserInput>().waterHitSpeed = GlobalData.playerObject.GetComponent<UserInput>().speed;
			GlobalData.playerObject.GetComponent<UserInput>().crashPlane = false;
			GlobalData.playerObject.GetComponent<UserInput>().sinkPlane = true;
			
		}
		if(other.gameObject.tag == "zero" && other.transform.GetComponent<zero>().crashPlane){
			other.transform.GetComponent<zero>().waterHitSpeed = other.transform.GetComponent<zero>().speed;
			other.transform.GetComponent<zero>().crashPlane = false;
			other.transform.GetComponent<zero>().sinkPlane = true;
			
		}
	}

	void Start () {

		int childCount = transform.childCount;
		// Walks from the last child down because clearing parent removes it from the child list;
		// the kept references let generateDamage reattach them.
		for(int i = childCount -1; i >= 0; i--){

			childArray.Add(transform.GetChild(i)); 
			transform.GetChild(i).parent = null;
		}


		GlobalData.levelScoreTotal = GlobalData.levelScoreTotal + GlobalData.scoreDestroyer;
	}

	private float oldUniqueId;

	private int oldStatus;
	private bool statusChange;
	private int status = 1;
	public int numberOfStates = 1;
	
	public float maxHealth = 1000.0f, unitHealth = 1000.0f;

	private Vector3 tempVector;
	private bool scoreCalculated = false;

	void Update () {

		

		if(unitHealth < 0.0f){
			// scoreCalculated makes processScore run once although this branch repeats every
			// frame.
			if (!scoreCalculated) {
				GlobalData.processScore(GlobalData.scoreDestroyer, "destroyer");
				scoreCalculated = true;
			}

			gameObject.transform.position = gameObject.transform.position + gameObject.transform.forward * - .2f  * Time.deltaTime;

			tempVector =  gameObject.transform.position;
			tempVector.y -= .05f * Time.deltaTime;
			gameObject.transform.position = tempVector;


			// Per second the hull moves back 0.2 units, drops 0.05, pitches -1 degree and yaws
			// hitDirection/5 degrees, e.g. 0.2 for the default 1.
			gameObject.transform.Rotate(0.0f, ((hitDirection/50.0f) * 10.0f)  * Time.deltaTime,0.0f);
			gameObject.transform.Rotate(-1.0f *  Time.deltaTime,0.0f,0.0f);


			if(gameObject.transform.position.y < -10.0f){

				foreach(Transform child in childArray){

					Destroy(child.gameObject);
				}
				if(gameObject.GetComponent<MapObject>() != null){
					Destroy(gameObject.GetComponent<MapObject>().MapIconObject.gameObject);
				}
				Destroy (gameObject);
			}
		
		
			
		}
		
	}


	public void generateDamage(float damage,float uniqueId){
		// Damage only lands while health is above zero, and a hit whose uniqueId matches the
		// previous one is ignored, so one source counts once in a row.
		if(unitHealth > 0.0f && oldUniqueId != uniqueId){
			oldUniqueId = uniqueId;
			unitHealth = unitHealth - damage;
		}
		
		if(unitHealth < 0.0f){
			foreach(Transform child in childArray)
			{
				child.parent = transform;

			}
		}
			
		
	}

}

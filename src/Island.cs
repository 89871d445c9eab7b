/*
 * Island whose trigger crashes the player or a "zero"-tagged plane on entry and sets it sinking on
 * exit, and which pools its buildings' health, turning its map icon friendly once that total is
 * spent.
 */
using UnityEngine;

public class Island : MonoBehaviour {
	private float buildingsHealth;
	public string Occupier = "Enemy";

	/// <summary>
	/// Unlike Destroyer, there is no active flag, so any contact counts.
	/// </summary>
	void OnTriggerEnter(Collider other){
		
		if(other.gameObject == GlobalData.playerObject){
			GameObject.Find("LevelGameData").GetComponent<ParticleManager>().CreateSmallExplosionParticleSystem(GlobalData.playerObject.transform.position,-1);
			GlobalData.playerObject.GetComponent<UserInput>().crashPlane = true;
			
		}
		if(other.gameObject.tag == "zero"){
			GameObject.Find("LevelGameData").GetComponent<ParticleManager>().CreateSmallExplosionParticleSystem(other.transform.position,-1);
			other.transform.GetComponent<zero>().crashPlane = true;
			
		}
	}
	
	void OnTriggerExit(Collider other){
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
		// Only children with a Building are detached, each told its parentIsland and adding its
		// enemyHealth to the total; walking downward keeps the unvisited indices valid as children
		// leave.
		for(int i = childCount -1; i >= 0; i--){
		
			if(transform.GetChild(i).GetComponent<Building>() != null){
				transform.GetChild(i).GetComponent<Building>().parentIsland = gameObject;
				buildingsHealth += transform.GetChild(i).GetComponent<Building>().enemyHealth;
				transform.GetChild(i).parent = null;
			}
		}
	
	}
	
	public void reduceHealth(float healthreduce){
	
		buildingsHealth -= healthreduce;
		
		
		// Zero counts as spent; every later call also reapplies "materialIslandFriendly".
		if(buildingsHealth <= 0){
			GetComponent<MapObject>().changeMateral("materialIslandFriendly");
		}
	}
}

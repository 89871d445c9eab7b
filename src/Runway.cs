/*
 * A destructible runway piece that swaps child state models when its health runs out. Each
 * destroyed piece is reported to the LandingStripController on its former parent. It scores only
 * while that controller allows it.
 */
using UnityEngine;

public class Runway : MonoBehaviour {
	
	private float maxHealth;
	public float unitHealth = 25;
	
	private int status = 1;
	public int numberOfStates = 2;
	private int oldStatus;
	private bool statusChange;
	
	private GameObject oldParent;
	
	/// <summary>
	/// The runway must start as a child of an object holding a LandingStripController. It is
	/// detached here, and that parent is kept for scoring and for the check that it has fallen.
	/// </summary>
	void Start(){
		transform.gameObject.tag = "runway";
		
		Renderer[] rendererComponents = GetComponentsInChildren<Renderer>();
		
		for(int i = 0;i < rendererComponents.Length; i++)
		{
			if(rendererComponents[i].name == "state2" || rendererComponents[i].name == "state3") {
				rendererComponents[i].enabled = false;
			}
			
		}
		
		maxHealth = unitHealth;
		
		// transform.parent must be set in the scene, or this throws.
		oldParent = transform.parent.gameObject;

		transform.parent = null;
	}
	
	void Update(){
		// The unitHealth > 0 check makes the forced destruction happen only once after the former
		// parent sinks.
		if ( unitHealth > 0 && oldParent != null) {
		
			if ( oldParent.transform.position.y < -3) {
			
				generateDamage(unitHealth, oldUniqueId+1);
			}
		}		
	}
	
	float oldUniqueId;
	private GameObject myFireSystem;
    private GameObject mySmokeSystem;
	
	public void generateDamage( float damage, float uniqueId ){

		// Health drops on every call; only a hit at zero health with a new id advances the state.
		unitHealth = unitHealth - damage;
		
		if ( unitHealth <= 0 ) {
		
			unitHealth = 0;
		
			if ( oldUniqueId != uniqueId && status < numberOfStates ) {
				
				
				GameObject oldTarget = transform.Find("state" + status).gameObject;
				Renderer oldRenderer = oldTarget.GetComponent<Renderer>();
				oldRenderer.enabled = false;
				
				GameObject newTarget = transform.Find("state" + (status+1)).gameObject;
				Renderer newRenderer = newTarget.GetComponent<Renderer>();
				newRenderer.enabled = true;
				
				
				oldUniqueId = uniqueId;
				
				if ( status < numberOfStates ){
					status++;
				}
				
				// One piece is deducted per state advance, so with two states each runway reports
				// once.
				oldParent.GetComponent<LandingStripController>().deductRunwayPiece();
				
				
				if ( oldParent.GetComponent<LandingStripController>().landingStripAllowScore) {
					GlobalData.processScore( GlobalData.scoreRunwayPiece, "runway" );
				}
				
			}
		}
	}
}

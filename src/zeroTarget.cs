using UnityEngine;

public class zeroTarget : MonoBehaviour {
	public zeroTarget(){}
	void OnTriggerEnter( Collider other){
		if (other.name == "Player" ){
		// Sets the flag on the zero component two parents up, and only for a collider named
		// exactly "Player".
		transform.parent.parent.GetComponent<zero>().targetInSight=true;}
		
		}
	void OnTriggerExit( Collider other){
		if (other.name == "Player"){
			transform.parent.parent.GetComponent<zero>().targetInSight=false;
		}
	}
	void Update(){
		// A squared distance above 200 (about 14.1 units) clears the flag every frame, even while
		// the trigger still overlaps.
		if((GlobalData.playerObject.transform.position-transform.position ).sqrMagnitude>200){
			transform.parent.parent.GetComponent<zero>().targetInSight=false;		
		}	
	}
}

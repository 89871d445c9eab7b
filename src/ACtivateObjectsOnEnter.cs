using UnityEngine;
//
// Class: ACtivateObjectsOnEnter
//
// Summary: Destroys the listed objects when the player enters.
//
public class ACtivateObjectsOnEnter : MonoBehaviour {
	// Group: Variables
	public GameObject[] objectsToACtivate;		// Objects to destroy on enter.
	//
	// Function: OnTriggerEnter
	//
	// Summary: Called when the Collider other enters the trigger.
	// Parameters: The collider entering the trigger.
	//
	void OnTriggerEnter (Collider other)
	{
		if(other.gameObject == GlobalData.playerObject){
			foreach(GameObject go in objectsToACtivate){
				Destroy(go);
			}
			// Only this component is destroyed, leaving the trigger object in place but inert.
			Destroy(this);
		}
	}
}

/*
 * Marks the player dead when it enters this trigger, and hides and deactivates the parent of any
 * entering object tagged Clingers.
 */
using UnityEngine;

public class killPlayer : GlobalData {


	void OnTriggerEnter(Collider other)
	{

		if(other.gameObject == playerObject)
		{
			playerIsAlive =false;
		}
		if (other.transform.tag == "Clingers") 
		{
			other.transform.parent.GetComponent<Renderer>().enabled=false;
			other.transform.parent.gameObject.SetActive(false);
		}
	}
	

}

/*
 * At start, moves each direct child of any descendant named terrain to y -3.25 and z -0.21,
 * keeping x. It then sets the layer to ShadowReceiver and the tag to Land.
 */
using UnityEngine;

public class terrainAlign : MonoBehaviour {
	private Vector3 newposition;
	
	void Start () {
		Transform[] trans = GetComponentsInChildren <Transform>(); 
		foreach(Transform comp in trans){
			if (comp.name == "terrain") {
				foreach (Transform ter in comp) {
					newposition = ter.transform.position;
					newposition.y = -3.25f;
					newposition.z = -0.21f;
					ter.transform.position = newposition;	
					ter.gameObject.layer = LayerMask.NameToLayer("ShadowReceiver");
					ter.gameObject.tag = "Land";
					
					if(ter.GetComponent<BoxCollider>() != null) {
						ter.GetComponent<BoxCollider>().isTrigger = true;
					}
					
					if(ter.GetComponent<MeshCollider>() != null) {
						// A MeshCollider must be convex before it can act as a trigger.
						ter.GetComponent<MeshCollider>().convex = true;
						ter.GetComponent<MeshCollider>().isTrigger = true;
					}
				}
			}
		}
	}
}

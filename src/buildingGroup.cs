/*
 * Detaches every child to the scene root, counting down because each detach shrinks childCount.
 */
using UnityEngine;

public class buildingGroup : MonoBehaviour {
	
	
	// Use this for initialization
	void Start () {
		
		int childCount = transform.childCount;
		for (int i = childCount - 1; i >=0; --i)
		{
		   GameObject child = transform.GetChild(i).gameObject;
		   child.transform.parent = null;
		}		
	}
}

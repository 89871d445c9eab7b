using UnityEngine;

public class lookAtCamera : MonoBehaviour {

	public Vector3 preRotation;
	// Update is called once per frame
	void Update () 
	{
		transform.LookAt (GameObject.Find("Main Camera").transform);
		// preRotation is applied after LookAt every frame, in local space, as Euler degrees.
		transform.Rotate (preRotation);
	}
}

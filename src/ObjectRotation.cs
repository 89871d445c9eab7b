using UnityEngine;
//
// Class: ObjectRotation
//
// Summary: Rotates an object.
//
public class ObjectRotation : MonoBehaviour
{
	// 
	// Group: Variables
	public float Xspeed;							// Rotation speed in X axis.
	public float Yspeed;							// Rotation speed in Y axis.
	public float Zspeed = 1.0f;						// Rotation speed in Z axis.
	private Vector3 rotationVector;					// Rotation vector.
	//
	// Update is called once per frame
	void Update ()	
	{
		// Turns by this frame's step about the object's own axes; nothing is read back from the
		// Euler angles, which Unity returns normalised, so X turns on past 90 degrees.
		rotationVector = Vector3.zero;
		if(Xspeed != 0.0f){
			// Speed 1 means 50 degrees per second, independent of frame rate.
			rotationVector.x += Xspeed * 50.0f * Time.deltaTime;
		}
		if(Yspeed != 0.0f){
			rotationVector.y += Yspeed * 50.0f * Time.deltaTime;
		}
		if(Zspeed != 0.0f){
			rotationVector.z += Zspeed * 50.0f * Time.deltaTime;
		}
		transform.Rotate(rotationVector);
	}
}

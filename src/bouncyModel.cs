/*
 * After any collision, stretches the parent's y scale each frame from the rigidbody's upward
 * speed, and resets the parent to unit scale once that speed is 0.5 or less.
 */
using UnityEngine;

public class bouncyModel : MonoBehaviour {

	Vector3 velocityVector;
	Vector3 scaleVector;
	float temp;
	bool scaleVelocity = false;
	float OnCollisionExitTimer = 0;

	void OnCollisionEnter(Collision other)
	{
		scaleVelocity = true;
	}


	void OnCollisionExit(Collision other)
	{
	}
		

	// Use this for initialization
	void Start () 
	{
		// The x and z values of the starting scale are reused for the parent's scale.
		scaleVector = this.transform.localScale;
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	if ( scaleVelocity)
		{
			velocityVector = this.gameObject.GetComponent<Rigidbody> ().velocity;
			scaleVector.y = velocityVector.y;
			print (scaleVector.y);
			if ( scaleVector.y > 0.5f )
			{
				// An upward speed of 5 gives 0.5 + 5/10 = 1.0.
				scaleVector.y = 0.5f  + scaleVector.y/10;
				this.transform.parent.transform.localScale = scaleVector;
			
			}
			else
			{
				scaleVelocity = false;
				this.transform.parent.transform.localScale = Vector3.one;
			}
		}
	}
}

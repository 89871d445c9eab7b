/*
 * Sets the camera to render a depth texture at start, if it renders none.
 */
using UnityEngine;

[RequireComponent(typeof(Camera))]
public class EnableCameraDepthInForward : MonoBehaviour {

	void Start () {
		Set();
	}
	void Set(){
			if(GetComponent<Camera>().depthTextureMode == DepthTextureMode.None){
				GetComponent<Camera>().depthTextureMode = DepthTextureMode.Depth;
			}
	}
}

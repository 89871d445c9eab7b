using UnityEngine;
public class fixColliders : MonoBehaviour {

	/// <summary>
	/// Switching each MeshCollider child off and back on re-runs its OnDisable/OnEnable.
	/// </summary>
	void Start ()
	{
		// loop through all children and find mesh colliders
		for (int i = this.transform.childCount - 1; i >= 0; --i) 
		{
				if(this.transform.GetChild(i).GetComponent<MeshCollider>() != null)
				{
				this.transform.GetChild(i).gameObject.SetActive (false);
				this.transform.GetChild(i).gameObject.SetActive (true);
				}
		}
	}
}

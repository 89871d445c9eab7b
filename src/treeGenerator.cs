/*
 * Scatters tree sprites from Resources. Each gets a random x between two marker objects and a z
 * from -2.5 to 2, and is dropped onto the layer-19 collider below it.
 */
using UnityEngine;

public class treeGenerator : MonoBehaviour {
	private GameObject tempCloneObj;
	public int maxTrees = 30;
	private Vector3 farRight;
	private Vector3 farLeft;
	private Vector3 down = new Vector3(0f,-1f,0f);
	
	private Vector3 randomPosition;
	private RaycastHit hit;
	
	
	// Use this for initialization
	void Start () {
		
		farRight = GameObject.Find("zeroStartPosRight").transform.position;
		farLeft = GameObject.Find("zeroStartPosLeft").transform.position;
	
		// Integer division: 30 gives 15 trees, and 31 also gives 15.
		for(int i=0; i < maxTrees/2; i++){
			print(i);
			tempCloneObj = Instantiate(Resources.Load("Environment/treeB_Sprite", typeof(GameObject))) as GameObject;	

			randomPosition.x = Random.Range(farLeft.x,farRight.x);
			randomPosition.y = 0;
			randomPosition.z = Random.Range(-2.5f,2.0f); //grid range for tree area = 4.5
			
			tempCloneObj.transform.position = randomPosition;
			
			// Casts down from y 0 for up to 15 units, against layer 19 only; on a miss the tree
			// sits at y -2.9.
			if(Physics.Raycast(randomPosition, down, out hit, 15f, 1 << 19) ){
				randomPosition.y = randomPosition.y - hit.distance;
				tempCloneObj.transform.position = randomPosition;
			}
			else{
				randomPosition.y = -2.9f;
				tempCloneObj.transform.position = randomPosition;
			}
		}
	}
}

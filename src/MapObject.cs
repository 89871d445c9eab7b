/*
 * Gives a unit a minimap icon. Start loads the icon materials from Resources and then, if no icon
 * is assigned, builds a flat quad whose material depends on which unit component the object
 * carries. Each frame, Update moves the icon to a scaled copy of the unit's position on a fixed
 * map plane. changeMateral lets other code switch the icon to the friendly island material later.
 */
using UnityEngine;
public class MapObject : MonoBehaviour {
	
	public GameObject MapIconObject;
	private Vector3 mapObjectPosition;
	public Material mapImage;
	public Material materialZero;
	public Material materialPlayer;
	public Material materialBalloon;
	public Material materialDestroyer;
	public Material materialCarrier;
	public Material materialIslandEnemy;
	public Material materialIslandFriendly;
	public Material materialGroundUnit;
	/// <summary>
	/// mapRenderUI applies the same 0.05 factor and -0.7 offset to the main camera, so the icons
	/// and the map view share one mapping.
	/// </summary>
	private float Mapscale = .05f;
	

	public float ScaleX = 0.01f;

	// Use this for initialization
	void Start () {


		materialZero= Resources.Load("UI/minimap/icons/mapIcon_Zero", typeof(Material)) as Material;
		materialPlayer= Resources.Load("UI/minimap/icons/mapIcon_Player", typeof(Material)) as Material;
		materialBalloon= Resources.Load("UI/minimap/icons/mapIcon_Balloon", typeof(Material)) as Material;
		materialDestroyer= Resources.Load("UI/minimap/icons/mapIcon_Destroyer", typeof(Material)) as Material;
		materialCarrier= Resources.Load("UI/minimap/icons/mapIcon_Carrier", typeof(Material)) as Material;
		materialIslandEnemy= Resources.Load("UI/minimap/icons/mapIcon_Island_enemy", typeof(Material)) as Material;
		materialIslandFriendly= Resources.Load("UI/minimap/icons/mapIcon_Island_friendly", typeof(Material)) as Material;
		materialGroundUnit= Resources.Load("UI/minimap/icons/mapIcon_Destroyer", typeof(Material)) as Material;

		// This runs after the loads above because createMapIcon assigns those materials.
		if(MapIconObject == null)
		{
			createMapIcon();
		}
	}// start funciton
	
	// Update is called once per frame
	void Update () {
		mapObjectPosition = gameObject.transform.position;
		// World y becomes map z and world z is ignored, so a unit at (200, 40, 5) puts its icon at
		// (10, -103.99, 1.3).
		MapIconObject.transform.position = new Vector3(mapObjectPosition.x * Mapscale, -103.99f, -0.7f + mapObjectPosition.y * Mapscale);
	}//end function
	
	public void createMapIcon() 
	{

		MapIconObject = GameObject.CreatePrimitive(PrimitiveType.Quad);
		MapIconObject.transform.position = new Vector3(0,-103.99F ,-0.7f);
		// Laid flat facing up, so the map camera looking straight down sees the icon face-on.
		MapIconObject.transform.eulerAngles = new Vector3(90,0 ,0);
		MapIconObject.transform.localScale = new Vector3(ScaleX, .01f, .01f);
		MapIconObject.name = "mapIcon";
		// The collider is disabled so physics and triggers cannot hit the icon quad.
		MapIconObject.gameObject.GetComponent<MeshCollider>().enabled = false;
		MapIconObject.gameObject.GetComponent<MeshRenderer>().receiveShadows = false;
		MapIconObject.gameObject.GetComponent<MeshRenderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		// A separate layer lets cameras include or leave out the icons through their culling
		// masks.
		MapIconObject.gameObject.layer = LayerMask.NameToLayer("MapRender");
		
		// The checks run in order and the first matching component wins; an object with none of
		// them keeps the primitive's default material.
		if (GetComponent<zero>() != null)
		{
			MapIconObject.gameObject.transform.GetComponent<Renderer>().material = materialZero; 
		}
		else if(GetComponent<UserInput>() != null)
		{
			MapIconObject.gameObject.transform.GetComponent<Renderer>().material = materialPlayer; 
		}
		else if(GetComponent<balloon>() != null)
		{
			MapIconObject.gameObject.transform.GetComponent<Renderer>().material = materialBalloon; 
		}
		else if(GetComponent<zeppelin>() != null)
		{
			MapIconObject.gameObject.transform.GetComponent<Renderer>().material = materialBalloon; 
		}
		else if(GetComponent<Destroyer>() != null)
		{
			MapIconObject.gameObject.transform.GetComponent<Renderer>().material = materialDestroyer; 
		}
		else if(GetComponent<Carrier>() != null)
		{
			MapIconObject.gameObject.transform.GetComponent<Renderer>().material = materialCarrier; 
		}
		else if(GetComponent<Island>() != null)
		{
			// Only the exact string Friendly gives the friendly icon; any other Occupier value
			// gets the enemy one.
			if (GetComponent<Island>().Occupier == "Friendly") 
			{
				MapIconObject.gameObject.transform.GetComponent<Renderer>().material = materialIslandFriendly; 
				
			}
			else
			{
				MapIconObject.gameObject.transform.GetComponent<Renderer>().material = materialIslandEnemy; 
			}
		}
		else if(GetComponent<Building>() != null)
		{
			MapIconObject.gameObject.transform.GetComponent<Renderer>().material = materialGroundUnit; 
		}
	}//end function
	
	public void changeMateral(string newMaterial) 
	{
		// Any other name leaves the icon unchanged.
		if (newMaterial == "materialIslandFriendly") 
		{
			MapIconObject.gameObject.transform.GetComponent<Renderer>().material = materialIslandFriendly; 
		}
		
	}//end function
	
}//end script

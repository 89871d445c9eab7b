/*
 * Spawns enemy aircraft for the current level from fixed pools of inactive objects. Start fills
 * nine-entry per-level tables, picks the entry from the last character of
 * GlobalData.CurrenLevelString, builds the pools with createZeroPool and counts the bombing
 * targets. Each frame Update compares the time since the last spawn of each kind with that level's
 * interval and calls newFighter, newBomber or newZeppelin, which pick the next pool slot
 * round-robin, configure its component, place it on a random side and activate it. Bombers and
 * zeppelins take their target from getNewBombingTarget, which also flags the end of the game once
 * no target remains.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnemyAi : MonoBehaviour {

	public int levelArrayIndex;

	/// <summary>
	/// Per level, seconds between fighter spawns; the Max list sizes the fighter pool and the Total
	/// list is only tested here for being above zero, acting as an on/off switch.
	/// </summary>
	private List<int> levelFighterArray = new List<int>();
	public List<int> levelFighterMaxArray = new List<int>();
	public List<int> levelTotalFighterArray = new List<int>();

	private List<int> levelBomberArray = new List<int>();
	public List<int> levelBomberMaxArray = new List<int>();
	public List<int> levelTotalBomberArray = new List<int>();

	private List<int> levelZeppelinArray = new List<int>();
	public List<int> levelZeppelinMaxArray = new List<int>();
	public List<int> levelTotalZeppelinArray = new List<int>();
	

	/// <summary>
	/// Time.time of the last spawn of each kind, paired with the interval after it; Start
	/// overwrites the 2-second defaults from the tables.
	/// </summary>
	private float zeroTimerFighter;
	private float zeroTimerFighterActivate = 2.0f;
	private float maxFighters;
	private int currentZeroCounter;
	
	private float zeroTimerBomber;
	private float zeroTimerActivateBomber = 2.0f;
	private float maxBombers;
	private int currentBomberCounter;

	private float zeroTimerZeppelin;
	private float zeroTimerActivateZeppelin = 2.0f;
	private float maxZeppelins;
	private int currentZeppelinCounter;
	
	private int maxZeros = 1;


	private List<GameObject> zeroArray = new List<GameObject>();
	private List<GameObject> bomberArray = new List<GameObject>();
	private List<GameObject> fighterArray = new List<GameObject>();
	private List<GameObject> ZeppelinArray = new List<GameObject>();
	
	
	private int direction = 1;
	private string type = "fighter";

	private GameObject bombingTarget;
	public GameObject bombingTarget1,bombingTarget2,bombingTarget3,bombingTarget4,bombingTarget5,bombingTarget6;
	private int bombingTargetCount;
	public GameObject TorpedoTarget;
	private Vector3 startLeft,startRight;
	private float spawnSideRoll;
	private Vector3 origin;

	public bool levelHasMountains;

	private bool levelHasBombingTargets;

	void Start () {
		zeroTimerFighter = Time.time;
		zeroTimerBomber = Time.time;
		zeroTimerZeppelin = Time.time;
		// Both markers must exist in the scene; each is moved 5 units further out on x, left to
		// smaller x and right to larger.
		startLeft = GameObject.Find("zeroStartPosLeft").transform.position; startLeft.x -= 5.0f;
		startRight = GameObject.Find("zeroStartPosRight").transform.position; startRight.x += 5.0f;



		// Nine entries per table, one per level index 0 to 8. Example, index 3: a fighter every 3
		// seconds from a pool of 1 and a bomber every 30 seconds from a pool of 1; at index 4
		// every value is 0, so nothing spawns.
		levelFighterArray.Add(5);
		levelFighterArray.Add(4);
		levelFighterArray.Add(3);
		levelFighterArray.Add(3);
		levelFighterArray.Add(0);
		levelFighterArray.Add(3);
		levelFighterArray.Add(2);
		levelFighterArray.Add(10);
		levelFighterArray.Add(5);

		levelFighterMaxArray.Add(1);
		levelFighterMaxArray.Add(1);
		levelFighterMaxArray.Add(1);
		levelFighterMaxArray.Add(1);
		levelFighterMaxArray.Add(0);
		levelFighterMaxArray.Add(3);
		levelFighterMaxArray.Add(0);
		levelFighterMaxArray.Add(1);
		levelFighterMaxArray.Add(2);

		levelTotalFighterArray.Add(3);
		levelTotalFighterArray.Add(5);
		levelTotalFighterArray.Add(7);
		levelTotalFighterArray.Add(99);
		levelTotalFighterArray.Add(0);
		levelTotalFighterArray.Add(99);
		levelTotalFighterArray.Add(0);
		levelTotalFighterArray.Add(1);
		levelTotalFighterArray.Add(99);

		levelBomberArray.Add(0);
		levelBomberArray.Add(0);
		levelBomberArray.Add(0);
		levelBomberArray.Add(30);
		levelBomberArray.Add(0);
		levelBomberArray.Add(0);
		levelBomberArray.Add(30);
		levelBomberArray.Add(0);
		levelBomberArray.Add(90);
		

		levelBomberMaxArray.Add(0);
		levelBomberMaxArray.Add(0);
		levelBomberMaxArray.Add(0);
		levelBomberMaxArray.Add(1);
		levelBomberMaxArray.Add(0);
		levelBomberMaxArray.Add(0);
		levelBomberMaxArray.Add(1);
		levelBomberMaxArray.Add(0);
		levelBomberMaxArray.Add(2);
		

		levelTotalBomberArray.Add(0);
		levelTotalBomberArray.Add(0);
		levelTotalBomberArray.Add(0);
		levelTotalBomberArray.Add(99);
		levelTotalBomberArray.Add(0);
		levelTotalBomberArray.Add(0);
		levelTotalBomberArray.Add(99);
		levelTotalBomberArray.Add(0);
		levelTotalBomberArray.Add(99);

		// Every zeppelin entry is 0, so with these tables the zeppelin pool stays empty and
		// newZeppelin returns at once.
		levelZeppelinArray.Add(0);
		levelZeppelinArray.Add(0);
		levelZeppelinArray.Add(0);
		levelZeppelinArray.Add(0);
		levelZeppelinArray.Add(0);
		levelZeppelinArray.Add(0);
		levelZeppelinArray.Add(0);
		levelZeppelinArray.Add(0);
		levelZeppelinArray.Add(0);
		
		levelZeppelinMaxArray.Add(0);
		levelZeppelinMaxArray.Add(0);
		levelZeppelinMaxArray.Add(0);
		levelZeppelinMaxArray.Add(0);
		levelZeppelinMaxArray.Add(0);
		levelZeppelinMaxArray.Add(0);
		levelZeppelinMaxArray.Add(0);
		levelZeppelinMaxArray.Add(0);
		levelZeppelinMaxArray.Add(0);
		

		levelTotalZeppelinArray.Add(0);
		levelTotalZeppelinArray.Add(0);
		levelTotalZeppelinArray.Add(0);
		levelTotalZeppelinArray.Add(0);
		levelTotalZeppelinArray.Add(0);
		levelTotalZeppelinArray.Add(0);
		levelTotalZeppelinArray.Add(0);
		levelTotalZeppelinArray.Add(0);
		levelTotalZeppelinArray.Add(0);
		
		// Only the last character of the level string is parsed, so it must be a digit from 0 to 8
		// to index these nine-entry tables.
		string levelString = GlobalData.CurrenLevelString.Substring(GlobalData.CurrenLevelString.Length - 1); 
		levelArrayIndex = int.Parse(levelString);
		maxZeros = levelFighterMaxArray[levelArrayIndex] + levelBomberMaxArray[levelArrayIndex];

		// The int tables feed float fields; the Max values decide both the pool sizes and where
		// each slot counter wraps.
		zeroTimerFighterActivate = levelFighterArray[levelArrayIndex];
		maxFighters = levelFighterMaxArray[levelArrayIndex];
		//BOMBER
		zeroTimerActivateBomber = levelBomberArray[levelArrayIndex];
		maxBombers = levelBomberMaxArray[levelArrayIndex];
		//ZEPPELIN
		zeroTimerActivateZeppelin = levelZeppelinArray[levelArrayIndex];
		maxZeppelins = levelZeppelinMaxArray[levelArrayIndex];

		// Must follow the Max assignments, since the pool loops read maxFighters, maxBombers and
		// maxZeppelins.
		createZeroPool();
		// levelHasBombingTargets is cleared before the check so only the six inspector slots
		// decide it.
		bombingTarget = bombingTarget1;
		levelHasBombingTargets = false;
		levelHasBombingTargetsCheck();
	}

	
	void Update () {
		// Strictly greater than: with a 3-second interval the first fighter appears in the first
		// frame more than 3 seconds after Start. When a kind is disabled its method runs every
		// frame without resetting the timer and returns immediately.
		if(Time.time - zeroTimerFighter > zeroTimerFighterActivate){
			newFighter();
		}


		if(Time.time - zeroTimerBomber > zeroTimerActivateBomber){
			newBomber();
		}


		if(Time.time - zeroTimerZeppelin > zeroTimerActivateZeppelin){
			newZeppelin();
			
		}






		
	}

	private void newFighter(){
		// The timer restarts on every attempt inside this guard, even when the chosen slot is
		// busy, so a busy slot delays the next try by a full interval.
		if(levelTotalFighterArray[levelArrayIndex] > 0 && maxFighters > 0){
			zeroTimerFighter = Time.time;
			// Round-robin over the pool: advance, then wrap at the pool size. With a pool of 2
			// starting at 0, calls pick slots 1, 0, 1 and so on.
			currentZeroCounter ++;
			if (currentZeroCounter >= (maxFighters ))
				currentZeroCounter = 0;
			
			if(!fighterArray[currentZeroCounter].gameObject.activeInHierarchy){
				
				// Random.Range with ints returns 0 to 998, so 500 of the 999 outcomes choose the
				// right side.
				spawnSideRoll = Random.Range (0, 999);
				if(spawnSideRoll < 500){
					direction = 1;
					origin = startRight;
					// Right-side spawns face yaw 180, left-side ones yaw 0, both with a 90-degree
					// roll.
					fighterArray[currentZeroCounter].transform.eulerAngles = new Vector3(0,180,90);
				}else{
					direction = -1;
					origin = startLeft;
					fighterArray[currentZeroCounter].transform.Rotate(180.0f,0,0);
					fighterArray[currentZeroCounter].transform.eulerAngles = new Vector3(0,0,90);
				}
				// The prefab carries a torpedo child; for fighters it is hidden and hasTorpedo
				// cleared.
				fighterArray[currentZeroCounter].transform.FindChild("body/plane/torpedo").GetComponent<Renderer>().enabled = false;
				fighterArray[currentZeroCounter].GetComponent<zero>().hasTorpedo = false;
				fighterArray[currentZeroCounter].GetComponent<zero>().type = "fighter";
				fighterArray[currentZeroCounter].GetComponent<zero>().zero_direction = direction;
				fighterArray[currentZeroCounter].GetComponent<zero>().active = true;
				fighterArray[currentZeroCounter].GetComponent<zero>().levelHasMountains = levelHasMountains;
				// Fighters keep only the marker's y and z: x becomes 20 units to the player's
				// right for direction 1 or left for -1, e.g. a player at x 100 gives 120 or 80.
				origin.x = GlobalData.playerObject.transform.position.x + (direction*20);
				fighterArray[currentZeroCounter].transform.position = origin;
				// All fields are set and the object placed before resetValues runs and the object
				// is activated.
				fighterArray[currentZeroCounter].GetComponent<zero>().resetValues();
				fighterArray[currentZeroCounter].SetActive(true);
				
			}else{
				// A busy slot steps the counter back so the next attempt advances onto the same
				// slot again; with a pool of 1 this goes to -1 and clamps to 0.
				currentZeroCounter--;
				if(currentZeroCounter < 0)
					currentZeroCounter = 0;
				
			}
			// Runs on both branches, for whichever slot the counter ends on: its map icon moves to
			// (0, 5, 0) and is shown.
			fighterArray[currentZeroCounter].GetComponent<MapObject>().MapIconObject.gameObject.transform.position = new Vector3(0,5,0);
			fighterArray[currentZeroCounter].GetComponent<MapObject>().MapIconObject.GetComponent<Renderer>().enabled = true;
		}
	}
	
	/// <summary>
	/// Torpedo variant of newBomber: same bomber pool, timer and side choice, but it shows the
	/// torpedo, sets hasTorpedo and torpedoTarget and types the plane "torpedobomber" without
	/// giving it bombs or a bombing target.
	/// </summary>
	private void newTorpedoBomber(){
		if(levelTotalBomberArray[levelArrayIndex] > 0 && maxBombers > 0){
			zeroTimerBomber = Time.time;
			currentBomberCounter ++;
			if (currentBomberCounter >= (maxBombers ))
				currentBomberCounter = 0;
			
			if(!bomberArray[currentBomberCounter].gameObject.activeInHierarchy){
				
				spawnSideRoll = Random.Range (0, 999);
				if(spawnSideRoll < 500){
					direction = 1;
					origin = startRight;
					bomberArray[currentBomberCounter].transform.eulerAngles = new Vector3(0,180,90);
				}else{
					direction = -1;
					origin = startLeft;
					bomberArray[currentBomberCounter].transform.Rotate(180.0f,0,0);
					bomberArray[currentBomberCounter].transform.eulerAngles = new Vector3(0,0,90);
				}
				bomberArray[currentBomberCounter].transform.FindChild("body/plane/torpedo").GetComponent<Renderer>().enabled = true;
				bomberArray[currentBomberCounter].GetComponent<zero>().hasTorpedo = true;
				bomberArray[currentBomberCounter].GetComponent<zero>().torpedoTarget = TorpedoTarget;
				bomberArray[currentBomberCounter].GetComponent<zero>().type = "torpedobomber";
				bomberArray[currentBomberCounter].GetComponent<zero>().zero_direction = direction;
				bomberArray[currentBomberCounter].GetComponent<zero>().active = true;
				bomberArray[currentBomberCounter].GetComponent<zero>().levelHasMountains = levelHasMountains;
				bomberArray[currentBomberCounter].transform.position = origin;
				bomberArray[currentBomberCounter].GetComponent<zero>().resetValues();
				bomberArray[currentBomberCounter].SetActive(true);
				
			}else{
				currentBomberCounter--;
				if(currentBomberCounter < 0)
					currentBomberCounter = 0;
				
			}
			bomberArray[currentBomberCounter].GetComponent<MapObject>().MapIconObject.gameObject.transform.position = new Vector3(0,5,0);
			bomberArray[currentBomberCounter].GetComponent<MapObject>().MapIconObject.GetComponent<Renderer>().enabled = true;
		}
	}
	
	/// <summary>
	/// Bombers draw from the gotha pool and spawn exactly at a start marker, unlike fighters, which
	/// are placed relative to the player.
	/// </summary>
	private void newBomber(){
		if(levelTotalBomberArray[levelArrayIndex] > 0 && maxBombers > 0){
			zeroTimerBomber = Time.time;
			currentBomberCounter ++;
			if (currentBomberCounter >= (maxBombers ))
				currentBomberCounter = 0;
			
			if(!bomberArray[currentBomberCounter].gameObject.activeInHierarchy){
				
				spawnSideRoll = Random.Range (0, 999);
				if(spawnSideRoll < 500){
					direction = 1;
					origin = startRight;
					bomberArray[currentBomberCounter].transform.eulerAngles = new Vector3(0,180,90);
				}else{
					direction = -1;
					origin = startLeft;
					bomberArray[currentBomberCounter].transform.Rotate(180.0f,0,0);
					bomberArray[currentBomberCounter].transform.eulerAngles = new Vector3(0,0,90);
				}
				bomberArray[currentBomberCounter].transform.FindChild("body/plane/torpedo").GetComponent<Renderer>().enabled = false;
				bomberArray[currentBomberCounter].GetComponent<zero>().hasTorpedo = false;
				// Each bomber gets 10 bombs and both torpedo warnings cleared, so values from an
				// earlier flight of this pooled object do not carry over.
				bomberArray[currentBomberCounter].GetComponent<zero>().hasBombs = true;
				bomberArray[currentBomberCounter].GetComponent<zero>().bombCounter = 10;
				bomberArray[currentBomberCounter].GetComponent<zero>().torpedoWarning = false;
				bomberArray[currentBomberCounter].GetComponent<zero>().torpedoWarningFar = false;
				// Refreshes bombingTarget before it is copied into the plane; if the level has no
				// targets it stays as Start left it, which is null in that case.
				getNewBombingTarget();
				bomberArray[currentBomberCounter].GetComponent<zero>().bombingTarget = bombingTarget;
				bomberArray[currentBomberCounter].GetComponent<zero>().type = "bomber";
				bomberArray[currentBomberCounter].GetComponent<zero>().zero_direction = direction;
				bomberArray[currentBomberCounter].GetComponent<zero>().active = true;
				bomberArray[currentBomberCounter].GetComponent<zero>().levelHasMountains = levelHasMountains;
				bomberArray[currentBomberCounter].transform.position = origin;
				bomberArray[currentBomberCounter].GetComponent<zero>().resetValues();
				bomberArray[currentBomberCounter].SetActive(true);
				
			}else{
				currentBomberCounter--;
				if(currentBomberCounter < 0)
					currentBomberCounter = 0;
				
			}
			bomberArray[currentBomberCounter].GetComponent<MapObject>().MapIconObject.gameObject.transform.position = new Vector3(0,5,0);
			bomberArray[currentBomberCounter].GetComponent<MapObject>().MapIconObject.GetComponent<Renderer>().enabled = true;
		}
	}
	
	
	/// <summary>
	/// Same slot logic as the plane spawners but with the zeppelin component; its yaw is the
	/// reverse of the planes', 0 on the right side and 180 on the left, and no type, torpedo or
	/// mountain setting is applied.
	/// </summary>
	private void newZeppelin(){
		if(levelTotalZeppelinArray[levelArrayIndex] > 0 && maxZeppelins > 0){
			zeroTimerZeppelin = Time.time;
			currentZeppelinCounter ++;
			if (currentZeppelinCounter >= (maxZeppelins ))
				currentZeppelinCounter = 0;
			
			if(!ZeppelinArray[currentZeppelinCounter].gameObject.activeInHierarchy){
				
				spawnSideRoll = Random.Range (0, 999);
				if(spawnSideRoll < 500){
					direction = 1;
					origin = startRight;
					ZeppelinArray[currentZeppelinCounter].transform.eulerAngles = new Vector3(0,0,90);
				}else{
					direction = -1;
					origin = startLeft;
					ZeppelinArray[currentZeppelinCounter].transform.Rotate(180.0f,0,0);
					ZeppelinArray[currentZeppelinCounter].transform.eulerAngles = new Vector3(0,180,90);
				}
				ZeppelinArray[currentZeppelinCounter].GetComponent<zeppelin>().hasBombs = true;
				ZeppelinArray[currentZeppelinCounter].GetComponent<zeppelin>().bombCounter = 10;
				ZeppelinArray[currentZeppelinCounter].GetComponent<zeppelin>().torpedoWarning = false;
				ZeppelinArray[currentZeppelinCounter].GetComponent<zeppelin>().torpedoWarningFar = false;
				getNewBombingTarget();
				ZeppelinArray[currentZeppelinCounter].GetComponent<zeppelin>().bombingTarget = bombingTarget;
				ZeppelinArray[currentZeppelinCounter].GetComponent<zeppelin>().zero_direction = direction;
				ZeppelinArray[currentZeppelinCounter].GetComponent<zeppelin>().active = true;
				ZeppelinArray[currentZeppelinCounter].transform.position = origin;
				ZeppelinArray[currentZeppelinCounter].GetComponent<zeppelin>().resetValues();
				ZeppelinArray[currentZeppelinCounter].SetActive(true);
				
			}else{
				currentZeppelinCounter--;
				if(currentZeppelinCounter < 0)
					currentZeppelinCounter = 0;
				
			}
			ZeppelinArray[currentZeppelinCounter].GetComponent<MapObject>().MapIconObject.gameObject.transform.position = new Vector3(0,5,0);
			ZeppelinArray[currentZeppelinCounter].GetComponent<MapObject>().MapIconObject.GetComponent<Renderer>().enabled = true;
		}
	}
	
	
	
	/// <summary>
	/// Scans the six slots in order; a slot counts while its "state1" child renderer is enabled,
	/// otherwise it is set to null for good. The last live slot wins, e.g. with 1 and 3 live and 2
	/// hidden, slot 2 is cleared, the target is slot 3 and the count is 2.
	/// </summary>
	public void getNewBombingTarget(){
		if(levelHasBombingTargets && !GlobalData.bombingTargetsDestroyed){
			bombingTarget = null;
			bombingTargetCount = 0;
			if(bombingTarget1 != null){
				if(bombingTarget1.transform.FindChild("state1").gameObject.transform.GetComponent<Renderer>().enabled){
					bombingTarget = bombingTarget1;
					bombingTargetCount ++;
				}else{
					bombingTarget1 = null;
				}
			}
			
			if(bombingTarget2 != null){
				if(bombingTarget2.transform.FindChild("state1").gameObject.transform.GetComponent<Renderer>().enabled){
					bombingTarget = bombingTarget2;
					bombingTargetCount ++;
				}else{
					bombingTarget2 = null;
				}
			}
			
			if(bombingTarget3 != null){
				if(bombingTarget3.transform.FindChild("state1").gameObject.transform.GetComponent<Renderer>().enabled){
					bombingTarget = bombingTarget3;
					bombingTargetCount ++;
				}else{
					bombingTarget3 = null;
				}
			}
			
			if(bombingTarget4 != null){
				if(bombingTarget4.transform.FindChild("state1").gameObject.transform.GetComponent<Renderer>().enabled){
					bombingTarget = bombingTarget4;
					bombingTargetCount ++;
				}else{
					bombingTarget4 = null;
				}
			}
			
			if(bombingTarget5 != null){
				if(bombingTarget5.transform.FindChild("state1").gameObject.transform.GetComponent<Renderer>().enabled){
					bombingTarget = bombingTarget5;
					bombingTargetCount ++;
				}else{
					bombingTarget5 = null;
				}
			}
			
			if(bombingTarget6 != null){
				if(bombingTarget6.transform.FindChild("state1").gameObject.transform.GetComponent<Renderer>().enabled){
					bombingTarget = bombingTarget6;
					bombingTargetCount ++;
				}else{
					bombingTarget6 = null;
				}
			}
			
			// No live slot left: the game-over timer starts and bombingTargetsDestroyed is set,
			// after which the outer check skips all scanning and bombingTarget remains null.
			if(bombingTargetCount == 0){
				GlobalData.gameOverTimer = Time.time;
				GlobalData.bombingTargetsDestroyed = true;
			}
		}
		
	}
	
	/// <summary>
	/// Counts the non-null slots once at Start; any one of them sets levelHasBombingTargets.
	/// getNewBombingTarget resets bombingTargetCount before recounting.
	/// </summary>
	private void levelHasBombingTargetsCheck(){
		if(bombingTarget1 != null)
			bombingTargetCount ++;
		if(bombingTarget2 != null)
			bombingTargetCount ++;
		if(bombingTarget3 != null)
			bombingTargetCount ++;
		if(bombingTarget4 != null)
			bombingTargetCount ++;
		if(bombingTarget5 != null)
			bombingTargetCount ++;
		if(bombingTarget6 != null)
			bombingTargetCount ++;
		if(bombingTargetCount != 0)
			levelHasBombingTargets = true;
	}
	
	
	private string planeType;
	
	/// <summary>
	/// Builds each pool once, sized by the Max values, so the spawn counters stay below the pool
	/// size. Every instance goes on the Ignore Raycast layer, starts inactive and gets a map icon
	/// at (0, 5, 0) that stays hidden until spawned.
	/// </summary>
	private void createZeroPool(){
		GameObject enemy;
		
		
		
		for(int i=0;i<maxFighters;i++){
			enemy = Instantiate(Resources.Load("Objects/fokkerdr7", typeof(GameObject))) as GameObject;
			planeType = "fokker";
			
			fighterArray.Add(enemy.gameObject);
			enemy.gameObject.layer = LayerMask.NameToLayer("Ignore Raycast");
			enemy.gameObject.SetActive(false);
			enemy.GetComponent<MapObject>().createMapIcon();
			enemy.GetComponent<MapObject>().MapIconObject.gameObject.transform.position = new Vector3(0,5,0);
			enemy.GetComponent<MapObject>().MapIconObject.GetComponent<Renderer>().enabled = false;
			// Only fighters get a planeType, always "fokker".
			enemy.GetComponent<zero>().planeType = planeType;
		}
		
		for(int i=0;i<maxBombers;i++){
			enemy = Instantiate(Resources.Load("Objects/gotha", typeof(GameObject))) as GameObject;
			bomberArray.Add(enemy.gameObject);
			enemy.gameObject.layer = LayerMask.NameToLayer("Ignore Raycast");
			enemy.gameObject.SetActive(false);
			enemy.GetComponent<MapObject>().createMapIcon();
			enemy.GetComponent<MapObject>().MapIconObject.gameObject.transform.position = new Vector3(0,5,0);
			enemy.GetComponent<MapObject>().MapIconObject.GetComponent<Renderer>().enabled = false;
		}
		

		for(int i=0;i<maxZeppelins;i++){
			enemy = Instantiate(Resources.Load("Objects/zeppelin", typeof(GameObject))) as GameObject;
			ZeppelinArray.Add(enemy.gameObject);
			enemy.gameObject.layer = LayerMask.NameToLayer("Ignore Raycast");
			enemy.gameObject.SetActive(false);
			enemy.GetComponent<MapObject>().createMapIcon();
			enemy.GetComponent<MapObject>().MapIconObject.gameObject.transform.position = new Vector3(0,5,0);
			enemy.GetComponent<MapObject>().MapIconObject.GetComponent<Renderer>().enabled = false;
		}
		

	}
}

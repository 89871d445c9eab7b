/*
 * Keeps fixed-size pools of pre-made weapon projectiles and effect objects, and hands out their
 * slots in turn instead of creating objects during play. Start loads every prefab from Resources,
 * sets each copy to the Ignore Raycast layer and deactivates it. Each public shoot or create
 * method moves its pool's counter forward, wrapping it to zero at that pool's maximum, and then
 * sets up that slot's object. A slot is reused whether or not its last use has finished. Several
 * create methods chain into one another, and many also play a sound through the audioTest
 * component found at Start.
 */
using UnityEngine;
using System.Collections.Generic;

public class ParticleManager : MonoBehaviour
{
	/// <summary>
	/// The weapon counters below start at the int default of 0. Since every call adds one before
	/// indexing, the first bullet, flak, bomb, missile or torpedo goes into slot 1.
	/// </summary>
	private int currentBulletCounter;
	private int currentFlakCounter;
	private int currentBombCounter;
	private int currentMissileCounter;
	private int currentTorpedoCounter;
	/// <summary>
	/// Scratch reference that all the pool builders share. It only holds the clone being set up in
	/// the current loop pass.
	/// </summary>
	private GameObject tempCloneObj;
	/// <summary>
	/// Found by name in Start. Every splash, explosion, flak, bomb, missile and torpedo call plays
	/// its sound through it, so none of them can run before Start has finished.
	/// </summary>
	private audioTest audioSourceEngine;
	/// <summary>
	/// Each weapon and effect kind has a list, a max and a counter. The list holds the pooled
	/// objects, the max sets how many are built and where the counter wraps, and the counter marks
	/// the slot used most recently.
	/// </summary>
	private List<GameObject> bulletArray = new List<GameObject>();
	private int maxBullets = 50;
	private List<GameObject> flakArray = new List<GameObject>();
	private int maxFlak = 5;
	private List<GameObject> bombArray = new List<GameObject>();
	private int maxBombs = 20;
	private List<GameObject> missileArray = new List<GameObject>();
	private int maxMissiles = 8;
	private List<GameObject> torpedoArray = new List<GameObject>();
	private int maxTorpedos = 5;
	private List<GameObject> explosionArray = new List<GameObject>();
	private int maxExplosions = 5;
	/// <summary>
	/// The effect counters start at 1. For example, with maxExplosions 5 the calls use slots 2, 3
	/// and 4, then 5 wraps to 0, then 1, 2 and on round.
	/// </summary>
	private int currentExplosionCounter = 1;
	private List<GameObject> SystemExplosionArray = new List<GameObject>();
	private int maxSystemExplosion = 5;
	private int currentSystemExplosionCounter = 1;
	private List<GameObject> SystemExplosionSmokeArray = new List<GameObject>();
	private int maxSystemExplosionSmoke = 5;
	private int currentSystemExplosionSmokeCounter = 1;
	private List<GameObject> SystemFlakExplosionArray = new List<GameObject>();
	private int maxSystemFlakExplosion = 5;
	private int currentFlakSystemExplosionCounter = 1;
	private List<GameObject> explosionLightsArray = new List<GameObject>();
	private int maxExplosionLights = 5;
	private int currentExplosionLightCounter = 1;
	private List<GameObject> systemBlackSmokeArray = new List<GameObject>();
	private int maxSystemBlackSmoke = 5;
	private int currentSystemBlackSmoke = 1;
	private List<GameObject> systemFireArray = new List<GameObject>();
	private int maxSystemFire = 5;
	private int currentSystemFire = 1;
	private List<GameObject> SystemSmallSplashArray = new List<GameObject>();
	private int maxSystemSmallSplash = 5;
	private int currentSystemSmallSplashCounter = 1;
	private List<GameObject> SystemBigSplashArray = new List<GameObject>();
	private int maxSystemBigSplash = 5;
	private int currentSystemBigSplashCounter = 1;
	private List<GameObject> SystemGunFireArray = new List<GameObject>();
	private int maxSystemGunFire = 5;
	private int currentSystemGunFireCounter = 1;
	private List<GameObject> SystemTinySplashArray = new List<GameObject>();
	private int maxSystemTinySplash = 5;
	private int currentSystemTinySplashCounter = 1;
	private Vector3 resetPosToZero = new Vector3 (0, 0, 0);
	private Quaternion resetRotToZero = new Quaternion (0, 0, 0, 0);

	/// <summary>
	/// Builds every pool once. Anything that indexes a pool before this runs will index an empty
	/// list and throw.
	/// </summary>
	void Start ()
	{
		// The lookup depends on a scene object named exactly "AudioListener" that carries an
		// audioTest component.
		audioSourceEngine = GameObject.Find ("AudioListener").GetComponent<audioTest> ();
		createBulletPool ();
		createBombPool ();
		createMissilePool ();
		createTorpedoPool ();
		createFlakPool ();
		createExplosionPool ();
		createExplosionLightsPool ();
		createExplosionSystemPool ();
		createExplosionSmokeSystemPool ();
		createFlakExplosionSystemPool ();
		createBigSplashSystemPool ();
		createSmallSplashSystemPool ();
		createTinySplashSystemPool ();
		createSystemBlackSmokePool ();
		createSystemFirePool ();
		createGunfireSystemPool ();
	}

	/// <summary>
	/// Makes maxExplosionLights inactive copies of the explosion light prefab for addExplosionLight
	/// to reuse.
	/// </summary>
	private void createExplosionLightsPool ()
	{
		for (int i = 0; i < maxExplosionLights; i++) {
			tempCloneObj = Instantiate (Resources.Load ("Particles/ExplosionLight", typeof(GameObject))) as GameObject;
			explosionLightsArray.Add (tempCloneObj.gameObject);
			tempCloneObj.gameObject.layer = LayerMask.NameToLayer ("Ignore Raycast");
			tempCloneObj.gameObject.SetActive (false);
		}
	}

	/// <summary>
	/// Reuses the next light slot. It raises the light 0.3 units above the origin, resets its
	/// intensity to 1 and stamps its life with the current Time.time, so an earlier use of the slot
	/// is simply restarted.
	/// </summary>
	public void addExplosionLight (Vector3 origin)
	{
		// Adds one before the bounds check, so the counter always stays in range 0 to max-1 when
		// it is used as an index.
		currentExplosionLightCounter += 1;
		
		if (currentExplosionLightCounter >= maxExplosionLights) {
			currentExplosionLightCounter = 0;
		}
		// origin is a copied struct, so this lift only moves the light and not the caller's point.
		origin.y += 0.3f;
		explosionLightsArray [currentExplosionLightCounter].transform.position = origin;
		explosionLightsArray [currentExplosionLightCounter].GetComponent<Light> ().intensity = 1.0f;
		// Sets life and active before SetActive(true), so the ExplosionLight component already
		// holds fresh values when the object wakes.
		explosionLightsArray [currentExplosionLightCounter].GetComponent<ExplosionLight> ().life = Time.time;
		explosionLightsArray [currentExplosionLightCounter].GetComponent<ExplosionLight> ().active = true;
		explosionLightsArray [currentExplosionLightCounter].SetActive (true);
	}

	/// <summary>
	/// A cheaper hit effect that never activates a pooled ParticleExplosion object. Type 0 gives
	/// only the gun fire sparks. Any other value gives the explosion system, the smoke and a light.
	/// </summary>
	public void CreateSmallExplosionParticleSystem (Vector3 origin, int type)
	{
		if (type == 0) {
			CreateGunFireParticleSystem (origin);
		} else {
			CreateExplosionParticleSystem (origin);
			CreateExplosionSmokeParticleSystem (origin);
			addExplosionLight (origin);
		}
	}

	/// <summary>
	/// Each particle-system pool below uses the same pattern: load the prefab, add it to its list,
	/// set Ignore Raycast, deactivate. The objects are started later through
	/// ParticleDetails.initialize.
	/// </summary>
	private void createTinySplashSystemPool ()
	{
		for (int i = 0; i < maxSystemTinySplash; i++) {
			tempCloneObj = Instantiate (Resources.Load ("Particles/systems/ParticlesTinySplash", typeof(GameObject))) as GameObject;
			SystemTinySplashArray.Add (tempCloneObj.gameObject);
			tempCloneObj.gameObject.layer = LayerMask.NameToLayer ("Ignore Raycast");
			tempCloneObj.gameObject.SetActive (false);
		}
	}

	/// <summary>
	/// Starts the next tiny splash system at origin with a random first argument between 0.5 and 1.
	/// It then plays "SmallSplash" on that same object.
	/// </summary>
	public void createTinySplash (Vector3 origin)
	{
		currentSystemTinySplashCounter += 1;
		
		if (currentSystemTinySplashCounter >= maxSystemTinySplash) {
			currentSystemTinySplashCounter = 0;
		}
		SystemTinySplashArray [currentSystemTinySplashCounter].GetComponent<ParticleDetails> ().initialize (Random.Range (0.5f, 1f), origin, 10f);
		audioSourceEngine.playEffect ("SmallSplash", SystemTinySplashArray [currentSystemTinySplashCounter], 0);
	}	
	
	private void createSmallSplashSystemPool ()
	{	
		for (int i = 0; i < maxSystemSmallSplash; i++) {
			tempCloneObj = Instantiate (Resources.Load ("Particles/systems/ParticlesSmallSplash", typeof(GameObject))) as GameObject;
			SystemSmallSplashArray.Add (tempCloneObj.gameObject);
			tempCloneObj.gameObject.layer = LayerMask.NameToLayer ("Ignore Raycast");
			tempCloneObj.gameObject.SetActive (false);
		}
	}

	/// <summary>
	/// Same rotation as the tiny splash, with a first argument between 1.5 and 2. It plays the
	/// "BigSplash" sound.
	/// </summary>
	public void createSmallSplash (Vector3 origin)
	{
		currentSystemSmallSplashCounter += 1;
		
		if (currentSystemSmallSplashCounter >= maxSystemSmallSplash) {
			currentSystemSmallSplashCounter = 0;
		}
		SystemSmallSplashArray [currentSystemSmallSplashCounter].GetComponent<ParticleDetails> ().initialize (Random.Range (1.5f, 2f), origin, 10f);
		audioSourceEngine.playEffect ("BigSplash", SystemSmallSplashArray [currentSystemSmallSplashCounter], 0);
	}
	
	private void createBigSplashSystemPool ()
	{	
		for (int i = 0; i < maxSystemSmallSplash; i++) {
			tempCloneObj = Instantiate (Resources.Load ("Particles/systems/ParticlesBigSplash", typeof(GameObject))) as GameObject;
			SystemBigSplashArray.Add (tempCloneObj.gameObject);
			tempCloneObj.gameObject.layer = LayerMask.NameToLayer ("Ignore Raycast");
			tempCloneObj.gameObject.SetActive (false);
		}
	}

	/// <summary>
	/// Starts the next big splash system with a random first argument between 0.25 and 0.75 and
	/// plays "BigSplash" on it.
	/// </summary>
	public void createBigSplash (Vector3 origin)
	{
		currentSystemBigSplashCounter += 1;
		
		if (currentSystemBigSplashCounter >= maxSystemSmallSplash) {
			currentSystemBigSplashCounter = 0;
		}
		
		SystemBigSplashArray [currentSystemBigSplashCounter].GetComponent<ParticleDetails> ().initialize (Random.Range (0.25f, 0.75f), origin, 10f);
		audioSourceEngine.playEffect ("BigSplash", SystemBigSplashArray [currentSystemBigSplashCounter], 0);
	}

	/// <summary>
	/// Builds the pooled explosion objects. Each one gets its renderer turned off and a random
	/// uniqueId in 0 to 9999998, since the int overload of Random.Range leaves out its upper bound.
	/// </summary>
	private void createExplosionPool ()
	{
		for (int i = 0; i < maxExplosions; i++) {
			tempCloneObj = Instantiate (Resources.Load ("Particles/ParticleExplosion", typeof(GameObject))) as GameObject;
			explosionArray.Add (tempCloneObj.gameObject);
			tempCloneObj.GetComponent<Renderer> ().enabled = false;
			tempCloneObj.gameObject.layer = LayerMask.NameToLayer ("Ignore Raycast");
			tempCloneObj.GetComponent<ParticleExplosion> ().uniqueId = Random.Range (0, 9999999);
			tempCloneObj.gameObject.SetActive (false);
		}
	}

	/// <summary>
	/// Sets up the next ParticleExplosion slot and then starts the matching particle system, smoke
	/// and light at the same origin. The ParticleExplosion data is written first, so the slot's old
	/// values are replaced before it is activated.
	/// </summary>
	public void CreateExplosion (Vector3 origin, float extradamage, float size, string type)
	{
		currentExplosionCounter += 1;
		
		if (currentExplosionCounter >= maxExplosions) {
			currentExplosionCounter = 0;
		}
		
		explosionArray [currentExplosionCounter].GetComponent<ParticleExplosion> ().extradamage = extradamage;
		explosionArray [currentExplosionCounter].GetComponent<ParticleExplosion> ().life = Time.time;
		explosionArray [currentExplosionCounter].GetComponent<ParticleExplosion> ().active = true;
		// direction keeps the signed size as passed. size then stores the magnitude. For example,
		// size -2 gives direction -2 and size 2, and size 3 gives 3 for both.
		explosionArray [currentExplosionCounter].GetComponent<ParticleExplosion> ().direction = size;
		if (size < 0) {
			size = -size;
		}
		explosionArray [currentExplosionCounter].GetComponent<ParticleExplosion> ().size = size;
		explosionArray [currentExplosionCounter].transform.position = origin;
		explosionArray [currentExplosionCounter].gameObject.SetActive (true);
		// type is assigned after SetActive(true). Anything that reads it while the object is being
		// activated still sees the slot's previous type.
		explosionArray [currentExplosionCounter].GetComponent<ParticleExplosion> ().type = type;

		// Only the exact string "flak" selects the flak burst. Every other type, including null,
		// gets the general explosion system.
		if (type == "flak") {
			CreateFlakExplosionParticleSystem (origin);
		} else {
			CreateExplosionParticleSystem (origin);
		}
		// Smoke and a light are added for both branches.
		CreateExplosionSmokeParticleSystem (origin);
		addExplosionLight (origin);
	}

	private void createExplosionSystemPool ()
	{
		for (int i = 0; i < maxSystemExplosion; i++) {
			tempCloneObj = Instantiate (Resources.Load ("Particles/systems/ParticleExplosion", typeof(GameObject))) as GameObject;
			SystemExplosionArray.Add (tempCloneObj.gameObject);
			tempCloneObj.gameObject.layer = LayerMask.NameToLayer ("Ignore Raycast");
			tempCloneObj.gameObject.SetActive (false);
		}
	}

	/// <summary>
	/// Starts the next general explosion system with a random first argument between 0.25 and 0.75
	/// and plays "Explosion" on it. It is called directly from CreateExplosion and
	/// CreateSmallExplosionParticleSystem.
	/// </summary>
	public void CreateExplosionParticleSystem (Vector3 origin)
	{
		currentSystemExplosionCounter += 1;
		
		if (currentSystemExplosionCounter >= maxSystemExplosion) {
			currentSystemExplosionCounter = 0;
		}
		SystemExplosionArray [currentSystemExplosionCounter].GetComponent<ParticleDetails> ().initialize (Random.Range (0.25f, 0.75f), origin, 10f);
		audioSourceEngine.playEffect ("Explosion", SystemExplosionArray [currentSystemExplosionCounter], 0);
	}
	
	private void createFlakExplosionSystemPool ()
	{	
		for (int i = 0; i < maxSystemFlakExplosion; i++) {
			tempCloneObj = Instantiate (Resources.Load ("Particles/systems/ParticlesBulletOnFlak", typeof(GameObject))) as GameObject;
			SystemFlakExplosionArray.Add (tempCloneObj.gameObject);
			tempCloneObj.gameObject.layer = LayerMask.NameToLayer ("Ignore Raycast");
			tempCloneObj.gameObject.SetActive (false);
		}
	}

	/// <summary>
	/// Like the explosion system, but passes 100 instead of 10 as the third argument to initialize
	/// and plays "Flak".
	/// </summary>
	public void CreateFlakExplosionParticleSystem (Vector3 origin)
	{
		currentFlakSystemExplosionCounter += 1;
		
		if (currentFlakSystemExplosionCounter >= maxSystemFlakExplosion) {
			currentFlakSystemExplosionCounter = 0;
		}
		
		SystemFlakExplosionArray [currentFlakSystemExplosionCounter].GetComponent<ParticleDetails> ().initialize (Random.Range (0.25f, 0.75f), origin, 100f);
		audioSourceEngine.playEffect ("Flak", SystemFlakExplosionArray [currentFlakSystemExplosionCounter], 0);
	}
	
	private void createGunfireSystemPool ()
	{	
		for (int i = 0; i < maxSystemGunFire; i++) {
			tempCloneObj = Instantiate (Resources.Load ("Particles/systems/ParticlesBulletOnMetalSparks", typeof(GameObject))) as GameObject;
			SystemGunFireArray.Add (tempCloneObj.gameObject);
			tempCloneObj.gameObject.layer = LayerMask.NameToLayer ("Ignore Raycast");
			tempCloneObj.gameObject.SetActive (false);
		}
	}

	/// <summary>
	/// Starts the next spark system. It is the only effect here besides smoke, black smoke and fire
	/// that plays no sound.
	/// </summary>
	public void CreateGunFireParticleSystem (Vector3 origin)
	{
		currentSystemGunFireCounter += 1;
		
		if (currentSystemGunFireCounter >= maxSystemGunFire) {
			currentSystemGunFireCounter = 0;
		}
		
		SystemGunFireArray [currentSystemGunFireCounter].GetComponent<ParticleDetails> ().initialize (Random.Range (0.25f, 0.75f), origin, 10f);
	}

	private void createExplosionSmokeSystemPool ()
	{	
		for (int i = 0; i < maxSystemExplosionSmoke; i++) {
			tempCloneObj = Instantiate (Resources.Load ("Particles/systems/ParticlesExplosionSmoke", typeof(GameObject))) as GameObject;
			SystemExplosionSmokeArray.Add (tempCloneObj.gameObject);
			tempCloneObj.gameObject.layer = LayerMask.NameToLayer ("Ignore Raycast");
			tempCloneObj.gameObject.SetActive (false);
		}
	}

	/// <summary>
	/// Starts the next smoke system with a random first argument between 1 and 1.5. Both explosion
	/// paths call it.
	/// </summary>
	public void CreateExplosionSmokeParticleSystem (Vector3 origin)
	{
		currentSystemExplosionSmokeCounter += 1;
		
		if (currentSystemExplosionSmokeCounter >= maxSystemExplosionSmoke) {
			currentSystemExplosionSmokeCounter = 0;
		}
		SystemExplosionSmokeArray [currentSystemExplosionSmokeCounter].GetComponent<ParticleDetails> ().initialize (Random.Range (1f, 1.5f), origin, 10f);
	}

	private void createSystemBlackSmokePool ()
	{
		
		for (int i = 0; i < maxSystemBlackSmoke; i++) {
			tempCloneObj = (GameObject)Instantiate (Resources.Load ("Particles/systems/ParticlesBlackSmoke", typeof(GameObject)));
			systemBlackSmokeArray.Add (tempCloneObj.gameObject);
			tempCloneObj.gameObject.layer = LayerMask.NameToLayer ("Ignore Raycast");
			tempCloneObj.gameObject.SetActive (false);
		}
	}

	/// <summary>
	/// Uses the int overload of Random.Range, so the first argument to initialize is a whole number
	/// from 8 to 11. It passes 5 as the third argument.
	/// </summary>
	public void CreateBlackSmokeParticleSystem (Vector3 origin)
	{
		currentSystemBlackSmoke += 1;
		if (currentSystemBlackSmoke >= maxSystemBlackSmoke) {
			currentSystemBlackSmoke = 0;
		}
		systemBlackSmokeArray [currentSystemBlackSmoke].GetComponent<ParticleDetails> ().initialize (Random.Range (8, 12), origin, 5f);
	}

	/// <summary>
	/// Returns the slot that the counter points at, which is the one most recently started once
	/// CreateBlackSmokeParticleSystem has run. Before any call it returns slot 1, which has never
	/// been initialized. The next create call may reuse the returned object.
	/// </summary>
	public GameObject getLastBlackSmokeParticleSystem ()
	{
		return systemBlackSmokeArray [currentSystemBlackSmoke];
	}

	private void createSystemFirePool ()
	{
		
		for (int i = 0; i < maxSystemBlackSmoke; i++) {
			tempCloneObj = (GameObject)Instantiate (Resources.Load ("Particles/systems/ParticleFire", typeof(GameObject)));
			systemFireArray.Add (tempCloneObj.gameObject);
			tempCloneObj.gameObject.layer = LayerMask.NameToLayer ("Ignore Raycast");
			tempCloneObj.gameObject.SetActive (false);
		}
	}

	/// <summary>
	/// Same as black smoke, with a whole-number first argument from 8 to 11 and 10 as the third
	/// argument.
	/// </summary>
	public void CreateFireParticleSystem (Vector3 origin)
	{
		currentSystemFire += 1;
		if (currentSystemFire >= maxSystemFire) {
			currentSystemFire = 0;
		}
		systemFireArray [currentSystemFire].GetComponent<ParticleDetails> ().initialize (Random.Range (8, 12), origin, 10f);
	}

	/// <summary>
	/// Returns the fire slot that was started most recently, under the same rules as
	/// getLastBlackSmokeParticleSystem.
	/// </summary>
	public GameObject getLastFireSmokeParticleSystem ()
	{
		return systemFireArray [currentSystemFire];
	}

	/// <summary>
	/// Builds the bullet pool. Each clone hides its "mesh" child renderer, gets a random uniqueId
	/// and calls ResetParticleNow before it is deactivated. The shoot methods turn that renderer
	/// back on.
	/// </summary>
	private void createBulletPool ()
	{   
		for (int i = 0; i < maxBullets; i++) {
			tempCloneObj = Instantiate (Resources.Load ("Players/weaponBullet", typeof(GameObject))) as GameObject;
			bulletArray.Add (tempCloneObj.gameObject);
			tempCloneObj.transform.FindChild ("mesh").GetComponent<Renderer> ().enabled = false;
			tempCloneObj.gameObject.layer = LayerMask.NameToLayer ("Ignore Raycast");
			tempCloneObj.GetComponent<weapons> ().uniqueId = Random.Range (0, 9999999);
			tempCloneObj.GetComponent<weapons> ().ResetParticleNow ();
			tempCloneObj.gameObject.SetActive (false);
		}
	}

	private void createBombPool ()
	{	
		for (int i = 0; i < maxBombs; i++) {
			tempCloneObj = Instantiate (Resources.Load ("Players/weaponBomb", typeof(GameObject))) as GameObject;
			bombArray.Add (tempCloneObj.gameObject);
			tempCloneObj.gameObject.transform.FindChild ("mesh").GetComponent<Renderer> ().enabled = false;
			tempCloneObj.gameObject.layer = LayerMask.NameToLayer ("Ignore Raycast");
			tempCloneObj.GetComponent<weapons> ().uniqueId = Random.Range (0, 9999999);
			tempCloneObj.GetComponent<weapons> ().ResetParticleNow ();
			tempCloneObj.gameObject.SetActive (false);
		}
	}

	private void createMissilePool ()
	{	
		for (int i = 0; i < maxMissiles; i++) {
			tempCloneObj = Instantiate (Resources.Load ("Players/weaponMissile", typeof(GameObject))) as GameObject;
			missileArray.Add (tempCloneObj.gameObject);
			tempCloneObj.transform.FindChild ("mesh").GetComponent<Renderer> ().enabled = false;
			tempCloneObj.gameObject.layer = LayerMask.NameToLayer ("Ignore Raycast");
			tempCloneObj.GetComponent<weapons> ().uniqueId = Random.Range (0, 9999999);
			tempCloneObj.GetComponent<weapons> ().ResetParticleNow ();
			tempCloneObj.gameObject.SetActive (false);
		}
	}

	private void createTorpedoPool ()
	{	
		for (int i = 0; i < maxTorpedos; i++) {
			tempCloneObj = Instantiate (Resources.Load ("Players/weaponTorpedo", typeof(GameObject))) as GameObject;
			torpedoArray.Add (tempCloneObj.gameObject);
			tempCloneObj.transform.FindChild ("mesh").GetComponent<Renderer> ().enabled = false;
			tempCloneObj.gameObject.layer = LayerMask.NameToLayer ("Ignore Raycast");
			tempCloneObj.GetComponent<weapons> ().uniqueId = Random.Range (0, 9999999);
			tempCloneObj.GetComponent<weapons> ().ResetParticleNow ();
			tempCloneObj.gameObject.SetActive (false);
		}
	}

	private void createFlakPool ()
	{
		for (int i = 0; i < maxFlak; i++) {
			tempCloneObj = Instantiate (Resources.Load ("Players/weaponFlak", typeof(GameObject))) as GameObject;
			flakArray.Add (tempCloneObj.gameObject);
			tempCloneObj.transform.FindChild ("mesh").GetComponent<Renderer> ().enabled = false;
			tempCloneObj.gameObject.layer = LayerMask.NameToLayer ("Ignore Raycast");
			tempCloneObj.GetComponent<weapons> ().uniqueId = Random.Range (0, 9999999);
			tempCloneObj.GetComponent<weapons> ().ResetParticleNow ();
			tempCloneObj.gameObject.SetActive (false);
		}
	}

	/// <summary>
	/// Recycles the next flak slot. It resets speed and damage from the weapon's defaults, stamps
	/// life, stores the caller's lifetime and gives the shot a new uniqueId. It then places, aims,
	/// shows and activates the shot in that order.
	/// </summary>
	public void shootFlak (Vector3 origin, Transform owner, int direction, Vector3 angle, float flakLifeTimer)
	{
		
		currentFlakCounter += 1;
		
		if (currentFlakCounter >= maxFlak) {
			currentFlakCounter = 0;
		}
		
		flakArray [currentFlakCounter].GetComponent<weapons> ().owner = owner;
		flakArray [currentFlakCounter].GetComponent<weapons> ().speed = flakArray [currentFlakCounter].GetComponent<weapons> ().defaultSpeed;
		flakArray [currentFlakCounter].GetComponent<weapons> ().damage = flakArray [currentFlakCounter].GetComponent<weapons> ().defaultDamage;
		flakArray [currentFlakCounter].GetComponent<weapons> ().life = Time.time;
		flakArray [currentFlakCounter].GetComponent<weapons> ().flakLifeTimer = flakLifeTimer;
		flakArray [currentFlakCounter].GetComponent<weapons> ().uniqueId = Random.Range (0, 9999999);
		flakArray [currentFlakCounter].transform.position = origin;
		// A direction of 1 aims along angle.z minus 90, and -1 mirrors it. For example, angle.z 30
		// gives -60 for 1 and -120 for -1.
		if (direction == 1) {
			flakArray [currentFlakCounter].transform.localEulerAngles = new Vector3 (0, 0, (angle.z - 90));
		} else if (direction == -1) {
			flakArray [currentFlakCounter].transform.localEulerAngles = new Vector3 (0, 0, -(angle.z) - 90);
		} else {
			flakArray [currentFlakCounter].GetComponent<weapons> ().speed = 3f;
			flakArray [currentFlakCounter].transform.LookAt (angle);
			flakArray [currentFlakCounter].transform.Rotate (0, 90, 0);
		}
		flakArray [currentFlakCounter].transform.FindChild ("mesh").GetComponent<Renderer> ().enabled = true;
		flakArray [currentFlakCounter].gameObject.SetActive (true);
		// active is set last, after the object is enabled, so the weapons component starts its run
		// with every field already set.
		flakArray [currentFlakCounter].GetComponent<weapons> ().active = true;
	}

	/// <summary>
	/// Same setup as shootFlak without the lifetime value. The bullet pool holds 50, so a bullet
	/// slot is reused only after 50 later shots.
	/// </summary>
	public void shootBullet (Vector3 origin, Transform owner, int direction, Vector3 angle)
	{
		
		currentBulletCounter += 1;
		
		if (currentBulletCounter >= maxBullets) {
			currentBulletCounter = 0;
		}
		
		bulletArray [currentBulletCounter].GetComponent<weapons> ().owner = owner;
		bulletArray [currentBulletCounter].GetComponent<weapons> ().speed = bulletArray [currentBulletCounter].GetComponent<weapons> ().defaultSpeed;
		bulletArray [currentBulletCounter].GetComponent<weapons> ().damage = bulletArray [currentBulletCounter].GetComponent<weapons> ().defaultDamage;
		bulletArray [currentBulletCounter].GetComponent<weapons> ().life = Time.time;
		bulletArray [currentBulletCounter].GetComponent<weapons> ().uniqueId = Random.Range (0, 9999999);
		bulletArray [currentBulletCounter].transform.position = origin;
		if (direction == 1) {
			bulletArray [currentBulletCounter].transform.localEulerAngles = new Vector3 (0, 0, (angle.z - 90));
		} else if (direction == -1) {
			bulletArray [currentBulletCounter].transform.localEulerAngles = new Vector3 (0, 0, -(angle.z) - 90);
		} else {
			bulletArray [currentBulletCounter].GetComponent<weapons> ().speed = 3f;
			bulletArray [currentBulletCounter].transform.LookAt (angle);
			bulletArray [currentBulletCounter].transform.Rotate (0, 90, 0);
		}
		bulletArray [currentBulletCounter].transform.FindChild ("mesh").GetComponent<Renderer> ().enabled = true;
		bulletArray [currentBulletCounter].gameObject.SetActive (true);
		bulletArray [currentBulletCounter].GetComponent<weapons> ().active = true;
	}
	
	/// <summary>
	/// Calls ResetParticleFromManager on every bomb that is inactive in the hierarchy and leaves
	/// bombs in flight alone. It loops to maxBombs, which equals the number of bombs built at
	/// Start.
	/// </summary>
	public void resetWeapons ()
	{
		for (int i = 0; i < maxBombs; i++) {
			if (bombArray [i].gameObject.activeInHierarchy == false) {
				bombArray [i].GetComponent<weapons> ().ResetParticleFromManager ();
			}
		}
	}

	/// <summary>
	/// Type 1 fires a bomb, 2 a missile and 3 a torpedo. Any other type does nothing. The angle is
	/// only passed on to missiles.
	/// </summary>
	public void firePayLoad (int type, Vector3 origin, int direction, Vector3 angle, Transform owner)
	{
		if (type == 1) {
			shootBomb (origin, direction, owner);
		} else if (type == 2) {
			shootMissile (origin, direction, angle, owner);
		} else if (type == 3) {
			shootTorpedo (origin, direction, owner);
		}
	}

	/// <summary>
	/// Bombs ignore the default damage and always get 25.
	/// </summary>
	public void shootBomb (Vector3 origin, int direction, Transform owner)
	{
		currentBombCounter += 1;
		if (currentBombCounter >= maxBombs) {
			currentBombCounter = 0;
		}
		bombArray [currentBombCounter].GetComponent<weapons> ().owner = owner;
		bombArray [currentBombCounter].GetComponent<weapons> ().speed = bombArray [currentBombCounter].GetComponent<weapons> ().defaultSpeed;
		bombArray [currentBombCounter].GetComponent<weapons> ().damage = 25f;
		bombArray [currentBombCounter].GetComponent<weapons> ().life = Time.time;
		bombArray [currentBombCounter].GetComponent<weapons> ().uniqueId = Random.Range (0, 9999999);
		bombArray [currentBombCounter].transform.position = origin;
		// Rotate turns relative to the current rotation, so a direction of -1 adds 180 degrees
		// about y on top of whatever rotation the pooled bomb still has from its last use.
		if (direction == -1) {
			bombArray [currentBombCounter].transform.Rotate (0, 180, 0);
		}
		bombArray [currentBombCounter].transform.FindChild ("mesh").GetComponent<Renderer> ().enabled = true;
		bombArray [currentBombCounter].gameObject.SetActive (true);
		bombArray [currentBombCounter].GetComponent<weapons> ().active = true;
		audioSourceEngine.playEffect ("DropBomb", bombArray [currentBombCounter], 0);
	}

	/// <summary>
	/// Recycles the next missile slot. Damage is not set here, so the missile keeps whatever damage
	/// value its component already holds. activateMissileParticles runs before the missile is
	/// placed and shown.
	/// </summary>
	public void shootMissile (Vector3 origin, int direction, Vector3 angle, Transform owner)
	{
		currentMissileCounter += 1;
		if (currentMissileCounter >= maxMissiles) {
			currentMissileCounter = 0;
		}
		missileArray [currentMissileCounter].GetComponent<weapons> ().owner = owner;
		missileArray [currentMissileCounter].GetComponent<weapons> ().speed = missileArray [currentMissileCounter].GetComponent<weapons> ().defaultSpeed;
		missileArray [currentMissileCounter].GetComponent<weapons> ().life = Time.time;
		missileArray [currentMissileCounter].GetComponent<weapons> ().activateMissileParticles ();
		missileArray [currentMissileCounter].GetComponent<weapons> ().direction = direction;
		missileArray [currentMissileCounter].GetComponent<weapons> ().uniqueId = Random.Range (0, 9999999);
		missileArray [currentMissileCounter].transform.position = origin;
		// A direction of 1 gives angle.z minus 90. Every other value gives the mirrored angle
		// minus 100. For example, angle.z 10 gives -80 for 1 and -110 otherwise.
		if (direction == 1) {
			missileArray [currentMissileCounter].transform.localEulerAngles = new Vector3 (0, 0, (angle.z - 90));
		} else {
			missileArray [currentMissileCounter].transform.localEulerAngles = new Vector3 (0, 0, -(angle.z) - 100);
		}

		if (direction == -1) {
			torpedoArray [currentTorpedoCounter].transform.Rotate (0, 180, 0);
		}
		missileArray [currentMissileCounter].transform.FindChild ("mesh").GetComponent<Renderer> ().enabled = true;
		missileArray [currentMissileCounter].gameObject.SetActive (true);
		missileArray [currentMissileCounter].GetComponent<weapons> ().active = true;
		audioSourceEngine.playEffect ("FireMissile", missileArray [currentMissileCounter], 0);
	}

	/// <summary>
	/// Torpedoes always get 500 damage and store the direction on the component. They also clear
	/// resetTimerSet, so a recycled slot starts without that flag still set from its last run.
	/// </summary>
	public void shootTorpedo (Vector3 origin, int direction, Transform owner)
	{
		currentTorpedoCounter += 1;
		if (currentTorpedoCounter >= maxTorpedos) {
			currentTorpedoCounter = 0;
		}
		torpedoArray [currentTorpedoCounter].GetComponent<weapons> ().owner = owner;
		torpedoArray [currentTorpedoCounter].GetComponent<weapons> ().speed = torpedoArray [currentTorpedoCounter].GetComponent<weapons> ().defaultSpeed;
		torpedoArray [currentTorpedoCounter].GetComponent<weapons> ().damage = 500f;
		torpedoArray [currentTorpedoCounter].GetComponent<weapons> ().life = Time.time;
		torpedoArray [currentTorpedoCounter].GetComponent<weapons> ().direction = direction;
		torpedoArray [currentTorpedoCounter].GetComponent<weapons> ().resetTimerSet = false;
		torpedoArray [currentTorpedoCounter].GetComponent<weapons> ().uniqueId = Random.Range (0, 9999999);
		torpedoArray [currentTorpedoCounter].transform.position = origin;
		// As with bombs, this relative 180 degree turn about y adds to the rotation the pooled
		// torpedo kept.
		if (direction == -1) {
			torpedoArray [currentTorpedoCounter].transform.Rotate (0, 180, 0);
		}
		torpedoArray [currentTorpedoCounter].transform.FindChild ("mesh").GetComponent<Renderer> ().enabled = true;
		torpedoArray [currentTorpedoCounter].gameObject.SetActive (true);
		torpedoArray [currentTorpedoCounter].GetComponent<weapons> ().active = true;
		// Torpedoes play the same "DropBomb" sound as bombs.
		audioSourceEngine.playEffect ("DropBomb", torpedoArray [currentTorpedoCounter], 0);
	}
}

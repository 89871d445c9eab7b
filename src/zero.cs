/*
 * Flies one enemy aircraft in a side-on 2D play plane at z = 0. Fighters dogfight the player,
 * torpedo bombers and bombers make runs on the player's carrier or a bombing target, and planes
 * that start landed take off once the player comes near. Update drives everything: it decides
 * removal, then, while active, runs shadow, damage evasion, gun timers and propellor, and picks
 * crash, sink or flight behaviour by health and role. Manoeuvres are string commands to
 * aerialControl, which changes speed and rotates the transform. generateDamage and OnTriggerEnter
 * are entered from outside and set the health and crash flags that Update reads.
 */
using UnityEngine;
using System.Collections.Generic;

public class zero : MonoBehaviour
{
    /// <summary>
    /// Heading, 1 or -1: the heading snap at the end of Update turns the plane to yaw 0 for 1 and
    /// yaw 180 for -1, and finished forced turns set it.
    /// </summary>
    public int zero_direction = 1;
    /// <summary>
    /// When set, the plane is not marked for removal for leaving the area or drifting far from the
    /// player, uses a 5 s behind delay, starts a forced turn at once when hit, is destroyed rather
    /// than deactivated, and scores as a baron.
    /// </summary>
    public bool planeTypeIsBaron;
    public bool hasTorpedo;
    /// <summary>
    /// Role string checked in Update: "fighter" dogfights, "torpedobomber" and "bomber" attack, and
    /// "landed" makes removal destroy the object; any other value gets no role behaviour in flight.
    /// </summary>
    public string type = "fighter";
    public string planeType = "zero";
    /// <summary>
    /// Update reads this in bands: at or below 0 a death roll, above 0 and below 40 hold height and
    /// (non-baron) flee, otherwise attack; the attack branch's "&gt;= 30" test is reached only at
    /// 40 or more because the flee branch is tested first.
    /// </summary>
    public float unitHealth = 100;
    public float unitHealthMax = 100;
    public bool active;
    private bool attackPlayer;
    /// <summary>
    /// Compared with a squared distance, so 500 means about 22.4 world units; beyond twice that
    /// squared value, about 31.6 units, a non-baron fighter is marked for removal.
    /// </summary>
    public float distanceAttackPlayer = 500;
    /// <summary>
    /// Also squared: 20 means about 4.5 units between plane and player for firing and speed
    /// matching.
    /// </summary>
    private float gunRange = 20;
    private bool attackCarrier;
    /// <summary>
    /// Squared threshold, about 28.3 units, inside which bombers and torpedo bombers start their
    /// runs.
    /// </summary>
    private float distanceAttackCarrier = 800f;
    /// <summary>
    /// Squared: the torpedo is released within 250 (about 15.8 units); the alerts fire at 2 and 8
    /// times this value (about 22.4 and 44.7 units).
    /// </summary>
    private float distanceTorpedoToCarrier = 250f;
    /// <summary>
    /// Squared: bombs drop within 100 (10 units); the alerts fire at 4 and 16 times this value (20
    /// and 40 units).
    /// </summary>
    private float distanceBomberToTarget = 100f;
    /// <summary>
    /// Unlike the distances above this is a plain x difference in world units, since
    /// relativePositionX is not squared.
    /// </summary>
    private float distanceTurnToChase = 7;
    public float distanceTurnToBreak = 7f;
    /// <summary>
    /// While true, the takeoff block in Update runs and the flight logic is skipped; takeoff clears
    /// it.
    /// </summary>
    public bool landed = true;
    private Vector3 tempvec;
    /// <summary>
    /// Spin factor, capped at 3 in Update and multiplied by 1000 degrees per second when rotating
    /// the propellors.
    /// </summary>
    private float propellorSpeed = 1;
    /// <summary>
    /// Children whose weapons component has type 1, in GetComponentsInChildren order; bombingRun
    /// hides entries by index up to 5.
    /// </summary>
    private List<GameObject> weaponsBombs = new List<GameObject>();
    /// <summary>
    /// Bombs left; bombingRun takes one per release and clears hasBombs once this goes below zero,
    /// so a start of 10 allows 11 releases.
    /// </summary>
    public int bombCounter = 10;
    /// <summary>
    /// Id of the last hit applied; generateDamage skips a hit carrying the same id, so one
    /// projectile reporting twice costs health once.
    /// </summary>
    private float oldUniqueId;
    /// <summary>
    /// Positions of scene marker objects read in Start; a plane more than 10 units beyond either in
    /// x is marked for removal unless it is a baron.
    /// </summary>
    private Vector3 escapeLeft;
    private Vector3 escapeRight;
    private float distanceToPlayer;
    /// <summary>
    /// Seconds a fighter may stay on the wrong side of the player in dogfight before it brakes and
    /// turns; Start lowers it to 5 for barons.
    /// </summary>
    private float behindTimerDelay=10;
    private int player_direction = 1;
    private bool takeoff;
    public bool sinkPlane;
    public bool crashPlane;
    /// <summary>
    /// Speed captured on touching water; its x sets the sinking forward speed and its fixed small
    /// negative y is the per-frame pull used by crashedInWater.
    /// </summary>
    public Vector3 waterHitSpeed;
    private GameObject crashObject;
    /// <summary>
    /// Bounds of the collider that was hit; crashedOnLand lets the wreck descend until it is within
    /// 2 units above the top while inside the x span.
    /// </summary>
    private Bounds crashObjectBoundingBox;
    private bool remove;
    /// <summary>
    /// Time the crash or splash began; Update removes the plane only more than 10 s after this. A
    /// plane marked by leaving the area uses whatever value is stored, which starts at zero.
    /// </summary>
    private float deactivateTimer;
    private Transform propellor;
    private Transform propellorA;
    private Transform propellorB;
    public bool hasPropellor;
    public bool torpedoWarning = false;
    public bool torpedoWarningFar = false;
    /// <summary>
    /// Time of impact; black smoke is switched off 15 s after it.
    /// </summary>
    private float crashParticleTimer;
    public bool levelHasMountains;
    /// <summary>
    /// Lets the kill be scored and counted once, since generateDamage reruns its death block on
    /// every later hit.
    /// </summary>
    private bool scoreCalculated;
    public Transform zeroShadow;
    /// <summary>
    /// Roll rate of the plane mesh in degrees per second during deathRoll, growing 0.5 per frame up
    /// to 50.
    /// </summary>
    private float deathrollamount;
    /// <summary>
    /// Set together with damageTimer by generateDamage when the player hits from within a squared
    /// distance of 20; checkForDamage flies evasive moves until its window ends. damageTimer also
    /// blocks re-chasing in dogfight for 5 s after a hit.
    /// </summary>
    private bool takingDamage;
    private float damageTimer;
    public bool hasBombs;
    private bool behindTimerSet;
    /// <summary>
    /// Time the plane was first found on the wrong side of the player; behindTimerSet is cleared
    /// when it regains position or a forced turn starts.
    /// </summary>
    private float behindTimer;
    private float tempfloatx;
    /// <summary>
    /// Scratch copy of the Euler angles shared by several methods; dogfight's final check reads the
    /// value left by the last aerialControl call.
    /// </summary>
    private Vector3 zeroRotationReset;
    /// <summary>
    /// 0 for normal flight, 1 while turning to face direction 1, 2 while turning to face -1. Set by
    /// aerialControl and checkForDamage and run down in Update; while nonzero the heading snap,
    /// pitch commands and firing are skipped.
    /// </summary>
    public int forced_turn;
    /// <summary>
    /// Plane minus player, refreshed each flying frame; relativePositionY is also overwritten by
    /// the torpedo, bombing and escape routines with offsets from their own reference heights.
    /// </summary>
    private float relativePositionX;
    private float relativePositionY;
    /// <summary>
    /// Forced turns in Update are processed only while this is false.
    /// </summary>
    private bool loopPlane;
    private Vector3 down = new Vector3(0, -1, 0);
    /// <summary>
    /// Last result of distanceToBombingTarget.
    /// </summary>
    private float bombingTargetDistance;
    /// <summary>
    /// When null, distanceToBombingTarget requests a new one from EnemyAi unless all bombing
    /// targets are destroyed.
    /// </summary>
    public GameObject bombingTarget;
    public GameObject torpedoTarget;
    /// <summary>
    /// x is forward speed along transform.up and y sideways speed along transform.right, both in
    /// units per second once multiplied by Time.deltaTime.
    /// </summary>
    public Vector3 speed = Vector3.zero;
    /// <summary>
    /// Limits for speed.x: catch-up and turn acceleration stop at the max, braking and the final
    /// clamp in adjustSpeedToMatchPlayer hold the min, and the average is the cruise target when
    /// matching.
    /// </summary>
    public float max_air_forward_speed = 4;
    private float average_air_forward_speed = 3;
    private float min_air_forward_speed = 2;
    private float playerSpeedX = 2;
    /// <summary>
    /// Only the first contact counts: once crashPlane is set, later triggers are ignored here,
    /// while water can still switch a sinking plane on before any solid hit.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (crashPlane == false)
        {
            // Solid tags start a land crash; the object's bounds are kept so crashedOnLand can
            // settle the wreck on it, and a BoxCollider's bounds win over a MeshCollider's because
            // they are read last.
            if (other.tag == "Ship" || other.tag == "Carrier" || other.tag == "Island" || other.tag == "Land" || other.tag == "Mountain")
            {
                crashPlane = true;
                crashParticleTimer = Time.time;
                crashObject = other.gameObject;
                
                if (crashObject.transform.GetComponent<MeshCollider>() != null)
                {
                    crashObjectBoundingBox = crashObject.transform.GetComponent<MeshCollider>().bounds;
                }

                if (crashObject.transform.GetComponent<BoxCollider>() != null)
                {
                    crashObjectBoundingBox = crashObject.transform.GetComponent<BoxCollider>().bounds;
                }
            }

            if (other.tag == "Water")
            {
                sinkPlane = true;
                waterHitSpeed = speed;
                waterHitSpeed.y = -0.0125f;
            }

            // A mountain hit slows both speed components to 0.5, so the first crashedOnLand frame
            // gives 0.5 × 0.99 = 0.495 and goes straight to the smoke-and-fire branch.
            if(other.tag=="Mountain")
            {
                speed.x = 0.5f;
                speed.y = 0.5f;
            }
        }
    }
    /// <summary>
    /// shootTimer and shootMachineGunTimer hold the time of the last actual shot;
    /// MachineGunBulletCount counts fire attempts in the current burst of up to three.
    /// </summary>
    private float shootTimer;
    private int MachineGunBulletCount;
    private float shootMachineGunTimerReset = 3;
    private float shootTimerMachineGunDelay=0.2f;
    private float shootMachineGunTimer;
    /// <summary>
    /// Gun ready flag: FireBullet clears it and processShootTimer sets it again 3 s after the last
    /// shot; dogfight fires on its own only while it is set.
    /// </summary>
    public bool allowShoot;
    /// <summary>
    /// FireBullet does nothing unless this is true; it is not set anywhere in this class.
    /// </summary>
    public bool targetInSight;
    /// <summary>
    /// Time of the last bomb release; processShootTimer sets allowPayloadRelease again 0.5 s after
    /// it.
    /// </summary>
    private float PayloadTimer;
    private float PayloadGunDelay=0.5f;
    public bool allowPayloadRelease = true;
    private RaycastHit hit;
    private Vector3 shadowPosition;
    private Vector3 shadowScale;
    public Vector3 defaultShadowScale;
    /// <summary>
    /// Altitude floor set by dropShadow: 2 above a mountain under the plane, otherwise -1;
    /// maintainHeight climbs hard while below it.
    /// </summary>
    private float defaultHeight;
    /// <summary>
    /// Mask selecting only the ShadowReceiver layer for the shadow raycast.
    /// </summary>
    private LayerMask layerMaskInt;
    // Use this for initialization
    void Start()
    {
        // Shifting 1 by the layer index gives a mask with just that layer; layer 8, for example,
        // gives 256.
        layerMaskInt = (1 << LayerMask.NameToLayer("ShadowReceiver"));
        // The shadow is set up here only for landed planes and barons; other planes get it in
        // resetValues. It stays hidden until resetValues enables it.
        if (landed == true || planeTypeIsBaron==true)
        {
            zeroShadow = transform.FindChild("shadow");
            zeroShadow.gameObject.layer = LayerMask.NameToLayer("ShadowLayer");
            // Detaching keeps the shadow in world space, free of the plane's rotation; removal in
            // Update reparents it just before destroying or deactivating, so it goes with the
            // plane.
            zeroShadow.parent = null;
            zeroShadow.GetComponent<Renderer>().enabled = false;
            defaultShadowScale = zeroShadow.transform.localScale;
        }

        if (planeTypeIsBaron == true)
        {
            behindTimerDelay = 5;
        }

       
        // Collects the visible bomb objects that bombingRun hides as bombs are used; the indexing
        // there reaches index 5, so it expects at least six entries.
        weapons[] weaponGroups = GetComponentsInChildren<weapons>();
        for (int i = 0; i < weaponGroups.Length; i++)
        {
            if (weaponGroups[i].GetComponent<weapons>().type == 1)
            {
                weaponsBombs.Add(weaponGroups[i].gameObject);
            }

        }

        // Both marker objects must exist in the scene, since their positions are read at once to
        // bound the play area.
        escapeRight = GameObject.Find("zeroStartPosRight").transform.position;
        escapeLeft = GameObject.Find("zeroStartPosLeft").transform.position;

        // A missing child leaves the field null, which Update checks before spinning.
        if (hasPropellor == true)
        {
            propellor = transform.FindChild("body/plane/propellor");
            propellorA = transform.FindChild("body/plane/propellorA");
            propellorB = transform.FindChild("body/plane/propellorB");
        }

        // 2.5 is above 2, so a landed plane's takeoff goes straight to the climbing branch; a
        // plane reset by resetValues starts at 2 and first accelerates.
        speed.x = 2.5f;

        torpedoWarning=false;

        // distanceToPlayer is still 0 here, so the raycast branch of dropShadow runs on this first
        // call.
        dropShadow();
    
    }

    /// <summary>
    /// Order matters here: removal is decided first, dropShadow uses distanceToPlayer from the
    /// previous frame because the fresh value is taken later in the flight block, and the heading
    /// snap and z reset run last so they override any rotation or drift from earlier steps.
    /// </summary>
    void Update()
    {
        if ((transform.position.x < escapeLeft.x - 10) || transform.position.x > escapeRight.x + 10)
        {
            if (planeTypeIsBaron == false)
            {
                remove = true;
            }
        }

        // Removal waits more than 10 s after deactivateTimer and until the main mesh is seen by no
        // camera, so planes don't vanish on screen.
        if (remove == true)
        {
            if ((Time.time - deactivateTimer) > 10)
            {
                if (transform.FindChild("body/plane/Plane01").GetComponent<Renderer>().isVisible==false)
                {
                    active = false;

                    // Landed-type planes and barons are destroyed along with their map icon; other
                    // planes are only deactivated with the icon hidden, and resetValues prepares
                    // them for reuse. The shadow is reparented first so it disappears together
                    // with the plane.
                    if (type == "landed")
                    {
                        if (GetComponent<MapObject>() != null)
                        {
                            Destroy(GetComponent<MapObject>().MapIconObject.gameObject);
                        }

                        zeroShadow.parent = transform;
                        Destroy(gameObject);
                    }
                    else
                    {
                        if (planeTypeIsBaron == true)
                        {
                            if (GetComponent<MapObject>() != null)
                            {
                                Destroy(GetComponent<MapObject>().MapIconObject.gameObject);
                            }
                            zeroShadow.parent = transform;
                            Destroy(gameObject);
                        }
                        else
                        {
                            zeroShadow.parent = transform;
                            GetComponent<MapObject>().MapIconObject.GetComponent<Renderer>().enabled = false;
                            gameObject.SetActive(false);
                        }

                    }
                }
            }
        }

        // Forced every frame: a trigger collider on a kinematic body without gravity, so motion
        // comes only from this script's position changes and contacts arrive through
        // OnTriggerEnter.
        GetComponent<BoxCollider>().isTrigger = true;
        GetComponent<Rigidbody>().useGravity = false;
        GetComponent<Rigidbody>().isKinematic = true;

        if (active == true)
        {
            dropShadow();
            checkForDamage();

            processShootTimer();

            if (hasPropellor == true)
            {
                // 100 plus the speed always exceeds 3, so the active propellor spins at the capped
                // value of 3 until a crash or sink slows it below.
                if (crashPlane == false && sinkPlane == false)
                {
                    propellorSpeed = 100 + speed.x;
                }

                if (propellorSpeed > 3)
                {
                    propellorSpeed = 3;
                }

                // "zero" spins its propellor around local z, "fokker" and "gotha" around local y,
                // and "gotha" turns two propellors.
                if (planeType == "zero")
                {
                    if (propellor != null)
                    {
                        propellor.transform.Rotate(0, 0, propellorSpeed * 1000 * Time.deltaTime);
                    }
                }

                if (planeType == "fokker")
                {
                    if (propellor != null)
                    {
                        propellor.transform.Rotate(0, propellorSpeed * 1000 * Time.deltaTime, 0);
                    }
                }

                if (planeType == "gotha")
                {
                    if (propellorA != null)
                    {
                        propellorA.transform.Rotate(0, propellorSpeed * 1000 * Time.deltaTime, 0);
                    }

                    if (propellorB != null)
                    {
                        propellorB.transform.Rotate(0, propellorSpeed * 1000 * Time.deltaTime, 0);
                    }
                }
            }

            // Water wins over land: if both flags are set, clearing crashPlane leaves only
            // crashedInWater running.
            if (sinkPlane == true)
            {
                crashPlane = false;
            }

            if (sinkPlane == true && crashPlane == false)
            {
                crashedInWater();
                // Spin decays by 10% per frame, for example 3, 2.7, 2.43.
                if (propellorSpeed >= 0)
                {
                    propellorSpeed = propellorSpeed * 0.9f;
                }
            }

            if (crashPlane == true && sinkPlane == false)
            {
                crashedOnLand();
                if (propellorSpeed >= 0)
                {
                    propellorSpeed = propellorSpeed * 0.9f;
                }
            }

            // Flight logic only for airborne, intact planes; player direction, offsets and the
            // squared distance are refreshed before any behaviour reads them.
            if (sinkPlane == false && crashPlane == false && landed == false)
            {
                player_direction = GlobalData.playerObject.GetComponent<UserInput>().player_direction;

                relativePositionX = checkRelativeXPosition();
                relativePositionY = checkRelativeYPosition();

                distanceToPlayer = checkDistanceToPlayer();

                // Example with unitHealthMax 100 and health 35: the middle branch runs, so the
                // plane holds height and a non-baron flees instead of attacking.
                if (unitHealth <= 0)
                {
                    deathRoll();
                }
                else if (unitHealth > 0 && unitHealth < 40)
                {
                    maintainHeight();
                    if (planeTypeIsBaron == false)
                    {
                        escapeArea();
                    }
                }
                else if (unitHealth >= 30)
                {
                    maintainHeight();
                    if (type == "fighter")
                    {
                        if (distanceToPlayer > distanceAttackPlayer)
                        {
                            attackPlayer = false;
                            if (distanceToPlayer > distanceAttackPlayer * 2)
                            {
                                if (planeTypeIsBaron == false)
                                {
                                    remove = true;
                                }
                            }
                        }
                        else
                        {
                            attackPlayer = true;
                        }

                        // dogfight runs even when attackPlayer is false; it then just holds height
                        // between 1 and 2.
                        dogfight();
                    }
                    else if (type == "torpedobomber")
                    {
                        // Torpedo bombers without a torpedo flee; with one they fly straight until
                        // inside attack range of the player's carrier, then torpedoRun steers
                        // them.
                        if (hasTorpedo == false)
                        {
                            attackCarrier = false;
                            escapeArea();
                        }
                        else
                        {
                            if (distanceToCarrier() <= distanceAttackCarrier)
                            {
                                attackCarrier = true;
                                torpedoRun();
                            }
                        }
                    }
                    else if (type == "bomber")
                    {
                        if (hasBombs == false)
                        {
                            attackCarrier = false;
                            escapeArea();
                        }
                        else
                        {
                            // Bombers use the same threshold against their bombing target; when
                            // all targets are destroyed the distance comes back as 1000, above
                            // 800, so no run starts.
                            if (distanceToBombingTarget() <= distanceAttackCarrier)
                            {
                                attackCarrier = true;
                                bombingRun();
                            }
                        }
                    }
                }

                // Forward motion for every flying band, including the death roll.
                transform.position += transform.up * speed.x * Time.deltaTime;
            }

            // A forced turn rotates about local x at 100 deg/s until the yaw reaches 2 or less
            // (turn 1) or 178 or more (turn 2), while the plane mesh banks at 50 deg/s one way and
            // then back. On completion the new heading is set, speed drops to the min and the
            // mesh's local angles are reset so the banking does not accumulate.
            if (loopPlane == false)
            {
                zeroRotationReset = transform.rotation.eulerAngles;
                if (forced_turn == 1)
                {
                    if (zeroRotationReset.y > 2)
                    {
                        transform.Rotate(5 * 20 * Time.deltaTime, 0, 0, Space.Self);
                        if (zeroRotationReset.y < 270)
                        {
                            transform.FindChild("body/plane").Rotate(0, 1 * 50 * Time.deltaTime, 0, Space.Self);
                        }
                        else
                        {
                            transform.FindChild("body/plane").Rotate(0, -1 * 50 * Time.deltaTime, 0, Space.Self);
                        }
                    }
                    else
                    {
                        forced_turn = 0;
                        zero_direction = 1;
                        speed.x = min_air_forward_speed;

                        tempvec = transform.FindChild("body/plane").transform.localEulerAngles;
                        tempvec.y = 90;
                        tempvec.z = 180;
                        transform.FindChild("body/plane").transform.localEulerAngles = tempvec;
                        
                    }
                }
                else if (forced_turn == 2)
                {
                    if (zeroRotationReset.y < 178)
                    {
                        transform.Rotate(5 * 20 * Time.deltaTime, 0, 0, Space.Self);
                        if (zeroRotationReset.y < 90)
                        {
                            transform.FindChild("body/plane").Rotate(0, 1 * 50 * Time.deltaTime, 0, Space.Self);
                        }
                        else
                        {
                            transform.FindChild("body/plane").Rotate(0, -1 * 50 * Time.deltaTime, 0, Space.Self);
                        }
                    }
                    else
                    {
                        forced_turn = 0;
                        zero_direction = -1;
                        speed.x = min_air_forward_speed;

                        
                        tempvec = transform.FindChild("body/plane").transform.localEulerAngles;
                        tempvec.y = 90;
                        tempvec.z = 180;
                        transform.FindChild("body/plane").transform.localEulerAngles = tempvec;
                    }
                }
            }


        }

        // Landed planes wait for the player within a squared distance of 250 (about 15.8 units);
        // takeoff then stays set until the plane is airborne.
        if (landed == true)
        {
            distanceToPlayer = checkDistanceToPlayer();
            if (distanceToPlayer < 250)
            {
                takeoff = true;
            }

            if (takeoff == true)
            {
                // Above speed 2 the plane pitches up and gains 0.0015 sideways speed per frame;
                // once y rises above 0 it becomes an active flyer heading -1 with no torpedo.
                // Below 2 speed grows by 0.01 per frame, and from near zero only the orientation
                // is reset to (0, 0, 90).
                if (speed.x > 2)
                {
                    aerialControl("angleUpHardTakeoff");
                    speed.y += 0.0015f;
                    if (transform.position.y > 0)
                    {
                        speed.x+=0.01f;
                        speed.y = 0;
                        hasTorpedo = false;
                        zero_direction = -1;
                        active = true;
                        landed = false;
                        takeoff = false;

                    }
                }
                else
                {
                    if (speed.x < 0.01f)
                    {
                        transform.Rotate(180, 0, 0);
                        transform.eulerAngles = new Vector3(0, 0, 90);
                    }
                    else
                    {
                        speed.x += 0.01f;
                    }
                    
                }

                transform.position += transform.up * speed.x * Time.deltaTime;
                transform.position += transform.right * speed.y * Time.deltaTime;
            }
        }

        // Zeroes the x angle and forces yaw to 0 or 180 from zero_direction, leaving z as the only
        // free pitch angle in the 2D plane; skipped during forced turns so they can sweep through
        // yaw.
        if (forced_turn == 0)
        {
            // FACE RIGHT DIRECTION
            tempvec = transform.eulerAngles;
            tempvec.x = 0;

            if (zero_direction == 1)
            {
                tempvec.y = 0f;
            }
            else
            {
                if (zero_direction == -1)
                {
                    tempvec.y = 180f;
                }
            }

            transform.rotation = Quaternion.Euler(tempvec);

            tempvec = transform.position;
            tempvec.z = 0;
            transform.position = tempvec;
            
        }

        // OVERWRITE Z AXIS
        tempvec = transform.position;
        tempvec.z = 0;
        transform.position = tempvec;

    }

    /// <summary>
    /// Restores a deactivated plane for reuse: clears crash, removal and scoring state, refills
    /// health, sets speed 2, turns effects off and restores default angles. active is not touched,
    /// so Update leaves the plane idle until something sets it.
    /// </summary>
    public void resetValues()
    {
        scoreCalculated = false;
        remove = false;
        crashPlane = false;
        sinkPlane = false;
        unitHealth = unitHealthMax;
        attackPlayer = false;
        attackCarrier = false;
        deathrollamount = 0;
        speed.x = 2f;
        // The shadow is looked up before setLayer, which writes its layer.
        zeroShadow = transform.FindChild("shadow");
        // setLayer also puts the shadow on ObjectLayer; the end of this method moves it back to
        // ShadowLayer and detaches it.
        setLayer("ObjectLayer");
        zeroShadow.GetComponent<Renderer>().enabled = true;
        shadowPosition = transform.position;
        defaultShadowScale = zeroShadow.transform.localScale;

        transform.FindChild("body/ParticlesPlayerWhiteSmoke").gameObject.GetComponent<ParticleSystem>().emissionRate = 0;
        transform.FindChild("body/ParticlesPlayerBlackSmoke").gameObject.GetComponent<ParticleSystem>().emissionRate = 0;
        transform.FindChild("body/ParticlesPlayerFire").gameObject.GetComponent<ParticleSystem>().emissionRate = 0;
        transform.FindChild("body/Target").GetComponent<Renderer>().enabled = false;
        transform.FindChild("body/Target").gameObject.SetActive(true);
        transform.eulerAngles = new Vector3(0, 0, 90);
        transform.FindChild("body").eulerAngles = new Vector3(0, 0, 90);
        transform.FindChild("body/plane").eulerAngles = new Vector3(270, 90, 180);
        // Shadow yaw follows the heading: 90 for direction -1, 270 otherwise.
        if (zero_direction == -1)
        {
            zeroShadow.eulerAngles = new Vector3(270, 90, 0);
        }
        else
        {
            zeroShadow.eulerAngles = new Vector3(270, 270, 0);
        }
        zeroShadow.gameObject.layer = LayerMask.NameToLayer("ShadowLayer");
        zeroShadow.parent=null;
    }

    /// <summary>
    /// Changes only the direct children of body and of body/plane, not deeper descendants or those
    /// two transforms themselves, plus the shadow.
    /// </summary>
    void setLayer(string inputlayer)
    {
        foreach (Transform t in transform.FindChild("body"))
        {
            t.gameObject.layer = LayerMask.NameToLayer(inputlayer);
        }

        foreach (Transform t in transform.FindChild("body/plane"))
        {
            t.gameObject.layer = LayerMask.NameToLayer(inputlayer);
        }

        zeroShadow.gameObject.layer = LayerMask.NameToLayer(inputlayer);
    }

    /// <summary>
    /// Runs each frame while sinking: the plane drops to the Default layer, loses its shadow and
    /// moves forward at a fifth of its impact speed.
    /// </summary>
    void crashedInWater()
    {
        setLayer("Default");
        zeroShadow.GetComponent<Renderer>().enabled = false;

        speed.x = waterHitSpeed.x / 5;

        // With waterHitSpeed.y at -0.0125, speed.y falls by 0.000125 per frame and reaches the
        // -0.125 cap after about 1000 frames; the second check clamps any overshoot.
        if (speed.y > (-0.125))
        {
            speed.y += (waterHitSpeed.y / 100);
        }

        if (speed.y < (-0.125))
        {
            speed.y = -0.125f;
        }

        zeroRotationReset = transform.rotation.eulerAngles;
        // The nose turns at 10 deg/s while the z angle is above 90.
        if (zeroRotationReset.z > 90)
        {
            transform.Rotate(0, 0, 0.2f * 50 * Time.deltaTime, Space.Self);
        }

        

        transform.position += transform.up * speed.x * Time.deltaTime;
        transform.position += transform.right * speed.y * Time.deltaTime;

        // First sinking frame only: splash, start of the 10 s removal countdown, and the remove
        // flag, which also stops this block repeating.
        if (remove == false)
        {
            GameObject.Find("LevelGameData").GetComponent<ParticleManager>().createSmallSplash(transform.position);
            deactivateTimer = Time.time;
            remove = true;
        }
    }

    /// <summary>
    /// Runs each frame after a solid hit. Forward speed loses 1% per frame; from 2.5 it drops below
    /// 0.5 after about 160 frames. Until then speed.y moves away from 0.1 by 0.01 per frame and z
    /// is turned toward 90 at 50 deg/s; afterwards speed.y decays while above 0.1 and the wreck
    /// smokes and burns.
    /// </summary>
    void crashedOnLand()
    {
        setLayer("Default");
        zeroShadow.GetComponent<Renderer>().enabled = false;
        zeroRotationReset = transform.rotation.eulerAngles;

        speed.x *= 0.99f;
        if (speed.x > 0.5f)
        {
            if (speed.y > 0.1f)
            {
                speed.y += 0.01f;
                if (zeroRotationReset.z > 90)
                {
                    transform.Rotate(0, 0, -1 * 50 * Time.deltaTime, Space.Self);
                }
                else if (zeroRotationReset.z < 90)
                {
                    transform.Rotate(0, 0, 1 * 50 * Time.deltaTime, Space.Self);
                }
            }
            else
            {
                speed.y -= 0.01f;
                if (zeroRotationReset.z > 90)
                {
                    transform.Rotate(0, 0, -1 * 50 * Time.deltaTime, Space.Self);
                }
                else if (zeroRotationReset.z < 90)
                {
                    transform.Rotate(0, 0, 1 * 50 * Time.deltaTime, Space.Self);
                }
            }
            
        }
        else
        {

            if (speed.y > 0.1f)
            {
                speed.y *= 0.99f;
                if (zeroRotationReset.z > 90)
                {
                    transform.Rotate(0, 0, -1 * 50 * Time.deltaTime, Space.Self);
                }
                else if (zeroRotationReset.z < 90)
                {
                    transform.Rotate(0, 0, 1 * 50 * Time.deltaTime, Space.Self);
                }
            }
            transform.FindChild("body/ParticlesPlayerWhiteSmoke").gameObject.GetComponent<ParticleSystem>().emissionRate = 0;
            transform.FindChild("body/ParticlesPlayerBlackSmoke").gameObject.GetComponent<ParticleSystem>().emissionRate = 5;
            transform.FindChild("body/ParticlesPlayerBlackSmoke").gameObject.GetComponent<ParticleSystem>().startSpeed = 0.5f;
            transform.FindChild("body/ParticlesPlayerFire").gameObject.GetComponent<ParticleSystem>().emissionRate = 5;
            transform.FindChild("body/ParticlesPlayerFire").gameObject.GetComponent<ParticleSystem>().startSpeed = (0.5f);
        }

        // First crash frame only: explosion, start of the 10 s removal countdown, and the remove
        // flag.
        if (remove == false)
        {
            GameObject.Find("LevelGameData").GetComponent<ParticleManager>().CreateExplosion(transform.position, 100, 1,"zero");
            deactivateTimer = Time.time;
            remove = true;
        }

        transform.position += transform.up * speed.x * Time.deltaTime;
        // Inside the hit object's x span the wreck moves along -transform.right at 1 unit/s (world
        // down at yaw 0 or 180 with z at 90) only while more than 2 units above the bounds' top;
        // outside the span it keeps dropping.
        if (transform.position.x > crashObjectBoundingBox.min.x && transform.position.x < crashObjectBoundingBox.max.x)
        {
            if ((transform.position.y - 2) > crashObjectBoundingBox.max.y)
            {
                transform.position -= transform.right * 1f * Time.deltaTime;
            } 
        }
        else
        {
            transform.position -= transform.right * 1f * Time.deltaTime;
        }

        if ((Time.time - crashParticleTimer) > 15)
        {
            transform.FindChild("body/ParticlesPlayerBlackSmoke").gameObject.GetComponent<ParticleSystem>().emissionRate = 0;
        }
    }

    /// <summary>
    /// Runs each flying frame once health is gone: hides the target marker, spins the mesh faster
    /// each frame and tips the nose toward z 120 at 10 deg/s, while Update keeps moving it forward
    /// until a trigger contact starts a crash or sink.
    /// </summary>
    void deathRoll()
    {
        transform.FindChild("body/Target").gameObject.SetActive(false);
        if (deathrollamount < 50)
        {
            deathrollamount += 0.5f;
        }

        transform.FindChild("body/plane").Rotate(0, -deathrollamount * Time.deltaTime, 0, Space.Self);
        speed.y = -0.25f;
        zeroRotationReset = transform.rotation.eulerAngles;
        if (zeroRotationReset.z < 120)
        {
            transform.Rotate(0, 0, 0.2f * 50 * Time.deltaTime, Space.Self);
        }
    }

    /// <summary>
    /// Evasion after a player hit. Bombers, for 5 s, climb below y 2 and dive above it. Fighters,
    /// for 1 s, steer against their heading ("right" when facing 1, "left" when facing -1),
    /// bleeding speed toward a forced turn; barons start that turn at once.
    /// </summary>
    void checkForDamage()
    {
        if (takingDamage == true)
        {
            if (type == "bomber" || type == "torpedobomber")
            {
                if ((Time.time - damageTimer) < 5)
                {
                    if (transform.position.y < 2)
                    {
                        aerialControl("angleUp");
                    }
                    else
                    {
                        aerialControl("angleDown");
                    }
                }
                else
                {
                    takingDamage = false;
                }
            }
            else
            {
                if ((Time.time - damageTimer) < 1)
                {
                    if (zero_direction == 1)
                    {
                        aerialControl("right");
                        if (planeTypeIsBaron == true)
                        {
                            forced_turn = 2;
                        }
                    }
                    else
                    {
                        aerialControl("left");
                        if (planeTypeIsBaron == true)
                        {
                            forced_turn = 1;
                        }
                    }
                }
                else
                {
                    takingDamage = false;
                }
            }

        }
    }

    /// <summary>
    /// Steers a torpedo bomber down to about y -1 and releases near the carrier; a null
    /// torpedoTarget drops the torpedo state first, which sends the plane into escapeArea from the
    /// next frame.
    /// </summary>
    void torpedoRun()
    {
        if (torpedoTarget == null)
        {
            hasTorpedo = false;
        }

        if (hasTorpedo == true)
        {
            relativePositionY = checkRelativeYTorpedoPosition();
            // Between y -2 and -1.5 pitch is realigned from the offset to y -1; above -1.5 the
            // plane dives.
            if (transform.position.y > -2)
            {
                if (transform.position.y < -1.5f)
                {
                    aerialControl("realign");
                }
            }

            if (transform.position.y > -1.5f)
            {
                aerialControl("angleDown");
            }

            // These distances are to GlobalData.playerCarrier, not torpedoTarget. Each alert shows
            // once per flag, and resetValues does not clear the flags.
            if (distanceToCarrier() < distanceTorpedoToCarrier * 8)
            {
                if (torpedoWarningFar == false)
                {
                    torpedoWarningFar = true;
                    GameObject.Find("mapDetails/MapCamera").GetComponent<mapRenderUI>().showTorpedoAlert(zero_direction, Time.time);
                }
            }

            if (distanceToCarrier() < distanceTorpedoToCarrier * 2)
            {
                if (torpedoWarning == false)
                {
                    torpedoWarning = true;
                    GameObject.Find("mapDetails/MapCamera").GetComponent<mapRenderUI>().showTorpedoAlert(zero_direction, Time.time);
                }
            }

            // Release below y -1 within about 15.8 units: the torpedo mesh is hidden and payload
            // type 3 is fired with the plane's position, heading and rotation.
            if ((transform.position.y) < -1.0f)
            {
                if (distanceToCarrier() < distanceTorpedoToCarrier)
                {
                    
                    hasTorpedo = false;
                    transform.FindChild("body/plane/torpedo").GetComponent<Renderer>().enabled = false;
                    GameObject.Find("LevelGameData").GetComponent<ParticleManager>().firePayLoad(3, transform.position, zero_direction, transform.rotation.eulerAngles, transform);
                }
            }
        }
    }

    /// <summary>
    /// Same pattern as torpedoRun for bombs: dive while above y 1.5, alerts at 40 and 20 units, and
    /// release below y 0 within 10 units, at most once per 0.5 s through allowPayloadRelease.
    /// </summary>
    void bombingRun()
    {
        if (bombingTarget == null)
        {
            hasBombs = false;
        }

        if (hasBombs == true)
        {
            relativePositionY = checkRelativeYTorpedoPosition();
            if (transform.position.y >  2)
            {
                if (transform.position.y <  +1.5f)
                {
                    aerialControl("realign");
                }
            }

            if (transform.position.y > +1.5f)
            {
                aerialControl("angleDown");
            }

            if (distanceToBombingTarget() < distanceBomberToTarget * 16)
            {
                if (torpedoWarningFar == false)
                {
                    torpedoWarningFar = true;
                    GameObject.Find("mapDetails/MapCamera").GetComponent<mapRenderUI>().showBomberAlert(zero_direction, Time.time);
                }
            }

            if (distanceToBombingTarget() < distanceBomberToTarget*4)
            {
                if (torpedoWarning == false)
                {
                    torpedoWarning = true;
                    GameObject.Find("mapDetails/MapCamera").GetComponent<mapRenderUI>().showBomberAlert(zero_direction, Time.time);
                }
            }

            if ((transform.position.y) < 0)
            {
                

                if (distanceToBombingTarget() < distanceBomberToTarget )
                {
                    if (allowPayloadRelease == true)
                    {
                        GameObject.Find("LevelGameData").GetComponent<ParticleManager>().firePayLoad(1, transform.position, zero_direction, transform.rotation.eulerAngles, transform);

                        bombCounter -= 1;

                        allowPayloadRelease = false;
                        PayloadTimer = Time.time;

                        if (bombCounter < 0)
                        {
                            hasBombs = false;
                        }
                        // Hides bomb visuals from index bombCounter - 1 to 5: a counter of 4 hides
                        // 3, 4 and 5, a counter of 1 hides 0 through 5, and counters from 10 down
                        // to 7 hide none.
                        if (bombCounter > 0 && bombCounter < 7)
                        {
                            for (int i = bombCounter - 1; i < 6; i++)
                            {
                                weaponsBombs[i].GetComponent<Renderer>().enabled = false;
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Climbs hard below the floor from dropShadow and dives when more than 10 units above the
    /// player.
    /// </summary>
    void maintainHeight()
    {
        if (transform.position.y < defaultHeight)
        {
            aerialControl("angleUpHard");
        }

        if (relativePositionY > 10)
        {
            aerialControl("angleDown");
        }
    }

    /// <summary>
    /// Pitches toward the band y 1 to 3: slow dive above 3, level inside, slow climb below 1.
    /// </summary>
    void escapeArea()
    {
        relativePositionY = checkRelativeYWorldPosition();
        if (transform.position.y > 3)
        {
            aerialControl("angleDownSlow");
        }
        else if (transform.position.y <= 3 && transform.position.y >= 1)
        {
            aerialControl("level");
        }
        else if (transform.position.y < 1)
        {
            aerialControl("angleUpSlow");
        }
    }

    /// <summary>
    /// Fighter attack logic. The four heading cases decide chasing, turning and firing from the x
    /// offset; the pitch block then steers toward the player's height in graded bands. Turning is
    /// done by braking plus a left or right command until aerialControl starts a forced turn.
    /// </summary>
    void dogfight()
    {
        if (attackPlayer == true && GlobalData.playerIsAlive == true && GlobalData.playerHealth > 0)
        {
           
            
            // Opposite headings: once the plane is more than distanceTurnToChase past the player
            // in x, it brakes and turns to take up the player's direction.
            if (player_direction == 1 && zero_direction == -1)
            {
                if (relativePositionX > (distanceTurnToChase))
                {
                    adjustSpeedToMatchPlayer("brake");
                    aerialControl("left");
                }
            }

            if (player_direction == -1 && zero_direction == 1)
            {
                if (relativePositionX < -(distanceTurnToChase))
                {
                    adjustSpeedToMatchPlayer("brake");
                    aerialControl("right");
                }
            }

            // Both facing 1: with no hit in the last 5 s and the plane more than
            // distanceTurnToChase behind in x, it turns; with a positive x offset it attacks,
            // otherwise a timer starts and after behindTimerDelay seconds it brakes and turns.
            if (player_direction == 1 && zero_direction == 1)
            {
                if ((Time.time - damageTimer) > 5)
                {
                    if (relativePositionX < -(distanceTurnToChase))
                    {
                        adjustSpeedToMatchPlayer("brake");
                        aerialControl("right");
                    }
                }

                if (relativePositionX > 0)
                {

                    // Fires only within gun range and while allowShoot is set.
                    if (distanceToPlayer < gunRange)
                    {
                        if (allowShoot == true)
                        {
                            FireBullet(zero_direction);
                        }
                    }

                    if (distanceToPlayer < gunRange)
                    {
                        adjustSpeedToMatchPlayer("match");
                    }
                    else
                    {
                        adjustSpeedToMatchPlayer("catchup");
                    }

                    if (relativePositionY < -0.2f)
                    {
                        aerialControl("angleUpRealSlow");
                    }
                    else if (relativePositionY > 0.2f)
                    {
                        aerialControl("angleDownRealSlow");
                    }


                    // Regaining position clears the timer, so the next wrong-side stretch starts a
                    // fresh delay.
                    behindTimerSet = false;
                }
                else
                {
                    if (behindTimerSet == false)
                    {
                        behindTimerSet = true;
                        behindTimer = Time.time;
                    }

                    if (behindTimerSet == true)
                    {
                        if ((Time.time - behindTimer) > behindTimerDelay)
                        {
                            adjustSpeedToMatchPlayer("brake");
                            aerialControl("right");
                        }
                    }

                }

            }

            // Mirror of the case above for heading -1, without a firing call; height is matched by
            // sliding along transform.right, with speed.y stepping 0.025 per frame up to ±0.2
            // while the offset is between 0.5 and 1 either way, and reset to 0 otherwise.
            if (player_direction == -1 && zero_direction == -1)
            {
                if ((Time.time - damageTimer) > 5)
                {
                    if (relativePositionX > (+distanceTurnToChase))
                    {
                        adjustSpeedToMatchPlayer("brake");
                        aerialControl("left");
                    }
                }

                if (relativePositionX < 0)
                {

                    if (distanceToPlayer < gunRange)
                    {
                        adjustSpeedToMatchPlayer("match");
                    }
                    else
                    {
                        adjustSpeedToMatchPlayer("catchup");
                    }
                    
                    if (relativePositionY > -1.0f && relativePositionY<-0.5f)
                    {
                        if (speed.y <0.2f)
                        {
                            speed.y += 0.025f;
                        }
                    }
                    else if (relativePositionY < 1.0f && relativePositionY > 0.5f)
                    {
                        if (speed.y > -0.2f)
                        {
                            speed.y -= 0.025f;
                        }
                    }
                    else
                    {
                        speed.y = 0;
                    }
                    transform.position += transform.right * speed.y * Time.deltaTime;
                    behindTimerSet = false;
                }
                else
                {
                    if (behindTimerSet == false)
                    {
                        behindTimerSet = true;
                        behindTimer = Time.time;
                    }

                    if (behindTimerSet == true)
                    {
                        if ((Time.time - behindTimer) > behindTimerDelay)
                        {
                            adjustSpeedToMatchPlayer("brake");
                            aerialControl("left");
                        }
                    }
                }
            }

            // Graded pitch by vertical offset; the bands are open at both ends, so offsets of
            // exactly 0.25, 1 or 1.5, and any beyond 2, get no correction. Downward pitch applies
            // only while the plane is above y -0.15.
            if (transform.position.y > (-0.15f))
            {
                if (relativePositionY > 0.05f && relativePositionY < 0.25f)
                {
                    aerialControl("angleDownRealSlow");
                }
                else if (relativePositionY > 0.25f && relativePositionY < 1.0f)
                {
                    aerialControl("angleDownSlow");
                }
                else if (relativePositionY > 1.0f && relativePositionY < 1.5f)
                {
                    aerialControl("angleDown");
                }
                else if (relativePositionY > 1.5f && relativePositionY < 2f)
                {
                    aerialControl("angleDownHard");
                }
            }
            if (relativePositionY < -0.05f && relativePositionY > -0.25f)
            {
                aerialControl("angleUpRealSlow");
            }
            else if (relativePositionY < -0.25f && relativePositionY > -1.0f)
            {
                aerialControl("angleUpSlow");
            }
            else if (relativePositionY > -1.5f && relativePositionY < -1.0)
            {
                aerialControl("angleUp");
            }
            else if (relativePositionY > -2f && relativePositionY < -1.5f)
            {
                aerialControl("angleUpHard");
            }

            
        }
        else
        {
            // Not attacking: the offset is cleared and the plane holds y between 1 and 2.
            relativePositionY = 0;

            if (transform.position.y > 2)
            {
                aerialControl("angleDown");
            }
            else if (transform.position.y < 1)
            {
                aerialControl("angleUp");
            }
            else
            {
                aerialControl("level");
            }

        }

        // A living plane below y 0.5 whose z angle is past 90 pulls up hard.
        if (unitHealth > 0)
        {
            if (transform.position.y < 0.5f && zeroRotationReset.z>90)
            {
                aerialControl("angleUpHard");
            }
        }
    }

    /// <summary>
    /// Applies one command string per call. "left" and "right" change forward speed and can start a
    /// forced turn; "up" and "down" change speed.y and steer z; the remaining commands only pitch,
    /// and only outside forced turns. Unknown strings change nothing.
    /// </summary>
    void aerialControl(string input)
    {
        zeroRotationReset = transform.rotation.eulerAngles;

        // Example: "left" at direction -1 subtracts 0.0005 per call. Once a brake has brought
        // speed.x down to 2, one such call gives 1.9995, below the min, starting forced turn 1 if
        // the yaw is above 0 and the plane is alive; speed is zeroed for the turn. At direction 1,
        // "left" adds 0.0002 instead.
        if (input == "left")
        {
            tempfloatx = 1;
            if (speed.x < max_air_forward_speed)
            {
                if (zero_direction == 1)
                {
                    speed.x += tempfloatx / 5000;
                }
                if (zero_direction == -1)
                {
                    speed.x -= tempfloatx / 2000;
                }
            }

            if (speed.x < min_air_forward_speed)
            {
                if (zeroRotationReset.y > 0)
                {
                    if (unitHealth > 0)
                    {
                        forced_turn = 1;
                        speed.x = 0;
                        speed.y = 0;

                        behindTimerSet = false;
                    }
                }
            }
        }
        else if (input == "right")
        {
            tempfloatx = 1;
            if (speed.x < max_air_forward_speed)
            {
                if (zero_direction == -1)
                {
                    speed.x += tempfloatx / 5000;
                }

                if (zero_direction == 1)
                {
                    speed.x -= tempfloatx / 2000;
                }
            }

            if (speed.x < min_air_forward_speed)
            {
                if (zeroRotationReset.y < 180)
                {
                    if (unitHealth > 0)
                    {
                        forced_turn = 2;
                        speed.x = 0;
                        speed.y = 0;

                        behindTimerSet = false;
                    }
                }
            }
        }
        else if (input == "down")
        {
            if (speed.y > -1f)
            {
                speed.y -= 0.1f;
            }

            if (zeroRotationReset.z > 85)
            {
                transform.Rotate(0, 0, -1 * 50 * Time.deltaTime);
            }

            if (zeroRotationReset.z < 84)
            {
                transform.Rotate(0, 0, 1 * 50 * Time.deltaTime);
            }
        }
        else if (input == "up")
        {
            if (speed.y < 0)
            {
                speed.y += 0.1f;
            }


            if (zeroRotationReset.z > 90)
            {
                transform.Rotate(0, 0, -1 * 50 * Time.deltaTime);
            }

            if (zeroRotationReset.z < 89)
            {
                transform.Rotate(0, 0, 1 * 50 * Time.deltaTime);
            }
        }

        // Outside forced turns, a z angle above 140 overrides any command with a 10 deg/s
        // correction. angleUp commands lower z while it is above 10 and angleDown commands raise
        // it while above 45, at 2.5, 5, 10 or 20 deg/s for RealSlow, Slow, plain and Hard; the
        // takeoff climb uses 5.
        if (forced_turn == 0)
        {
            if (zeroRotationReset.z > 140)
            {
                transform.Rotate(0, 0, -0.4f * 25 * Time.deltaTime);
            }
            else if (input == "angleUpRealSlow")
            {
                if (zeroRotationReset.z > 10)
                {
                    transform.Rotate(0, 0, -0.1f * 25 * Time.deltaTime);
                }
            }
            else if (input == "angleUpSlow")
            {
                if (zeroRotationReset.z > 10)
                {
                    transform.Rotate(0, 0, -0.2f * 25 * Time.deltaTime);
                }
            }
            else if (input == "angleUp")
            {
                if (zeroRotationReset.z > 10)
                {
                    transform.Rotate(0, 0, -0.4f * 25 * Time.deltaTime);
                }

       
            }
            else if (input == "angleUpHard")
            {
                if (zeroRotationReset.z > 10)
                {
                    transform.Rotate(0, 0, -0.8f * 25 * Time.deltaTime);
                }
            }
            else if (input == "angleUpHardTakeoff")
            {
                if (zeroRotationReset.z > 10)
                {
                    transform.Rotate(0, 0, -0.2f * 25 * Time.deltaTime);
                }
            }
            else if (input == "angleDownRealSlow")
            {
                if (zeroRotationReset.z > 45)
                {
                    transform.Rotate(0, 0, 0.1f * 25 * Time.deltaTime);
                }
            }
            else if (input == "angleDownSlow")
            {
                if (zeroRotationReset.z > 45)
                {
                    transform.Rotate(0, 0, 0.2f * 25 * Time.deltaTime);
                }
            }
            else if (input == "angleDown")
            {
                if (zeroRotationReset.z > 45)
                {
                    transform.Rotate(0, 0, 0.4f * 25 * Time.deltaTime);
                }

            }
            else if (input == "angleDownHard")
            {
                if (zeroRotationReset.z > 45)
                {
                    transform.Rotate(0, 0, 0.8f * 25 * Time.deltaTime);
                }
            }
            else if (input == "level")
            {
                // Turns z toward the 85–95 band at 20 deg/s.
                if (zeroRotationReset.z < 85)
                {
                    transform.Rotate(0f, 0, 0.8f * 25 * Time.deltaTime);
                }
                else if (zeroRotationReset.z > 95)
                {
                    transform.Rotate(0, 0, -0.8f * 25 * Time.deltaTime);
                }
            }
            else if (input == "realign")
            {
                // Rate is proportional to relativePositionY: an offset of -0.25 with z at 75 turns
                // z up at 0.25 × 0.8 × 25 × 100 = 500 deg/s. At exactly 80, between 89 and 90, or
                // at 100 nothing happens.
                if (zeroRotationReset.z < 80)
                {
                    transform.Rotate(0, 0, -relativePositionY*0.8f * 25 * 100 * Time.deltaTime);
                }
                else if (zeroRotationReset.z > 80 && zeroRotationReset.z < 89)
                {
                    transform.Rotate(0, 0, -relativePositionY * 0.4f * 25 * 100 * Time.deltaTime);
                }
                else if (zeroRotationReset.z > 90 && zeroRotationReset.z < 100)
                {
                    transform.Rotate(0, 0, relativePositionY * 0.4f * 25 * 100 * Time.deltaTime);
                }
                else if (zeroRotationReset.z > 100)
                {
                    transform.Rotate(0, 0, relativePositionY * 0.8f * 25  * 100 * Time.deltaTime);
                }
            }
            else if (input == "level")
            {
                if (zeroRotationReset.z < 85)
                {
                    transform.Rotate(0, 0, 0.4f * 25 * Time.deltaTime);
                }
                else if (zeroRotationReset.z > 95)
                {
                    transform.Rotate(0, 0, -0.4f * 25 * Time.deltaTime);
                }
            }
        }
    }

    /// <summary>
    /// With max 4 the steps are 0.00625 toward the player's speed when matching, 0.005 toward the
    /// average when the speeds are equal, and 0.025 for catchup and brake. Every action ends
    /// clamped to at least the min speed.
    /// </summary>
    void adjustSpeedToMatchPlayer(string action)
    {
        playerSpeedX = GlobalData.playerObject.GetComponent<UserInput>().GetSpeedX();

        tempfloatx = 1;
        if (action == "match")
        {

            // dogfight asks for "match" only inside gun range, so the slowing branch below is the
            // one that runs, taking 0.025 per call down to the min.
            if (distanceToPlayer > gunRange)
            {
                if (speed.x < playerSpeedX)
                {
                    speed.x += tempfloatx / (40 * max_air_forward_speed);
                }
                else if (speed.x > playerSpeedX)
                {
                    speed.x -= tempfloatx / (40 * max_air_forward_speed);
                }
                else if (speed.x < average_air_forward_speed)
                {
                    speed.x += tempfloatx / (50 * max_air_forward_speed);
                }
                else if (speed.x > average_air_forward_speed)
                {
                    speed.x -= tempfloatx / (50 * max_air_forward_speed);
                }
            }
            else
            {
                if (speed.x > min_air_forward_speed)
                {
                    speed.x -= tempfloatx / (10 * max_air_forward_speed);
                }
            }
        }
        else if (action == "catchup")
        {
            if (speed.x < max_air_forward_speed)
            {
                speed.x += tempfloatx / (10 * max_air_forward_speed);
            }
        }
        else if (action == "brake")
        {
            if (speed.x > min_air_forward_speed)
            {
                speed.x -= tempfloatx / (10 * max_air_forward_speed);
            }
        }

        if (speed.x < min_air_forward_speed)
        {
            speed.x = min_air_forward_speed;
        }
    }

    /// <summary>
    /// Plain x difference, plane minus player; positive when the plane is at larger x.
    /// </summary>
    float checkRelativeXPosition()
    {
        return (transform.position.x - GlobalData.playerObject.transform.position.x);
    }

    /// <summary>
    /// Plain y difference, plane minus player; positive when the plane is higher.
    /// </summary>
    float checkRelativeYPosition()
    {
        return (transform.position.y - GlobalData.playerObject.transform.position.y);
    }

    /// <summary>
    /// Offset from the torpedo altitude of -1: at y -1.5 this gives -0.5.
    /// </summary>
    float checkRelativeYTorpedoPosition()
    {
        return (transform.position.y - (-1f));
    }

    /// <summary>
    /// Offset from the escape reference height of 1.
    /// </summary>
    float checkRelativeYWorldPosition()
    {
        return (transform.position.y - 1f);
    }

    /// <summary>
    /// Squared distances avoid the square root and are compared with squared thresholds; 250, for
    /// example, is about 15.8 units.
    /// </summary>
    float checkDistanceToPlayer()
    {
        return (GlobalData.playerObject.transform.position - transform.position).sqrMagnitude;
    }

    /// <summary>
    /// Squared distance to the player's carrier, used by Update and torpedoRun.
    /// </summary>
    float distanceToCarrier()
    {
        return (GlobalData.playerCarrier.transform.position - transform.position).sqrMagnitude;
    }

    /// <summary>
    /// With no target and targets remaining, a new one is requested from EnemyAi and bombingTarget
    /// is measured right after; with all destroyed it returns 1000.
    /// </summary>
    float distanceToBombingTarget()
    {
        if (bombingTarget == null)
        {
            if (GlobalData.bombingTargetsDestroyed == false)
            {
                GameObject.Find("LevelGameData").GetComponent<EnemyAi>().getNewBombingTarget();
                bombingTargetDistance = (bombingTarget.transform.position - transform.position).sqrMagnitude;
            }
            else
            {
                bombingTargetDistance = 1000f;
            }
        }
        else
        {
            bombingTargetDistance = (bombingTarget.transform.position - transform.position).sqrMagnitude;
        }

        return bombingTargetDistance;
    }

    /// <summary>
    /// Squared distance to torpedoTarget.
    /// </summary>
    float distanceToTorpedoTarget()
    {
        return (torpedoTarget.transform.position - transform.position).sqrMagnitude;
    }

    /// <summary>
    /// Only for living planes. Fighters fire forward; bombers' guns fire backward with
    /// -zero_direction. When more than 0.2 s has passed since shootTimer, a fire attempt is
    /// counted, up to three; 3 s after the last actual shot the count resets and allowShoot is set.
    /// Here shootTimer is given the delay value, while FireBullet stores the clock time on a real
    /// shot.
    /// </summary>
    void processShootTimer()
    {
        if (unitHealth > 0)
        {
            if (type == "bomber")
            {
                // Lets bombingRun release again 0.5 s after its last drop.
                if ((Time.time - PayloadTimer) > PayloadGunDelay)
                {
                    PayloadTimer = PayloadGunDelay;
                    allowPayloadRelease = true;
                }

                if ((Time.time - shootTimer) > shootTimerMachineGunDelay)
                {
                    shootTimer = shootTimerMachineGunDelay;
                    if (MachineGunBulletCount < 3)
                    {
                        FireBullet(-zero_direction);
                        MachineGunBulletCount++;
                    }
                    if ((Time.time - shootMachineGunTimer) > shootMachineGunTimerReset)
                    {
                        allowShoot = true;
                        MachineGunBulletCount = 0;
                    }
                }
            }
            else
            {
                if ((Time.time - shootTimer) > shootTimerMachineGunDelay)
                {
                    shootTimer = shootTimerMachineGunDelay;
                    if (MachineGunBulletCount < 3)
                    {
                        FireBullet(zero_direction);
                        MachineGunBulletCount++;
                    }
                    if ((Time.time - shootMachineGunTimer) > shootMachineGunTimerReset)
                    {
                        allowShoot = true;
                        MachineGunBulletCount = 0;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Shoots only while targetInSight is true and no forced turn runs; records the shot time for
    /// both gun timers and clears allowShoot before spawning the bullet at body/gunpos with the
    /// root as owner.
    /// </summary>
    void FireBullet(int direction)
    {

        if (targetInSight == true)
        {
            if (forced_turn == 0)
            {
                shootMachineGunTimer = Time.time;
                allowShoot = false;
                shootTimer = Time.time;

                GameObject.Find("LevelGameData").GetComponent<ParticleManager>().shootBullet(transform.FindChild("body/gunpos").transform.position, transform.root, direction, transform.rotation.eulerAngles);
            }
        }
    }

    /// <summary>
    /// Applies a hit: lowers health once per unique id, sets smoke and fire by health fraction, and
    /// on death scores and counts the kill once. A surviving plane hit by the player from close by
    /// starts the evasion window read by checkForDamage.
    /// </summary>
    public void generateDamage(float damage, float uniqueId, Transform owner)
    {
        if (unitHealth > 0)
        {
            if (oldUniqueId != uniqueId)
            {
                unitHealth -= damage;
                oldUniqueId = uniqueId;
            }


            // Bands with unitHealthMax 100: 60–80 white smoke; 40–60 more white smoke and fire;
            // 20–40 black smoke and fire; below 20 heavier black smoke and fire. At 80 or above
            // the effects are left unchanged.
            if (unitHealth < (unitHealthMax / 10) * 8 && unitHealth >= (unitHealthMax / 10) * 6)
            {
                transform.FindChild("body/ParticlesPlayerWhiteSmoke").gameObject.GetComponent<ParticleSystem>().emissionRate = 10;
                transform.FindChild("body/ParticlesPlayerBlackSmoke").gameObject.GetComponent<ParticleSystem>().emissionRate = 0;
                transform.FindChild("body/ParticlesPlayerFire").gameObject.GetComponent<ParticleSystem>().emissionRate = 0;
            }
            else if (unitHealth < (unitHealthMax / 10) * 6 && unitHealth >= (unitHealthMax / 10) * 4)
            {
                transform.FindChild("body/ParticlesPlayerWhiteSmoke").gameObject.GetComponent<ParticleSystem>().emissionRate = 20;
                transform.FindChild("body/ParticlesPlayerBlackSmoke").gameObject.GetComponent<ParticleSystem>().emissionRate = 0;
                transform.FindChild("body/ParticlesPlayerFire").gameObject.GetComponent<ParticleSystem>().emissionRate = 10;
            }
            else if (unitHealth < (unitHealthMax / 10) * 4 && unitHealth >= (unitHealthMax / 10) * 2)
            {
                transform.FindChild("body/ParticlesPlayerWhiteSmoke").gameObject.GetComponent<ParticleSystem>().emissionRate = 0;
                transform.FindChild("body/ParticlesPlayerBlackSmoke").gameObject.GetComponent<ParticleSystem>().emissionRate = 15;
                transform.FindChild("body/ParticlesPlayerFire").gameObject.GetComponent<ParticleSystem>().emissionRate = 10;
            }
            else if (unitHealth < (unitHealthMax / 10) * 2)
            {
                transform.FindChild("body/ParticlesPlayerWhiteSmoke").gameObject.GetComponent<ParticleSystem>().emissionRate = 0;
                transform.FindChild("body/ParticlesPlayerBlackSmoke").gameObject.GetComponent<ParticleSystem>().emissionRate = 20;
                transform.FindChild("body/ParticlesPlayerFire").gameObject.GetComponent<ParticleSystem>().emissionRate = 20;
            }
        }

        // Torpedo bombers count as bombers here. The EnemyAi counter for the current level index
        // is reduced, and speed is set to the min on every call once dead.
        if (unitHealth <= 0)
        {
            if (scoreCalculated == false)
            {
                if (type == "fighter")
                {

                    if (planeTypeIsBaron == true)
                    {
                        GlobalData.processScore(GlobalData.scoreBaron, "baron");
                    }
                    else
                    {
                        GlobalData.processScore(GlobalData.scoreFighter, "fighter");
                    }
                    GameObject.Find("LevelGameData").GetComponent<EnemyAi>().levelTotalFighterArray[GameObject.Find("LevelGameData").GetComponent<EnemyAi>().levelArrayIndex]--;
                }
                else
                {
                    GlobalData.processScore(GlobalData.scoreBomber, "bomber");
                    GameObject.Find("LevelGameData").GetComponent<EnemyAi>().levelTotalBomberArray[GameObject.Find("LevelGameData").GetComponent<EnemyAi>().levelArrayIndex]--;
                }
                scoreCalculated = true;
            }
            speed.x = min_air_forward_speed;
        }
        else
        {
            // Uses the squared distanceToPlayer from the last flying frame; 20 is about 4.5 units.
            if (owner == GlobalData.playerObject.transform && distanceToPlayer < 20f)
            {
                takingDamage = true;
                damageTimer = Time.time;
            }
        }
    }

    /// <summary>
    /// Within a squared distance of 5000 (about 70.7 units) the shadow is placed on the first
    /// ShadowReceiver surface up to 25 units below, shrinking with height and setting the altitude
    /// floor; otherwise it is parked at y -2.7 at default scale.
    /// </summary>
    public void dropShadow()
    {
        if (distanceToPlayer < (50 * 100))
        {
            if (Physics.Raycast(transform.position, down, out hit, 25f, layerMaskInt.value))
            {
                shadowPosition = transform.position;
                // Sits 0.05 above the surface hit.
                shadowPosition.y = transform.position.y - hit.distance + 0.05f;
                zeroShadow.transform.position = Vector3.Lerp(zeroShadow.transform.position, shadowPosition, 10 * Time.deltaTime);
                // The shadow lies flat with its yaw turned half a circle from the plane's.
                tempvec = transform.eulerAngles;
                tempvec.x = 90;
                tempvec.y = tempvec.y + 180;
                tempvec.z = 90;
                zeroShadow.eulerAngles = tempvec;
                shadowPosition.x = transform.position.x;
                zeroShadow.transform.position = shadowPosition;

                // Scale is default × (1 - distance / 10), clamped between half and full default:
                // with default 1, a hit at 3 gives 0.7 and a hit at 8 gives 0.2, raised to 0.5.
                shadowScale.x = defaultShadowScale.x - hit.distance / (10 / defaultShadowScale.x);
                shadowScale.y = defaultShadowScale.y - hit.distance / (10 / defaultShadowScale.y);
                shadowScale.z = defaultShadowScale.z - hit.distance / (10 / defaultShadowScale.z);

                if (shadowScale.x > defaultShadowScale.x)
                {
                    shadowScale.x = defaultShadowScale.x;
                }
                if (shadowScale.x < defaultShadowScale.x / 2)
                {
                    shadowScale.x = defaultShadowScale.x / 2;
                }

                if (shadowScale.y > defaultShadowScale.y)
                {
                    shadowScale.y = defaultShadowScale.y;
                }
                if (shadowScale.y < defaultShadowScale.y / 2)
                {
                    shadowScale.y = defaultShadowScale.y / 2;
                }

                if (shadowScale.z > defaultShadowScale.z)
                {
                    shadowScale.z = defaultShadowScale.z;
                }
                if (shadowScale.z < defaultShadowScale.z / 2)
                {
                    shadowScale.z = defaultShadowScale.z / 2;
                }

                zeroShadow.transform.localScale = shadowScale;

                // Only mountains raise the floor, to 2 above the hit point; other surfaces set it
                // to -1.
                if (hit.collider.tag == "Mountain")
                {
                    defaultHeight = hit.point.y + 2;
                }
                else
                {
                    defaultHeight = -1;
                }


            }
            else
            {
                // No surface found: the floor is -1 and the shadow is parked at default scale.
                defaultHeight = -1;
                shadowPosition = transform.position;
                shadowPosition.y = -2.7f ;

                zeroShadow.transform.position = shadowPosition;
                zeroShadow.transform.localScale = defaultShadowScale;
            }


        }
        else
        {
            defaultHeight = -1;
            shadowPosition = transform.position;
            shadowPosition.y = -2.7f;

            zeroShadow.transform.position = shadowPosition;
            zeroShadow.transform.localScale = defaultShadowScale;
        }
    }
}

/*
 * Drives an enemy airship that drifts along its local up axis, fires short bursts at the player
 * when near, and drops payloads once close to a bombing target. Start detaches the shadow and
 * reads two marker positions that bound the play area. Each frame, Update flags the craft for
 * removal outside those bounds and, while active, refreshes the player distance and shadow, runs
 * the shot and payload timers while health remains, and either sinks after death or calls
 * bombingRun. generateDamage applies outside hits, and resetValues restores health, speed, flags
 * and fire particles.
 */
using UnityEngine;

public class zeppelin : MonoBehaviour
{
    public bool active = true;

    Vector3 tempVec;
    Vector3 currentAngle;
    float speedx = 1.0f;
    float unitHealth = 100.0f;
    float unitHealthMax = 100.0f;
    public Transform bulletPoint;
    public int movementdirection = 0;

    public int bombCounter = 10;
    bool allowPayloadRelease = true;
    System.Collections.Generic.List<GameObject> weaponsBombs = new System.Collections.Generic.List<GameObject>();
    Vector3 escapeLeft;
    Vector3 escapeRight;
    bool remove;
    float deactivateTimer;
    float speedy;
    Vector3 down = new Vector3(0, -1, 0);
    /// <summary>
    /// Compared against squared distances, so 50 means about 7.07 world units.
    /// </summary>
    float distanceBomberToTarget = 50;
    /// <summary>
    /// Squared distance; the check against 25 in Update means within 5 units.
    /// </summary>
    float distanceToPlayer;
    /// <summary>
    /// Id of the last damage source; an equal id in the next call is ignored, and since it starts
    /// at 0 a first hit with id 0 does nothing.
    /// </summary>
    float oldUniqueId;

    public bool hasBombs = false;
    public GameObject bombingTarget;
    public bool torpedoWarningFar = false;
    public bool torpedoWarning = false;
    float PayloadTimer = 0;
    public int zero_direction = 0;
    float bombingTargetDistance;

    float shootTimer;
    float shootTimerReset = 3;
    float shootTimerDefault = 3;
    int MachineGunBulletCount = 0;

    float shootTimerMachineGunDelay = 0.2f;
    float shootMachineGunTimer;
    float shootMachineGunTimerReset = 3;

    bool targetInSight;
    bool allowShoot = false;
    Vector3 shootAtPosition;
    float flakLifeTimer;
    float PayloadGunDelay = 0.5f;

    RaycastHit hit;
    Vector3 shadowPosition;
    public Transform balloonShadow;

    /// <summary>
    /// Only spawns effects; health is untouched here.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Ship" || other.tag == "Carrier" || other.tag == "Island" || other.tag == "Land" || other.tag == "Mountain")
        {
            GameObject.Find("LevelGameData").GetComponent<ParticleManager>().CreateExplosion(transform.position, 100, 1, "zeppelin");
        }
        if (other.tag == "Water")
        {
            GameObject.Find("LevelGameData").GetComponent<ParticleManager>().createSmallSplash(transform.position);
        }
    }

    bool scoreCalculated = false;
    void Start()
    {
        // The shadow is placed once before being unparented, which keeps its world position, so
        // later moves come only from dropShadow.
        balloonShadow = transform.FindChild("shadow");
        transform.FindChild("shadow").gameObject.layer = LayerMask.NameToLayer("ShadowLayer");
        dropShadow();
        balloonShadow.parent = null;
        // Falls back to the body's bulletpoint child, then to the root transform.
        if (bulletPoint == null)
        {
            if (transform.FindChild("Body/bulletpoint") == null)
                bulletPoint = transform;
            else
                bulletPoint = transform.FindChild("Body/bulletpoint");
        }
        // Both markers must exist, or accessing transform on the null Find result throws.
        escapeRight = GameObject.Find("zeroStartPosRight").transform.position;
        escapeLeft = GameObject.Find("zeroStartPosLeft").transform.position;
    }

    void Update()
    {
        if (transform.position.x < escapeLeft.x - 10 || transform.position.x > escapeRight.x + 10)
        {
            remove = true;
        }

        // deactivateTimer is set only on a crash, so a craft that merely flew out of bounds
        // measures the 10 seconds from the initial 0 or an earlier crash time.
        if (remove && Time.time - deactivateTimer > 10 && transform.FindChild("Body/Plane01").GetComponent<Renderer>().isVisible == false)
        {
            active = false;
            // Reparenting the shadow lets it be deactivated with the airship.
            balloonShadow.parent = gameObject.transform;
            GetComponent<MapObject>().MapIconObject.GetComponent<Renderer>().enabled = false;
            gameObject.SetActive(false);
        }
        if (active)
        {
            checkDistanceToPlayer();
            dropShadow();
            if (unitHealth > 0)
            {
                if (distanceToPlayer < 25)
                    processShootTimer();
                processBombTimer();
            }

            if (unitHealth <= 0)
            {
                // speedy grows 0.02 per frame up to about 0.5, so the sink speed depends on frame
                // rate.
                if (speedy < 0.5)
                    speedy += 0.02f;
                // Below -3 on y the crash explodes once, stops motion and starts the removal wait.
                if (transform.position.y < -3)
                {
                    if (!remove)
                    {
                        speedx = 0;
                        speedy = 0;
                        GameObject.Find("LevelGameData").GetComponent<ParticleManager>().CreateExplosion(transform.position, 100, 1, "zero");
                        deactivateTimer = Time.time;
                        remove = true;
                    }
                }
                else
                {
                    transform.position += transform.right * -speedy * Time.deltaTime;
                }
            }
            else
            {
                //should be a bomber mission
                if (distanceToBombingTarget() < distanceBomberToTarget)
                {
                    bombingRun();
                }
            }
            if (!hasBombs)
            {
                // Without bombs speed creeps up by 0.001 per frame, from 1 to 2 over 1000 frames.
                if (speedx < 2)
                    speedx += 0.001f;
            }
            transform.position += transform.up * speedx * Time.deltaTime;
        }

    }

    /// <summary>
    /// Example: at 100, a 30 hit gives 70 and small fire; another 30 from a different id gives 40
    /// and large fire. The particle switch runs even when the hit was ignored.
    /// </summary>
    public void generateDamage(float damage, float uniqueId)
    {
        if (unitHealth > 0 && oldUniqueId != uniqueId)
        {
            unitHealth -= damage;
            oldUniqueId = uniqueId;
        }
        if (unitHealth >= 50 && unitHealth < 80)
        {
            transform.FindChild("Body/zeppelin/ParticlesSmallFire").gameObject.GetComponent<ParticleSystem>().emissionRate = 100;
            transform.FindChild("Body/zeppelin/ParticlesLargeFire").gameObject.GetComponent<ParticleSystem>().emissionRate = 0;
        }
        else if (unitHealth < 50)
        {
            transform.FindChild("Body/zeppelin/ParticlesSmallFire").gameObject.GetComponent<ParticleSystem>().emissionRate = 0;
            transform.FindChild("Body/zeppelin/ParticlesLargeFire").gameObject.GetComponent<ParticleSystem>().emissionRate = 100;
        }
        if (unitHealth <= 0)
        {
            // Scoring and the level's zeppelin count decrement happen once per life until
            // resetValues clears the flag.
            if (scoreCalculated == false)
            {
                GlobalData.processScore(GlobalData.scoreZeppelin, "Zeppelin");
                GameObject.Find("LevelGameData").GetComponent<EnemyAi>().levelTotalZeppelinArray[GameObject.Find("LevelGameData").GetComponent<EnemyAi>().levelArrayIndex]--;
                scoreCalculated = true;
            }
            movementdirection = 0;
        }
    }

    /// <summary>
    /// Warnings latch: each fires once per flag, at squared distances of 800 and 200, about 28.3
    /// and 14.1 units.
    /// </summary>
    void bombingRun()
    {
        if (bombingTarget == null)
        {
            hasBombs = false;
        }
        if (hasBombs)
        {
            //red overlay
            if (distanceToBombingTarget() < distanceBomberToTarget * 16 && torpedoWarningFar == false)
            {
                torpedoWarningFar = true;
                GameObject.Find("mapDetails/MapCamera").GetComponent<mapRenderUI>().showBomberAlert(zero_direction, Time.time);
            }

            if (distanceToBombingTarget() < distanceBomberToTarget * 4 && torpedoWarning == false)

            {
                torpedoWarning = true;
                GameObject.Find("mapDetails/MapCamera").GetComponent<mapRenderUI>().showBomberAlert(zero_direction, Time.time);
            }

            // With bombCounter at 10, hasBombs clears only after it drops below 0, so eleven
            // releases occur before bombing stops.
            if (distanceToBombingTarget() < distanceBomberToTarget && allowPayloadRelease)
            {
                GameObject.Find("LevelGameData").GetComponent<ParticleManager>().firePayLoad(1, transform.position, zero_direction, transform.rotation.eulerAngles, transform);
                bombCounter--;
                allowPayloadRelease = false;
                PayloadTimer = Time.time;
                if (bombCounter < 0)
                {
                    hasBombs = false;
                }
            }
        }
    }

    /// <summary>
    /// Returns a squared distance. The value 1000 exceeds the 50 threshold, so no run starts once
    /// all targets are destroyed.
    /// </summary>
    float distanceToBombingTarget()
    {

        if (bombingTarget == null)
        {
            if (GlobalData.bombingTargetsDestroyed == false)
            {
                // The next line reads bombingTarget, so it relies on this call having assigned it.
                GameObject.Find("LevelGameData").GetComponent<EnemyAi>().getNewBombingTarget();
                bombingTargetDistance = (bombingTarget.transform.position - transform.position).sqrMagnitude;
            }
            else
            {
                bombingTargetDistance = 1000;
            }
        }
        else
            bombingTargetDistance = (bombingTarget.transform.position - transform.position).sqrMagnitude;

        return bombingTargetDistance;
    }

    void checkDistanceToPlayer()
    {
        distanceToPlayer = (GlobalData.playerObject.transform.position - transform.position).sqrMagnitude;
    }
    void processBombTimer()
    {

        // Storing 0.5 instead of Time.time leaves the condition true every frame until the next
        // release stamps the real time, giving at least 0.5 seconds between drops.
        if (Time.time - PayloadTimer > PayloadGunDelay)
        {
            PayloadTimer = PayloadGunDelay;
            allowPayloadRelease = true;
        }
    }

    void processShootTimer()
    {

        // shootTimer is stamped by FireBullet, so shots in a burst are over 0.2 seconds apart;
        // example: shots at t, t+0.2 and t+0.4, then the count resets once more than 3 seconds
        // pass after t+0.4.
        if (Time.time - shootTimer > shootTimerMachineGunDelay)
        {
            shootTimer = shootTimerMachineGunDelay;
            if (MachineGunBulletCount < 3)
            {
                FireBullet();
                MachineGunBulletCount++;
            }
            if (Time.time - shootMachineGunTimer > shootMachineGunTimerReset)
            {
                allowShoot = true;
                MachineGunBulletCount = 0;
            }
        }
    }

    void FireBullet()
    {
        shootMachineGunTimer = Time.time;

        allowShoot = false;
        shootTimer = Time.time;

        shootAtPosition = GlobalData.playerObject.transform.position;
        // Aims within ±0.5 of the player on x and y.
        shootAtPosition.x += Random.Range(-0.5f, 0.5f);
        shootAtPosition.y += Random.Range(-0.5f, 0.5f);

        flakLifeTimer = 1 + (distanceToPlayer / 300);
        GameObject.Find("LevelGameData").GetComponent<ParticleManager>().shootBullet(bulletPoint.position, transform, 0, shootAtPosition);
    }

    public void dropShadow()
    {
        // Casts 25 units down against layer 9 only; on a miss the shadow stays where it was.
        if (Physics.Raycast(transform.position, down, out hit, 25, 1 << 9))
        {
            shadowPosition = transform.position;
            // Places the shadow 0.05 above the hit surface, directly below the airship.
            shadowPosition.y = transform.position.y - hit.distance + 0.05f;
            balloonShadow.transform.position = shadowPosition;
        }
    }

    public void resetValues()
    {
        scoreCalculated = false;
        remove = false;
        unitHealth = unitHealthMax;
        shadowPosition = transform.position;
        speedx = 1f;
        transform.FindChild("Body/zeppelin/ParticlesSmallFire").gameObject.GetComponent<ParticleSystem>().emissionRate = 0;
        transform.FindChild("Body/zeppelin/ParticlesLargeFire").gameObject.GetComponent<ParticleSystem>().emissionRate = 0;
    }
}

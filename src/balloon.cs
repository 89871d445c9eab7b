/*
 * Controls a hovering target that bobs between two heights, fires flak at the player when close,
 * and falls and is removed once its health is gone. Update reads the squared distance to the
 * player each frame, and while health is positive and that value is under 25 it runs the shot
 * timer, which calls FireBullet. generateDamage lowers health, swaps the fire particle effects and
 * awards the score once. At zero health the object drifts backwards, explodes once it is below y
 * -2, and is destroyed 15 seconds later when its model is off screen, together with its shadow and
 * map icon.
 */
using UnityEngine;

public class balloon : MonoBehaviour
{

    public bool active = true;
    private int movementdirection = 1;
    /// <summary>
    /// Health runs from 100 down, and generateDamage uses 80 and 50 as the bounds for the fire
    /// effects.
    /// </summary>
    private float unitHealth = 100;
    private float unitHealthMax = 100;
    private Vector3 tempVec;
    private Vector3 currentAngle;

    public Transform bulletPoint;
    public Transform triggerpoint;
    

    
    private Vector3 neutralPosition;
    private Vector3 topPosition;
    private Vector3 lowPosition;

    private bool remove = false;
    private float deactivateTimer;
    private float speedy;

    private float distanceToPlayer;
    

    //shoot timers
    private float oldUniqueId;

    private float shootTimer;
    private float shootTimerReset = 3;
    private float shootTimerDefault = 3;
    private float shootTimerMachineGunDelay = 0.2f;

    
    private int MachineGunBulletCount = 0;
    private float shootMachineGunTimer;
    private float shootMachineGunTimerReset = 3;


 
    private bool targetInSight = false;
    private bool allowShoot = false;
    
    private Vector3 shootAtPosition;
    private float flakLifeTimer;
    private RaycastHit hit;
    private Vector3 shadowPosition;
    private Vector3 down = new Vector3(0, -1,0);


    public Transform balloonShadow;
    void Start ()
    {
        // The shadow is placed by a downward raycast before being detached, so it keeps that spot
        // instead of following the bob.
        balloonShadow = transform.FindChild("shadow");

        transform.FindChild("shadow").gameObject.layer = LayerMask.NameToLayer("ShadowLayer");

        dropShadow();

        // After detaching, the shadow is no longer cleaned up with the balloon, which is why
        // Update destroys it separately.
        balloonShadow.parent = null;


        // Falls back to the child Root/bulletpoint, or to the balloon itself when that child does
        // not exist; triggerpoint below works the same way.
        if(bulletPoint == null) {
            if(transform.FindChild("Root/bulletpoint") == null) {
                bulletPoint = transform;
            }

            else {
                bulletPoint = transform.FindChild("Root/bulletpoint");
            }
            
                    }
        if(triggerpoint == null) {
            if(transform.FindChild("Root/triggerpoint") == null) {
                triggerpoint = transform;
            }

            else {
                triggerpoint = transform.FindChild("Root/triggerpoint");
            }
            
                    }


        // All three start at the spawn point. Spawning at y 10 gives a top of 10.2 and a low of
        // 9.8.
        neutralPosition = topPosition = lowPosition = transform.position;

        topPosition.y = topPosition.y + 0.2f;

        lowPosition.y = lowPosition.y - 0.2f;

    }

    
    void Update ()
    {


        checkDistanceToPlayer();



        // distanceToPlayer is squared, so 25 means within 5 units.
        if (unitHealth > 0 && distanceToPlayer < 25)
        {


            processShootTimer();
        }

        if (unitHealth <= 0) {



            // The fall speed ramps by 0.02 per frame, not per second, and stops growing once it
            // reaches about 0.5.
            if (speedy < 0.5)
            {
                speedy += 0.02f;
            }

            // The remove flag makes the explosion and the removal timer happen once, on the first
            // frame below y -2.
            if (transform.position.y < -2) {
                if (remove == false)
                {
                   GameObject.Find("LevelGameData").GetComponent<ParticleManager>().CreateExplosion(transform.position, 100, 1, "zero");
                    deactivateTimer = Time.time;
                    remove = true;
                }
            }
            else {
                transform.position = transform.position + transform.forward * -speedy * Time.deltaTime;
            }
        }
        else  {
        


        if (movementdirection == 1)
        {

            // Lerp with 0.005 covers half a percent of the remaining gap per frame, so the target
            // is never quite reached; the direction flips once within 0.02 of it. Going from 10.2
            // to 9.8, the 0.4 gap shrinks below 0.02 after roughly 600 frames.
            transform.position = Vector3.Lerp(transform.position, lowPosition, 0.005f);

            if (transform.position.y < lowPosition.y + 0.02f)
            {

                movementdirection = -1;


            }
        }
        else
        {

            transform.position = Vector3.Lerp(transform.position, topPosition, 0.005f);

            if (transform.position.y > topPosition.y - 0.02f)
            {

                movementdirection = 1;


            }
        }

        }

        // Removal waits 15 seconds after the explosion and until the zeppelin model is seen by no
        // camera.
        if (remove == true && ((Time.time - deactivateTimer) > 15) && ( transform.FindChild("Root/zeppelin").GetComponent<Renderer>().isVisible == false)) {

            active = false;

            
            if (GetComponent<MapObject>() != null)
            {


                Destroy(GetComponent<MapObject>().MapIconObject.gameObject);
            }
            

            Destroy(balloonShadow.gameObject);

            Destroy(gameObject);
 


        }

    }


    /// <summary>
    /// A hit whose uniqueId equals the last accepted one is ignored, so two calls with id 7 lower
    /// health once. The particle and score checks below still run on every call.
    /// </summary>
    public void generateDamage(float damage, float uniqueId)
    {

        if (unitHealth > 0 && oldUniqueId != uniqueId)
        {
            unitHealth -= damage;
            oldUniqueId = uniqueId;

        }
        

        //set the emission rate for small fire. 
        if (unitHealth >= 50 && unitHealth < 80)
        {
            transform.FindChild("Root/zeppelin/ParticlesSmallFire").gameObject.GetComponent<ParticleSystem>().emissionRate = 100; ;

            transform.FindChild("Root/zeppelin/ParticlesLargeFire").gameObject.GetComponent<ParticleSystem>().emissionRate = 0; ;
        }
        else if (unitHealth < 50)
        {

            transform.FindChild("Root/zeppelin/ParticlesSmallFire").gameObject.GetComponent<ParticleSystem>().emissionRate = 0;

            transform.FindChild("Root/zeppelin/ParticlesLargeFire").gameObject.GetComponent<ParticleSystem>().emissionRate = 100;
        }


        // Scores only on the hit that ends it: movementdirection stays 0 from then on.
        if (unitHealth <= 0 && movementdirection != 0)
        {

            GlobalData.processScore(GlobalData.scoreBalloon, "Balloon");
            movementdirection = 0;

        }




    }
    void checkDistanceToPlayer () {

        distanceToPlayer = (GlobalData.playerObject.transform.position - transform.position).sqrMagnitude;

        }

    /// <summary>
    /// A shot is fired only while MachineGunBulletCount is below 1. The count returns to 0 once
    /// more than 3 seconds have passed since FireBullet stamped shootMachineGunTimer, so after the
    /// first shot the balloon fires about once every 3 seconds while in range.
    /// </summary>
    void processShootTimer()
    {


        if ((Time.time - shootTimer) > shootTimerMachineGunDelay)
        {
            shootTimer = shootTimerMachineGunDelay;
            
            if (MachineGunBulletCount < 1)
            {
                FireBullet();
                MachineGunBulletCount += 1;
            }

            

            if ((Time.time - shootMachineGunTimer) > shootMachineGunTimerReset)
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

        // The aim point is jittered by up to 1 unit in x and y around the player.
        shootAtPosition = GlobalData.playerObject.transform.position;
        shootAtPosition.x = shootAtPosition.x + Random.Range(-1f, 1f);
        shootAtPosition.y = shootAtPosition.y + Random.Range(-1f, 1f);


        // Flak lifetime grows with squared distance: at 24, just inside range, it is 1.08.
        flakLifeTimer = 1+(distanceToPlayer/300);
        GameObject.Find("LevelGameData").GetComponent<ParticleManager>().shootFlak(bulletPoint.position, transform, 0, shootAtPosition, flakLifeTimer);

    }

    public void dropShadow()
    {
        // Casts at most 25 units straight down against layer 9 only (mask 1 << 9), and sets the
        // shadow 0.05 above the hit. With no hit, the shadow stays where it is.
        if (Physics.Raycast(transform.position, down, out hit, 25, 1 << 9))
        {

            shadowPosition = transform.position;
            shadowPosition.y = transform.position.y - hit.distance + 0.05f;

            balloonShadow.transform.position = shadowPosition;
        }
    }
}

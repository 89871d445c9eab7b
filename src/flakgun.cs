/*
 * Drives a ground gun that turns about the z axis and fires flak. Each frame it reads the squared
 * distance to the player. At 150 or less it tracks the player and, below 100, runs a shot timer
 * that allows about one shot per 3 seconds. Between 150 and 500 it sweeps back and forth between
 * two points 10 units left and right of its start and 20 units above it, and further away it holds
 * still. FireBullet offsets the aim by the player's speed and holds fire while the player is at or
 * below y -0.5.
 */
using UnityEngine;

public class flakgun : MonoBehaviour
{


    private Vector3 targetDir;
    private float angle;
    private Quaternion targetRotation;
    private Vector3 SearchLeft;
    private Vector3 SearchRight;


    private GameObject playerObject;
    private float distanceToPlayer;
    

    private float shootTimer;
    private float shootTimerMachineGunDelay = 0.2f;
    private int MachineGunBulletCount = 0;
    private float shootMachineGunTimer;
    private float shootMachineGunTimerReset = 3;


 
    private bool targetInSight = false;
    private bool allowShoot = false;
    
    private Vector3 shootAtPosition;
    private float flakLifeTimer;



    /// <summary>
    /// 1 sweeps toward SearchLeft and 2 toward SearchRight; the sweep flips at z angles of 110 and
    /// 70.
    /// </summary>
    private int SeachCheck = 1;

    void Start ()    {
        SearchLeft = transform.position;
        SearchLeft.x = SearchLeft.x - 10;
        SearchLeft.y = SearchLeft.y + 20;


        SearchRight = transform.position;
        SearchRight.x = SearchRight.x + 10;
        SearchRight.y = SearchRight.y + 20;

        // Looked up by name for its UserInput, which FireBullet reads; aiming and distance use
        // GlobalData.playerObject.
        playerObject = GameObject.Find("Player");

    }

    
    void Update ()
    {
        checkDistanceToPlayer();



        // Squared values: 150 is about 12.2 units, 100 is 10 units and 500 is about 22.4 units.
        if (distanceToPlayer <= 150)
        {

            targetDir = GlobalData.playerObject.transform.position - transform.position;
            angle = Mathf.Atan2(targetDir.y, targetDir.x) * Mathf.Rad2Deg;


            targetRotation = Quaternion.AngleAxis(angle, Vector3.forward);


            // Tracking turns at 25 degrees per second, and only while the current z angle plus
            // twice the target quaternion's z component stays between 20 and 160.
            if (transform.eulerAngles.z + targetRotation.z * 2 < 160) {
                if (transform.eulerAngles.z + targetRotation.z * 2  > 20)
                {

                    transform.rotation = Quaternion.RotateTowards(transform.rotation, targetRotation, 25 * Time.deltaTime);

                }
            }


            if (distanceToPlayer < 100)
            {
                processShootTimer();
            }


        }



        else if (distanceToPlayer > 150 && distanceToPlayer < 500)
        {


            if (SeachCheck == 1)
            {
                targetDir = SearchLeft - transform.position;
                angle = Mathf.Atan2(targetDir.y, targetDir.x) * Mathf.Rad2Deg;




                targetRotation = Quaternion.AngleAxis(angle, Vector3.forward);


                // The turn rate is 111 minus the current z angle in degrees per second, so it
                // slows near the turn point: 41 at z 70, 11 at z 100.
                transform.rotation = Quaternion.RotateTowards(transform.rotation, targetRotation, (111 - transform.eulerAngles.z) * Time.deltaTime);

                if (transform.eulerAngles.z > 110)
                {
                    SeachCheck = 2;
                }

            }

            else {

                targetDir = SearchRight - transform.position;
                angle = Mathf.Atan2(targetDir.y, targetDir.x) * Mathf.Rad2Deg;


                targetRotation = Quaternion.AngleAxis(angle, Vector3.forward);

                // Mirrors the left sweep: the rate is z minus 69, so it slows toward 70, where the
                // sweep turns back.
                transform.rotation = Quaternion.RotateTowards(transform.rotation, targetRotation, (transform.eulerAngles.z - 69) * Time.deltaTime);
                if (transform.eulerAngles.z < 70)
                {
                    SeachCheck = 1;
                }
            }

        }



          
    }
    void checkDistanceToPlayer()
    {

        distanceToPlayer = (GlobalData.playerObject.transform.position - transform.position).sqrMagnitude;

    }



    /// <summary>
    /// Fires only while MachineGunBulletCount is below 1. The count is reset once more than 3
    /// seconds have passed since the last FireBullet, giving about one shot per 3 seconds.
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

        shootAtPosition = GlobalData.playerObject.transform.position;

        // When the player is at or below y -0.5 no flak is created, but the timers above are
        // already stamped, so the next attempt still waits 3 seconds.
        if (shootAtPosition.y > -0.5f)
        {
            // The aim moves against the player's travel by speed.x times player_direction; at
            // speed 3 heading +1, it aims 3 units lower in x.
            shootAtPosition.x = shootAtPosition.x - playerObject.GetComponent<UserInput>().speed.x * (playerObject.GetComponent<UserInput>().player_direction);


            // Lifetime is 1 plus squared distance over 300; at 90 it is 1.3.
            flakLifeTimer = 1 + (distanceToPlayer / 300);
            GameObject.Find("LevelGameData").GetComponent<ParticleManager>().shootFlak(transform.position, transform, 0, shootAtPosition, flakLifeTimer);
        }

    }
}

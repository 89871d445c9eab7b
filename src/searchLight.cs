/*
 * Swings a light about the z axis between two points 10 units left and right of its start and 20
 * units above it. It sweeps while the player's squared distance is between 150 and 500 (about 12.2
 * to 22.4 units), and outside that band the light keeps its current rotation.
 */
using UnityEngine;

public class searchLight : MonoBehaviour
{
    private Vector3 targetDir;
    private float angle;
    private Quaternion targetRotation;
    private Vector3 SearchLeft;
    private Vector3 SearchRight;

    


   
    private float distanceToPlayer;
    

    

    /// <summary>
    /// 1 sweeps toward SearchLeft and 2 toward SearchRight, switching at z angles of 110 and 70.
    /// </summary>
    private int SeachCheck = 1;
    void Start ()    {
        SearchLeft = transform.position;
        SearchLeft.x = SearchLeft.x - 10;
        SearchLeft.y = SearchLeft.y + 20;


        SearchRight = transform.position;
        SearchRight.x = SearchRight.x + 10;
        SearchRight.y = SearchRight.y + 20;

    }

    
    void Update ()
    {
        checkDistanceToPlayer();



        if (distanceToPlayer < -150)
        {

            targetDir = GlobalData.playerObject.transform.position - transform.position;
            angle = Mathf.Atan2(targetDir.y, targetDir.x) * Mathf.Rad2Deg;


            targetRotation = Quaternion.AngleAxis(angle, Vector3.forward);


            if (transform.eulerAngles.z + targetRotation.z * 2 < 160) {
                if (transform.eulerAngles.z + targetRotation.z * 2  > 20)
                {

                    transform.rotation = Quaternion.RotateTowards(transform.rotation, targetRotation, 25 * Time.deltaTime);

                }
            }


        }



        else if (distanceToPlayer > 150 && distanceToPlayer < 500)
        {


            if (SeachCheck == 1)
            {
                targetDir = SearchLeft - transform.position;
                angle = Mathf.Atan2(targetDir.y, targetDir.x) * Mathf.Rad2Deg;




                targetRotation = Quaternion.AngleAxis(angle, Vector3.forward);


                // The rate is 111 minus the z angle in degrees per second, so the swing slows as
                // it nears 110: 41 at z 70, 11 at z 100.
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

                // Mirrors the left swing, with the rate equal to z minus 69, so it slows toward
                // 70, where it turns back.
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

        // Squared distance, so the bounds above compare against squared units.
        distanceToPlayer = (GlobalData.playerObject.transform.position - transform.position).sqrMagnitude;


    }
}

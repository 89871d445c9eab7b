/*
 * Makes the camera follow GlobalData.playerObject, aiming ahead along the player's Rigidbody
 * velocity and pulling back in z as horizontal speed grows. Start snaps the camera onto the player
 * at z -5. Each Update then lerps toward the lead point, twice as fast while the player is in the
 * top or bottom quarter of the screen.
 */
using UnityEngine;

public class cameraLerp : GlobalData
{
    Vector3 followObjectVelocity;
    Vector3 followObjectPosition;
    Vector3 CameraObjectPosition;



    float followObjectZOffset;

    Vector2 PlayerPositionOnScreen;
    Vector2 UserScreenSize;
    Vector3 tempVector;

    float buttonSizeY = Screen.height / 10;
    float buttonAX = Screen.width / 2 - Screen.width / 5;
    float buttonAY = Screen.height / 2 - (Screen.height / 10 + 8) * 2;

    float velocity = 1;

    void Start()
    {
        UserScreenSize.x = Screen.width;
        UserScreenSize.y = Screen.height;

        tempVector = GlobalData.playerObject.transform.position;
        tempVector.z = -5;
        transform.position = tempVector;
    }




    void Update()
    {
        PlayerPositionOnScreen = Camera.main.WorldToScreenPoint(GlobalData.playerObject.transform.position);
        followObjectVelocity = GlobalData.playerObject.gameObject.GetComponent<Rigidbody>().velocity;

        // The offset is minus the horizontal speed in either direction: vx of 3 or -3 both give z
        // = -5-3 = -8.
        followObjectZOffset = followObjectVelocity.x;

        if (followObjectVelocity.x > 0)
        {
            followObjectZOffset = -followObjectVelocity.x;
        }


        followObjectPosition = GlobalData.playerObject.transform.position;
        followObjectPosition.z = -5 + followObjectZOffset;
        followObjectPosition.x += followObjectVelocity.x * 0.5f;
        followObjectPosition.y += followObjectVelocity.y * 0.9f;



        if (PlayerPositionOnScreen.y > UserScreenSize.y - UserScreenSize.y / 4)
        {
            velocity = 2;
        }
        else if (PlayerPositionOnScreen.y < UserScreenSize.y / 4)
        {
            velocity = 2;
        }
        else
        {
            velocity = 1;
        }







        transform.position = Vector3.Lerp(transform.position, followObjectPosition, velocity * Time.deltaTime);
    }
}

/*
 * Flies an enemy plane that chases the player. While active, Update refreshes the player's facing,
 * the x and y offsets and the squared distance, sets the attack and flee flags by type, and moves
 * the plane along its local up axis at speed.x. dogfight then reads those cached values and calls
 * aerialControl and adjustSpeedToMatchPlayer to steer and pace the plane. When braking drops speed
 * under the minimum, aerialControl sets forced_turn, and the end of Update rotates the plane frame
 * by frame until the turn completes, then flips zero_direction.
 */
using UnityEngine;

public class temp : MonoBehaviour
{
    
    private bool hasTorpedo;
    public bool active = false;

    /// <summary>
    /// Facing, 1 or -1, compared against the player's facing in dogfight and flipped only when a
    /// forced turn completes.
    /// </summary>
    public int zero_direction =  1;
    private int player_direction = 1;

    private bool attackPlayer = false;
    private bool attackCarrier = false;
    private bool fleeScene = false;

    

    public string type ="fighter" ;

 
    private Vector3 escapeLeft;
    private Vector3 escapeRight;

    private float health = 300;


    /// <summary>
    /// Compared with a squared distance, so a fighter attacks within about 8.9 units.
    /// </summary>
    private float distanceAttackPlayer = 80;
    private float distanceToPlayer;

    private float distanceAttackCarrier = 80;

    /// <summary>
    /// Also squared, so 20 is about 4.5 units.
    /// </summary>
    private float gunRange = 20;

    /// <summary>
    /// Compared with the plain x offset, not a squared value, so it is 5 units.
    /// </summary>
    private float distanceTurnToChase = 5;

    private Vector3 speed = Vector3.zero;




    private float max_air_forward_speed = 8;

    private float average_air_forward_speed = 8;
    private float min_air_forward_speed = 2;

    
    private float playerSpeedX = 2;

    private float tempfloatx;
    private Vector3 zeroRotationReset;


     /// <summary>
     /// 0 means no turn, 1 turns to face direction 1 and 2 turns to face direction -1.
     /// </summary>
     private int forced_turn = 0;

     private float relativePositionX;
     private float relativePositionY;

     /// <summary>
     /// The forced turn step at the end of Update runs only while this is false.
     /// </summary>
     private bool loopPlane = false;
     void Start()
    {
        escapeLeft = GameObject.Find("zeroStartPosLeft").transform.position;
        escapeRight = GameObject.Find("zeroStartPosRight").transform.position;

        speed.x = 2;
      
    }

    
    void Update()
    {

        if (active == true)
        {

            player_direction = GlobalData.playerObject.GetComponent<UserInput>().player_direction;
            
            relativePositionX = checkRelativeXPosition();
            relativePositionY = checkRelativeYPosition();

            distanceToPlayer = checkDistanceToPlayer();

            // Fleeing takes priority below 50 health, and the type checks are skipped.
            if (health < 50)
            {
                fleeScene = true;
            }
            else
            {

                if (type == "fighter")
                {
                    
                    if (distanceToPlayer > distanceAttackPlayer)
                    {
                        attackPlayer = false;

                    }
                    else
                    {
                        attackPlayer = true;
                    }

                }
                else if (type == "bomber")
                {
                    // A bomber without a torpedo flees; with one, it attacks only once near the
                    // carrier.
                    if (hasTorpedo == false)
                    {
                        attackCarrier = false;
                        fleeScene = true;
                    }
                    else
                    {
                        // Squared distance again, so a bomber commits to the carrier attack within
                        // about 8.9 units of the carrier.
                        if (distanceToCarrier() <= distanceAttackCarrier)
                        {
                            attackCarrier = true;
                        }
                    }

                }
            }



            // Only speed.x moves the plane, along its local up axis in units per second.
            transform.position += transform.up * speed.x * Time.deltaTime;
            
               
            
        }
        
           
        
        
        // dogfight and the forced turn step run whether or not the plane is active; dogfight acts
        // only while attackPlayer is true.
        dogfight();



        

        if(loopPlane == false) {

            // Turn 1 pitches 2 degrees per frame about x until the y angle is 5 or less, then sets
            // the plane facing 1 at minimum speed.
            zeroRotationReset = transform.rotation.eulerAngles;

            if(forced_turn == 1) {

                if(zeroRotationReset.y > 5) {
                    transform.Rotate(2,0,0);



                } 
                else {
                    forced_turn = 0;
                    zero_direction = 1;
                    speed.x = min_air_forward_speed;
                    
                }     


                // Meanwhile the body/plane child rolls 1 degree per frame, with the direction
                // picked by whether the y angle is below 270.
                if(zeroRotationReset.y < 270) {
                    transform.FindChild("body/plane").Rotate(0,1,0, Space.Self);
                }   
                else {
                    transform.FindChild("body/plane").Rotate(0,-1,0, Space.Self);
                }

     
            }


            else if(forced_turn == 2) {

                // Turn 2 pitches until the y angle reaches 180 or more, then sets the plane facing
                // -1 at minimum speed.
                if(zeroRotationReset.y < 180) {
                    transform.Rotate(2,0,0);



                } 
                else {
                    forced_turn = 0;
                    zero_direction = -1;
                    speed.x = min_air_forward_speed;
                    
                }     


                if(zeroRotationReset.y < 90) {
                    transform.FindChild("body/plane").Rotate(0,1,0, Space.Self);
                }   
                else {
                    transform.FindChild("body/plane").Rotate(0,-1,0, Space.Self);
                }

     
            }

        }
    }


    /// <summary>
    /// Speed changes by a fixed amount per call, not per second, so the pace follows the frame
    /// rate.
    /// </summary>
    void adjustSpeedToMatchPlayer (string action) {
         playerSpeedX = GlobalData.playerObject.GetComponent<UserInput>().GetSpeedX();

        tempfloatx = 1.0f;



        if (action == "match") {

            // "match" moves 0.0002 toward the player's speed and drifts toward the average 8 only
            // when the two are exactly equal, then floors the result at 2. A player at 5 and a
            // plane at 4 gives 4.0002.
            if(speed.x < playerSpeedX) {
                speed.x += tempfloatx/5000;
            }

            else if (speed.x > playerSpeedX) {
                speed.x -= tempfloatx/5000;
            }

            else if (speed.x < average_air_forward_speed) {
                speed.x += tempfloatx/5000;
            }

            else if (speed.x > average_air_forward_speed) {
                speed.x -= tempfloatx/5000;
            }



            //fail safes

            if(speed.x < min_air_forward_speed) {
                speed.x = min_air_forward_speed;
            }

        }

        else if (action == "catchup") {   
            // "catchup" adds 0.0005 per call, up to the maximum of 8.
            if(speed.x < max_air_forward_speed) {
                speed.x += tempfloatx/2000;
            }
        }

    
        print (forced_turn);
    }
    void dogfight() {

        // relativePositionX is the plane's x minus the player's. When the two face opposite ways
        // and the plane is more than 5 units off on the side the player is heading toward, it asks
        // for a turn.
        if(attackPlayer == true) {

            if(player_direction == 1 && zero_direction == -1) {

                if(relativePositionX > distanceTurnToChase) {
                aerialControl("left");
                }



            
            }

            if(player_direction == -1 && zero_direction == 1) {

                if(relativePositionX < -distanceTurnToChase) {
                aerialControl("right");
                }

            }

            //Hot pursuit chase


            if(player_direction == 1 && zero_direction == 1) {

                if(relativePositionX < -distanceTurnToChase) {
                    aerialControl("right");
                }
                

                // Ahead of the player, the plane matches speed within gun range and catches up
                // outside it.
                if(relativePositionX > 0) {

                    if (distanceToPlayer < gunRange)
                {
                }

                     if (distanceToPlayer < gunRange)
                {
                    adjustSpeedToMatchPlayer("match");
                }
                else
                {
                    adjustSpeedToMatchPlayer("catchup");
                }

                }
               


            }


            if(player_direction == -1 && zero_direction == -1) {

                if(relativePositionX > distanceTurnToChase) {
                    aerialControl("left");
                }

                if(relativePositionX < 0) {

                    if (distanceToPlayer < gunRange)
                {
                }

                     if (distanceToPlayer < gunRange)
                {
                    adjustSpeedToMatchPlayer("match");
                }
                else
                {
                    adjustSpeedToMatchPlayer("catchup");
                }
                }

                

                
                
                
            }

            // At exactly y 0.5 neither pitch branch runs.
            if(transform.position.y < 0.5f) {
                aerialControl("angleUp");
            }

            if(transform.position.y > 0.5f) {

                if(transform.position.y > -0.1f) {
                    aerialControl("angleDown");
                }
            }

        }
    }

    /// <summary>
    /// "left" and "right" add 0.0002 to speed when already facing that way and take 0.0005 off when
    /// facing the other way, but only while below the maximum. Facing -1 at 2.0003, one "left" call
    /// gives 1.9998.
    /// </summary>
    void aerialControl (string input) {
        
        
        zeroRotationReset = transform.rotation.eulerAngles;
       

         if(input == "left") {

            tempfloatx = 1.0f;


            if(speed.x < max_air_forward_speed) {

                


                if(zero_direction == 1) {
                    speed.x += tempfloatx/5000;
                }

                if(zero_direction == -1) {
                    speed.x -= tempfloatx/2000;
                }
            }

            // Once speed falls under the minimum of 2, the plane stops dead and forced turn 1
            // begins; the y angle check keeps it from starting at exactly 0.
            if(speed.x < min_air_forward_speed && zeroRotationReset.y > 0) {
                forced_turn = 1;
                speed.x = 0;
                speed.y = 0;
            }



            
        }

        else if (input == "right") {

            tempfloatx = 1.0f;


            if(speed.x < max_air_forward_speed) {

                


                if(zero_direction == -1) {
                    speed.x += tempfloatx/5000;
                }

                if(zero_direction == 1) {
                    speed.x -= tempfloatx/2000;
                }
            }

            if(speed.x < min_air_forward_speed && zeroRotationReset.y < 180) {
                forced_turn = 2;
                speed.x = 0;
                speed.y = 0;
            }






        }

        else if (input == "down") {
            if(speed.y > -1) {
                speed.y = speed.y - 0.1f;
            }
            
            if    ( zeroRotationReset.z > 85)
            {
                transform.Rotate(0, 0, -1);

            }
            if    ( zeroRotationReset.z < 84)
            {
                transform.Rotate(0, 0, 1);

            }
            

        }
        else if (input == "up") {
            if(speed.y < 0) {
                speed.y = speed.y + 0.1f;
            }
            if    ( zeroRotationReset.z > 90)
            {
                transform.Rotate(0, 0, -1);

            }
            if    ( zeroRotationReset.z < 89)
            {
                transform.Rotate(0, 0, 1);

            }
            print(relativePositionY);
        }

            // Pitch inputs are ignored during a forced turn, as the turn rotates the plane itself.
            if(forced_turn == 0) {

            // The pitch step equals the vertical offset in degrees. A plane 3 units above the
            // player rotates by -3 per call while z exceeds 10.
            if (input == "angleUp") {
                if    ( zeroRotationReset.z > 10)
                {
                    transform.Rotate(0, 0, -relativePositionY);

                }
            }

            if (input == "angleDown") {
                if    ( zeroRotationReset.z < 120)
                {
                    transform.Rotate(0, 0, relativePositionY);

                }
            }
}
                
    }

    /// <summary>
    /// Positive when the plane has a greater x than the player.
    /// </summary>
    float checkRelativeXPosition () {

        return (transform.position.x - GlobalData.playerObject.transform.position.x);



    }

    float checkRelativeYPosition () {

        return (transform.position.y - GlobalData.playerObject.transform.position.y);



    }


    float distanceToEscapeLeft() {

        return (GlobalData.playerObject.transform.position - escapeLeft).sqrMagnitude;
    }



    float distanceToEscapeRight() {


        return (GlobalData.playerCarrier.transform.position - escapeRight).sqrMagnitude;
    }



    float checkDistanceToPlayer() {

        return (GlobalData.playerObject.transform.position - transform.position).sqrMagnitude;

        
    }

    /// <summary>
    /// Squared, like the other distance helpers, and compared against distanceAttackCarrier.
    /// </summary>
    float distanceToCarrier() {


        return (GlobalData.playerCarrier.transform.position - transform.position).sqrMagnitude;

        

    }

}

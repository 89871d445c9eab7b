/*
 * Hides the strip's end and front marker renderers at start, then counts runway pieces down,
 * clearing landingStripState once the count reaches zero or below.
 */
using UnityEngine;

public class LandingStripController : MonoBehaviour
{

    public bool landingStripState; 
    public bool landingStripAllowScore = false; 

    public int runwaypieces = 9;
    void Start()
    {
        transform.FindChild("end").GetComponent<Renderer>().enabled = false;
        transform.FindChild("front").GetComponent<Renderer>().enabled = false; 
    }

    public void deductRunwayPiece() {
        runwaypieces--;
        
        if (runwaypieces <= 0) {
            landingStripState = false;
        }


    }



}

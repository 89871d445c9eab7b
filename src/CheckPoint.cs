/*
 * Trigger volume that, when the player enters it, either marks the level complete or stores its
 * own position as the current checkpoint.
 */
using UnityEngine;

public class CheckPoint : GlobalData {

    public bool endOfLevel;

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject == playerObject)
        {
            if (endOfLevel)
            {
                levelComplete = true;
            }
            else
            {
                // Needs a scene object named LevelGameData that carries a GlobalData component.
                GameObject.Find("LevelGameData").GetComponent<GlobalData>().setNewCheckPoint(transform.position);
            }
        }

    }
}

/*
 * Holds the nine mission briefings in one list that is rebuilt on each access: both getters refill
 * the list before reading it, so a caller never gets it empty. The same list instance is reused
 * across calls.
 */
using UnityEngine;
using System.Collections.Generic;

public class MissionText : MonoBehaviour {

    List<string> MissionTextArray = new List<string>();

    /// <summary>
    /// Each call clears the list and fills it again, so it always holds the nine entries 0-8.
    /// </summary>
    void loadMissionTextArray()
    {
        MissionTextArray.Clear();
        MissionTextArray.Add("Several enemy recon planes are giving away our troop positions. Destroy all incoming planes.");
        MissionTextArray.Add("It's time we had a look at the enemy defences before we launch our assault. Fly over the enemy aerodrome and report back.");
        MissionTextArray.Add("Destroy the enemy runway so they stop attacking our side. Beware of surface guns and balloon defences.");
        MissionTextArray.Add("Enemy raids are causing trouble over our lines and cities. Destroy at leasy 7 enemy planes.");
        MissionTextArray.Add("The baron has been spotted over our lines. Destroy him but watch out for the bombers that are trying to slip through.");
        MissionTextArray.Add("One of our spies has information about the enemy troop movements. Land under cover of darkness and get our man back alive.");
        MissionTextArray.Add("There are enemy bombers heading for our city. Destroy at least 10 of them.");
        MissionTextArray.Add("We are liberating one of our cities. Destroy the tanks but beware of civilian casualties.");
        MissionTextArray.Add("This is it captain, the enemy are attacking, make sure the bombers don't destroy our airstrip and city.");

    }

    public List<string> getMissionText()    
    {
        loadMissionTextArray();
        // The caller gets this same list, not a copy, so it is cleared and refilled whenever
        // either getter runs again.
        return MissionTextArray;

    }

    public string getMissionTextIndex(int index)
    {
        loadMissionTextArray();
        // index must be 0 to 8; any other value throws ArgumentOutOfRangeException.
        return MissionTextArray[index];


    }

}

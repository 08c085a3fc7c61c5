/*
 * Periodically sets m_objectName to a random pick from three fixed drink names.
 */
using System;
using UnityEngine;
using TMPro;

public class RandomGenerator : MonoBehaviour
{
    [SerializeField] string m_objectName;
    string[] randomDrinkNames;
    float delay = 0;

    private void Update()
    {
        float repeatRate = 3f;

        if (Time.time > delay)
        {
            // A new name is picked every repeatRate seconds.
            delay = Time.time + repeatRate;
            RandomNameGenerator();         
        }
    }

    void RandomNameGenerator() 
    {
        randomDrinkNames = new string[] { "Piss Light 5%", "Piss Strong 9%","Piss Vodka 66%" };
        System.Random r = new System.Random();
        int randomIndex = r.Next(randomDrinkNames.Length);
        m_objectName = randomDrinkNames[randomIndex];
    }
}

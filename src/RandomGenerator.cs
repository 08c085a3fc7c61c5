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
            // The wait is repeatRate times the frame time, so at 60 frames per second a new name
            // is picked about every 0.05 seconds.
            delay = Time.time + repeatRate * Time.deltaTime;
            RandomNameGenerator();         
        }
    }

    void RandomNameGenerator() 
    {
        randomDrinkNames = new string[] { "Piss Light 5%", "Piss Strong 9%","Piss Vodka 66%" };
        System.Random r = new System.Random();
        int m_generatedDrinkName = r.Next(randomDrinkNames.Length);
        string name = randomDrinkNames[m_generatedDrinkName];
        m_objectName = name;
    }
}

/*
 * Cycles two lights forever: both on, only light1, only light0, then both off. Each state holds
 * for 5 seconds, so one full cycle takes 20 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Lights : MonoBehaviour
{
    public GameObject light0, light1;
    /// <summary>
    /// Static, so one wait object is reused by every yield.
    /// </summary>
    static WaitForSeconds delay0 = new WaitForSeconds(5f);

    void Awake()
    {
        StartCoroutine(LightsCH());
    }

    IEnumerator LightsCH()
    {
        while (true)
        {
            light0.SetActive(true);
            light1.SetActive(true);
            yield return delay0;

            light0.SetActive(false);
            light1.SetActive(true);
            yield return delay0;

            light0.SetActive(true);
            light1.SetActive(false);
            yield return delay0;

            light0.SetActive(false);
            light1.SetActive(false);
            yield return delay0;
        }
    }
}

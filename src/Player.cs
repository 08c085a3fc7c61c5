/*
 * Publishes the most recently awakened Player as a static instance, which Bed uses to reach
 * Vitals.
 */
using UnityEngine;

public class Player : MonoBehaviour
{
    #region Синглтон
    public static Player instance;
    #endregion

    private void Awake()
    {
        instance = this;
    }
}

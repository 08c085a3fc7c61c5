/*
 * In Awake, creates the player HUD, then its elements, then loads the player ScriptableObject.
 */
using UnityEngine;

public class LoadResources : MonoBehaviour
{
    private void Awake()
    {
        UIElements.LoadPlayerHUD();
        UIElements.LoadPlayerHUDElements();

        SOElements.LoadSOElements();
    }
}

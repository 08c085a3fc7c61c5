/*
 * Loads the player ScriptableObject from the Resources path "Scriptable Obj/Player" into a static
 * field. The field stays null until LoadSOElements runs, or if the asset is not an SO_Player.
 */
using UnityEngine;

public static class SOElements
{
    public static SO_Player Player_so;

    public static void LoadSOElements()
    {
        Player_so = Resources.Load("Scriptable Obj/Player") as SO_Player;
    }
}

/*
 * Asset pairing a quest ID with its description text.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Quest/Buy", fileName = "BuyQuest.asset")]
public class Quest_SO : ScriptableObject
{
    public int ID;
    public string questDescription;
}

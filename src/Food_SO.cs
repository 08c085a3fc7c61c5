/*
 * Asset holding a food's name, amount, price, and its thirst and food effects.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Items/Food", fileName = "Food.asset")]
public class Food_SO : ScriptableObject
{
    public string foodName;
    public float foodAmount;
    public int foodCost;

    [Header(""), Space]
    public float thirst;
    public float food;
}

/*
 * Asset holding a drink's name, amount and price, plus the amount it changes each vital by.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Items/Drink", fileName = "Drink.asset")]
public class Drink_SO : ScriptableObject
{
    public string drinkName;
    public float drinkAmount;
    public int drinkCost;

    [Header(""), Space]
    public float drink;
    public float food;
    public float hunger;
    public float urine;
    public float alcohol;
    public float fatigue;
}

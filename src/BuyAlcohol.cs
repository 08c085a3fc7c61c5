/*
 * Quest asking for six of product 1 and one of product 2; goals are built and subscribed in Start,
 * so earlier purchases are not counted.
 */
using System.Collections.Generic;
using UnityEngine;

public class BuyAlcohol : Quest
{
    #region Main Methods
    void Awake()
    {
        Debug.Log("Buy Quest Assigned");
        questName = "Get Alcohol";
        questDescription = "6 Beers And 1 Vodka";
    }

    void Start()
    {
        goals = new List<Goal>();
        goals.Add(new BuyGoal(1, "", false, 6, this));
        goals.Add(new BuyGoal(2, "", false, 1, this));

        goals.ForEach(g => g.Init());
    }
    #endregion
}

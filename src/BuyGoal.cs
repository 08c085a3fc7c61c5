/*
 * Quest goal that counts purchases of one product. Init subscribes it to the shop's purchase
 * event, and each bought product whose ID matches adds one and re-evaluates the goal. Once the goal
 * is completed or its quest is gone, the next purchase unsubscribes it.
 */
using UnityEngine;

public class BuyGoal : Goal
{
    #region Addon Variables
    public int ProductID { get; set; }
    #endregion

    #region Constructors
    public BuyGoal(int id, string description, bool completed, int requiredAmount, Quest quest)
    {
        ProductID = id;
        this.description = description;
        this.completed = completed;
        this.requiredAmount = requiredAmount;
        this.quest = quest;
    }
    #endregion

    #region Init & Actions
    public override void Init()
    {
        base.Init();
        ShopEventHandler.OnProductBought += ProductBought;
    }

    /// <summary>
    /// Other IDs are ignored; completion follows once the count reaches the required amount.
    /// </summary>
    private void ProductBought(Consumeable product)
    {
        if (completed || !quest)
        {
            ShopEventHandler.OnProductBought -= ProductBought;
            return;
        }

        if (product.ID == ProductID)
        {
            Debug.Log("Detected product: " + ProductID);
            currentAmount++;
            Evaluate();
        }
    }
    #endregion
}

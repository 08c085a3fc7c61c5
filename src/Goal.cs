/*
 * Base quest goal holding progress counters. Evaluate completes it once currentAmount reaches
 * requiredAmount, and Complete flags it and asks its quest to recheck every goal.
 */
using UnityEngine;

public class Goal
{
    #region Variables
    public Quest quest { get; set; }
    public string description { get; set; }
    public bool completed { get; set; }
    public int currentAmount { get; set; }
    public int requiredAmount { get; set; }
    #endregion

    #region Initiation
    public virtual void Init() { }
    #endregion

    #region Evaluations
    public void Evaluate()
    {
        if (currentAmount >= requiredAmount)
            Complete();
    }

    public void Complete()
    {
        completed = true;
        quest.CheckGoals();
        Debug.Log("Goal marked as completed.");
    }
    #endregion
}

/*
 * Base quest component. CheckGoals marks the quest completed only when every goal is, and
 * GiveReward plays the task-completed sound.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class Quest : MonoBehaviour
{
    #region Properties
    public List<Goal> goals { get; set; }
    public string questName { get; set; }
    public string questDescription { get; set; }
    public bool completed { get; set; }
    #endregion

    #region Check & Reward
    public void CheckGoals()
    {
        // An empty goal list counts as completed, since All is true for no elements.
        completed = goals.All(g => g.completed);
    }

    public void GiveReward()
    {
        Debug.Log("Reward is added");
        SFX_Storage.taskCompletedSFX();
    }
    #endregion
}

/*
 * NPC that hands out a quest on first interaction and rewards it on a later one. AssignQuest adds
 * the quest component named by questType to the quests object, and CheckQuest gives the reward
 * once that quest reports completion.
 */
using System;
using UnityEngine;

public class QuestGiver : NPC
{
    #region Variables
    public static Quest quest { get; set; }

    public GameObject quests;
    public bool assignedQuest { get; set; }
    public bool questIsDone { get; set; }
    public string questType;
    /// <summary>
    /// Static mirrors of the per-instance flags, readable through IsAssigned and IsCompleted.
    /// </summary>
    private static bool assigned, completed;
    #endregion

    #region Interact Methods
    public override void Interact()
    {
        if (!assignedQuest && !questIsDone)
            AssignQuest();
        else if (assignedQuest && !questIsDone)
            CheckQuest();
    }

    public static bool IsAssigned() { return assigned; }
    public static bool IsCompleted() { return completed; }
    #endregion

    #region Quests
    void AssignQuest()
    {
        assigned = true;
        completed = false;

        assignedQuest = true;

        // questType must name a Quest subclass that Type.GetType can resolve.
        quest = (Quest)quests.AddComponent(Type.GetType(questType));
    }

    void CheckQuest()
    {
        if (quest.completed)
        {
            assigned = false;
            completed = true;

            questIsDone = true;
            assignedQuest = false;

            quest.GiveReward();
        }
    }
    #endregion
}

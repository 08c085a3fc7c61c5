/*
 * Each frame, shows the assigned quest's name and description, with a yellow title and green text,
 * and turns the title green once the quest is completed.
 */
using TMPro;
using UnityEngine;

public class QuestUI : MonoBehaviour
{
    public GameObject questUI;
    public TMP_Text questTitleText;
    public TMP_Text questDescText;

    private void Update()
    {
        if(QuestGiver.IsAssigned())
            {
                questUI.SetActive(true);
                questTitleText.text = QuestGiver.quest.questName;
                questDescText.text = QuestGiver.quest.questDescription;
                questTitleText.color = Color.yellow;
                questDescText.color = Color.green;
            }

            // This check runs after the yellow assignment, so a completed quest ends the frame
            // with a green title.
            if (QuestGiver.IsCompleted())
            {
                questTitleText.color = Color.green;
            }
    }
}

using UnityEngine;

public class NPC : Interactable, INPC
{
    public void I_NPC()
    {
        // Объект имплементирует интерфейс
        // INPC для реализации поведения 
        // НИПов.
    }

    // Start is called before the first frame update
    public override void Start()
    {
        isNPC = true;
        isBought = true;
        objectName = "NPC";
    }

    public override void InteractionInfo()
    {
        base.InteractionInfo();
    }
}

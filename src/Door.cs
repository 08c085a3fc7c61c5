using UnityEngine;

public class Door : Openable
{
    // Start is called before the first frame update
    public override void Start()
    {
        base.Start();
        canConsume = false;
        canHold = false;
        isBought = true;
        objectName = "Door";
    }
}

/*
 * A grill that logs a message every physics step while an object with CanBeCooked stays inside its
 * trigger.
 */
using UnityEngine;

public class Grill : Interactable
{
    private void OnTriggerStay(Collider other)
    {
        if (other != null)
        {
            if (other.gameObject.GetComponent<CanBeCooked>() == true)
            {
                Debug.Log("Sausage");
            }
        }    
    }

    // Start is called before the first frame update
    public override void Start()
    {
        // Start skips base.Start, so fields that Interactable.Start would set, such as chargeSpeed
        // and maxCharge, stay at zero here.
        objectName = "Grill";
        canHold = false;
        isBought = true;
    }

    public override void InteractionInfo()
    {
        base.InteractionInfo();
    }
}

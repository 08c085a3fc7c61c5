/*
 * Plays the shared broken-bottle sound whenever this object collides with something that has a
 * CanBreakThings component.
 */
using UnityEngine;

public class BrokenBottleSFX : MonoBehaviour
{
    private void OnCollisionEnter(Collision collision)
    {
        if (collision != null)
        {
            if (collision.gameObject.GetComponent<CanBreakThings>() == true)
            {
                SFX_Storage.brokenBottleHitGroundSFX();
            }
        }
    }
}

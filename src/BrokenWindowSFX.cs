/*
 * Plays the assigned clip through the assigned AudioSource at volume scale 0.1 whenever this
 * object hits something with a CanBreakThings component.
 */
using UnityEngine;

public class BrokenWindowSFX : MonoBehaviour
{
    public AudioClip sfx;
    public AudioSource sfxS;

    private void OnCollisionEnter(Collision collision)
    {
        if (collision != null)
        {
            if (collision.gameObject.GetComponent<CanBreakThings>() == true)
            {
                sfxS.PlayOneShot(sfx, 0.1f);
            }
        }
    }
}

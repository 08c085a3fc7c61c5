/*
 * Toggles a phone UI with the Phone button. Each press flips a flag, and ShowPhone sets the
 * PhoneUI Animator's isOpen parameter while handing mouse control between the camera script and
 * the cursor.
 */
using UnityEngine;

public class CellPhone : MonoBehaviour
{
    private bool _showPhone = false;

    public PlayerCamera playerCamera;
    public Animator animator;

    private void Start()
    {
        // Start looks up the animator by object name and replaces any Inspector value, so an
        // object named PhoneUI must exist in the scene.
        animator = GameObject.Find("PhoneUI").GetComponent<Animator>();
    }

    private void Update()
    {
        if (Input.GetButtonDown("Phone"))
        {
            _showPhone = !_showPhone;
            ShowPhone();
        }
    }

    private void ShowPhone()
    {
        if (_showPhone == true)
        {
            animator.SetBool("isOpen", true);
            if (playerCamera != null)
            {
                // Disabling the camera script stops mouse look while the phone is open, and the
                // freed cursor can then be used on the UI.
                playerCamera.enabled = false;
            }
            Cursor.lockState = CursorLockMode.None;
            Cursor.visible = true;
        }
        else
        {
            animator.SetBool("isOpen", false);
            if (playerCamera != null)
            {
                playerCamera.enabled = true;
            }
            Cursor.lockState = CursorLockMode.Locked;
            Cursor.visible = false;
        }
    }
}

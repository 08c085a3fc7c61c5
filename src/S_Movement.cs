/*
 * Sets the player's crouching or standing size. The four-argument overload eases camera height,
 * capsule centre and capsule height toward crouched values and sets crouch speed. The overload
 * with an extra bool sets standing values at once and restores the normal speed.
 */
using UnityEngine;

public static class S_Movement
{
    public static void Crouching(Camera playerCam, CharacterController characterController, ref float moveSpeed, SO_Player so_player)
    {
        float smooth = so_player.smoothCrouch;
        // velocity starts at zero on every call and is shared by all three SmoothDamp calls, so
        // each frame takes a fresh eased step. For example, the camera's y moves from 2.5 toward
        // 1.0.
        float velocity = 0.0f;

        float newCamPos = Mathf.SmoothDamp(playerCam.transform.localPosition.y, 1.0f, ref velocity, smooth);
        float newControllerCenter = Mathf.SmoothDamp(characterController.center.y, 0.5f, ref velocity, smooth);
        float newControllerHeight = Mathf.SmoothDamp(characterController.height, 1.0f, ref velocity, smooth);

        playerCam.transform.localPosition = new Vector3(0.0f, newCamPos, 0.0f);

        characterController.center = new Vector3(0.0f, newControllerCenter, 0.0f);
        characterController.height = newControllerHeight;

        moveSpeed = so_player.crouchSpeed;
    }

    public static void Crouching(Camera playerCam, CharacterController characterController, ref float moveSpeed, SO_Player so_player, bool empty)
    {
        // The standing capsule is 2.0 high with its centre at 1.0, so its bottom sits at local y =
        // 0. The crouched values (centre 0.5, height 1.0) keep it there too.
        playerCam.transform.localPosition = new Vector3(0.0f, 2.5f, 0.0f);

        characterController.center = new Vector3(0.0f, 1.0f, 0.0f);
        characterController.height = 2.0f;

        moveSpeed = so_player.moveSpeed;
    }
}

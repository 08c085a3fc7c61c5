/*
 * Asset with the player's camera, interaction and movement settings and starting vitals; Vitals
 * copies the vital fields in its Start.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Player/Vitals", fileName = "Vitals.asset")]
public class SO_Player : ScriptableObject
{
    [Header("Camera")]
    [Range(1, 100)]
    public float mouseSensitivity;

    [Header("Interaction")]
    public LayerMask interactionMask;
    public float interactionDistance;

    [Header("Movement")]
    public float moveSpeed;
    public float crouchSpeed;
    [Range(0.1f, 0.5f)]
    public float smoothCrouch;
    public float groundCheckDistance;
    public LayerMask groundMasks;
    public float gravity;
    public float jumpHeight;

    [Header("Vitals")]
    public string playerName;
    /// <summary>
    /// Health starts at 1 or more, so play never begins at 0 health, where Vitals triggers death.
    /// All vitals use the 0–24 scale that Vitals clamps to.
    /// </summary>
    [Range(1, 24)]
    public float health;
    [Range(0, 24)]
    public float thirst;
    [Range(0, 24)]
    public float food;
    [Range(0, 24)]
    public float urine;
    [Range(0, 24)]
    public float alcohol;
    [Range(0, 24)]
    public float fatigue;
    public int money;
}

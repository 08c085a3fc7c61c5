/*
 * Handles first-person mouse look. Each frame, horizontal mouse movement turns the player body and
 * vertical movement tilts this camera. Sensitivity is read once from the SO_Player asset in Start,
 * and Awake locks and hides the cursor.
 */
using UnityEngine;

public class PlayerCamera : MonoBehaviour
{
    private Transform _transform;

    // Мышь.
    private float _mouseSensitivity;
    /// <summary>
    /// Accumulated pitch in degrees, kept between -90 and 90.
    /// </summary>
    private float _xRotation;

    // Scriptable Object игрока.
    public SO_Player player_so;

    // Прочая информация об игроке.
    public Transform playerBody;

    private void Awake()
    {
        _transform = transform;

        // Убираем курсор с экрана.
        Cursor.lockState = CursorLockMode.Locked;
        // Убираем видимость курсора.
        Cursor.visible = false;
    }

    private void Start()
    {
        _mouseSensitivity = player_so.mouseSensitivity;
    }

    private void Update()
    {
        Mouselook();
    }

    /// <summary>
    /// Камера игрока.
    /// </summary>
    private void Mouselook()
    {
        float mouseX = Input.GetAxis("Mouse X") * _mouseSensitivity * Time.deltaTime;
        float mouseY = Input.GetAxis("Mouse Y") * _mouseSensitivity * Time.deltaTime;

        playerBody.Rotate(Vector3.up * mouseX);

        // Subtracting makes an upward mouse movement look up. The clamp keeps the view from
        // flipping past vertical; for example, 100 is held at 90.
        _xRotation -= mouseY;
        _xRotation = Mathf.Clamp(_xRotation, -90.0f, 90f);
        _transform.localRotation = Quaternion.Euler(_xRotation, 0.0f, 0.0f);
    }
}

/*
 * Moves a CharacterController from keyboard input. Each Update checks for ground with a sphere at
 * groundCheck, handles jump, crouch and horizontal movement, then applies accumulated gravity as a
 * second Move. Tuning values are copied from SO_Player in Start. Move speed is the exception:
 * Crouch overwrites it every frame through S_Movement.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    private Transform _transform;

    // Информация о движении игрока.
    private float _moveSpeed;
    private float _groundCheckDistance;
    private float _gravity;
    private float _jumpHeight;

    /// <summary>
    /// Public flag for other scripts; it is true while either movement axis is non-zero.
    /// </summary>
    [HideInInspector] public bool isMoving = false;

    private bool _isGrounded;
    private bool _isCrouching;

    // Гравитация.
    private Vector3 _velocity;

    // Маска мира.
    private LayerMask _groundMask;

    // Scriptable Object игрока.
    public SO_Player player_so;

    // Прочая информация об игроке.
    public Camera playerCamera;
    public CharacterController playerController;
    public Transform groundCheck;
    /// <summary>
    /// When true, the player crouches only while the button is held; when false, each press toggles
    /// crouching.
    /// </summary>
    public bool holdCrouch;

    private void Awake()
    {
        _transform = transform;
        playerCamera = GetComponentInChildren<Camera>();
        playerController = GetComponent<CharacterController>();
    }

    // Start is called before the first frame update
    private void Start()
    {
        _moveSpeed = player_so.moveSpeed;
        _groundCheckDistance = player_so.groundCheckDistance;
        _groundMask = player_so.groundMasks;
        _gravity = player_so.gravity;
        _jumpHeight = player_so.jumpHeight;
    }

    // Update is called once per frame
    private void Update()
    {
        Movement();
    }

    /// <summary>
    /// Перемещение игрока.
    /// </summary>
    private void Movement()
    {
        _isGrounded = Physics.CheckSphere(groundCheck.position, _groundCheckDistance, _groundMask);

        // Resetting to a small downward speed instead of zero keeps the controller pressed onto
        // the ground, so the sphere check stays true on the next frame.
        if (_isGrounded && _velocity.y < 0)
        {
            _velocity.y = -2.0f;
        }

        float inputX = Input.GetAxis("Horizontal");
        float inputZ = Input.GetAxis("Vertical");

        // Any non-zero axis sets moving. The else branch is reached only when both axes are zero,
        // so isMoving is false exactly when there is no input.
        if(inputX > 0 || inputX < 0 || inputZ > 0 || inputZ < 0)
        {
            isMoving = true;
        }
        else if (inputX == 0.0f || inputZ == 0.0f)
        {
            isMoving = false;
        }

        if (Input.GetButtonDown("Jump") && _isGrounded)
        {
            // This is v = sqrt(2gh) with a negative gravity value. For example, jumpHeight 1 and
            // gravity -9.81 give sqrt(19.62) ≈ 4.43 upward.
            _velocity.y = Mathf.Sqrt(_jumpHeight * -2.0f * _gravity);
        }

        // Crouch runs before the horizontal Move, so the speed it writes is used in this same
        // frame.
        Crouch();

        Vector3 moveDir = _transform.right * inputX + _transform.forward * inputZ;

        playerController.Move(moveDir * _moveSpeed * Time.deltaTime);

        // Gravity accumulates in _velocity.y across frames, and the Move below scales it by
        // deltaTime again, so falls speed up over time.
        _velocity.y += _gravity * Time.deltaTime;

        playerController.Move(_velocity * Time.deltaTime);
    }

    /// <summary>
    /// Управление присяданием состоянием игрока.
    /// </summary>
    private void Crouch()
    {
        if (holdCrouch == true)
        {
            // In hold mode, crouching starts on any grounded frame with the button down and ends
            // on release only if grounded. Releasing in the air leaves the player crouched.
            if (Input.GetButton("Crouch") && _isGrounded && _isCrouching == false)
                _isCrouching = true;
            else if (Input.GetButtonUp("Crouch") && _isGrounded && _isCrouching == true)
                _isCrouching = false;
        }
        else
        {
            if (Input.GetButtonDown("Crouch") && _isGrounded)
                _isCrouching = !_isCrouching;
        }

        // One overload runs every frame. The crouching one eases the camera and capsule toward
        // crouched size; the other snaps them back to standing at once.
        if (_isCrouching == true)
        {
            S_Movement.Crouching(playerCamera, playerController, ref _moveSpeed, player_so);
        }
        else
        {
            S_Movement.Crouching(playerCamera, playerController, ref _moveSpeed, player_so, false);
        }
    }
}

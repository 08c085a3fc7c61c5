/*
 * Each frame, casts a ray from the camera through the mouse position, up to the SO_Player
 * interaction distance. When it hits an Interactable tagged Interactable Object, it forwards
 * Interaction and Action presses to it and shows its info UI. On a miss, it hides the UI through
 * the last remembered Interactable. canInteract lets other scripts block the button presses while
 * the info UI still shows.
 */
using UnityEngine;

public class PlayerInteraction : MonoBehaviour
{
    private float _interactionDistance;
    private LayerMask _interactionMask;
    private Interactable _interactable;
    [HideInInspector] public bool canInteract;

    public SO_Player player_so;

    // Прочая информация об игроке.
    public Camera playerCamera;

    private void Awake()
    {
        canInteract = true;

        // Seeds the field with some Interactable in the scene, because Interaction does nothing
        // while it is null. If none exists at Awake, the raycast never runs.
        _interactable = FindObjectOfType<Interactable>();

        playerCamera = GetComponentInChildren<Camera>();
    }

    // Start is called before the first frame update
    private void Start()
    {
        _interactionDistance = player_so.interactionDistance;
        _interactionMask = player_so.interactionMask;
    }

    // Update is called once per frame
    private void Update()
    {
        Interaction();
    }

    /// <summary>
    /// Взаимодействие игрока с объектами.
    /// </summary>
    private void Interaction()
    {
        // Если есть предмет для взаимодействия.
        if (_interactable != null)
        {
            Ray ray = playerCamera.ScreenPointToRay(Input.mousePosition);

            // GetComponent is called on the hit collider's own object, so an Interactable that
            // sits only on a parent object is not found.
            if (Physics.Raycast(ray, out RaycastHit hit, _interactionDistance, _interactionMask) && hit.collider.GetComponent<Interactable>() != null)
            {
                _interactable = hit.collider.GetComponent<Interactable>();

                if (_interactable.tag == "Interactable Object")
                {
                    if (canInteract == true)
                    {
                        if (Input.GetButtonDown("Interaction"))
                        {
                            _interactable.Interact();
                        }

                        if (Input.GetButtonDown("Action"))
                        {
                            _interactable.ObjectAction();
                        }
                    }

                    _interactable.InteractionInfo();
                }
            }
            else
            {
                // The UI is hidden through whichever Interactable was last hit or seeded; since
                // the method is virtual, that object's override decides what happens.
                _interactable.HideInteractionUI();
            }
        }
    }
}

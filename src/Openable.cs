using UnityEngine;

public abstract class Openable : Interactable
{
    // Можно ли открыть:
    // (дверь, окно, бутылку и.т.д.).
    public bool canOpen;

    // Объект открыт.
    [HideInInspector] public bool isOpen = false;

    // Awake is called when the script instance is being loaded.
    public override void Awake()
    {
        base.Awake();
    }

    // Start is called before the first frame update
    public override void Start()
    {
        base.Start();
        canConsume = false;
        canHold = false;
        isBought = true;
    }

    // Игрок открывает объект.
    public override void Interact()
    {
        if (canOpen == true)
        {
            // Объект открыт/закрыт.
            isOpen = !isOpen;
            animator.SetBool("isOpen", isOpen);
        }
    }

    public override void InteractionInfo()
    {
        base.InteractionInfo();
    }
}

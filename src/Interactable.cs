using UnityEngine;

public abstract class Interactable : MonoBehaviour
{
    // Transform объекта.
    protected Transform _transform;

    // Точка руки игрока.
    [HideInInspector] public Transform playerHand;

    // Компонент Rigidbody объекта.
    [HideInInspector] public Rigidbody rb;

    // Компонент Animator объекта.
    [HideInInspector] public Animator animator;

    // Является ли объект НИПом.
    [HideInInspector] public bool isNPC;

    // Может ли быть объект в руках.
    [HideInInspector] public bool canHold;

    // Может ли быть объект выпит игроком.
    [HideInInspector] public bool canConsume;

    // Объект выпит.
    [HideInInspector] public bool isConsuming;

    // Объект в руках игрока.
    [HideInInspector] public bool isHolding;

    // Объект куплен/взят у НИПа.
    [HideInInspector] public bool isBought;

    // Продукт можно купить.
    [HideInInspector] public bool canBuy;

    // Бутылка пуста.
    [HideInInspector] public bool isEmpty;

    // Стоимость продукта.
    [HideInInspector] public int productCost;

    // Имя объекта для отображения в UI взаимодействия.
    [HideInInspector] public string objectName;

    // Уровень нагрузки при выбрасывании.
    [HideInInspector] public float chargeLevel;

    // Скорость нагрузки при выбрасывании.
    [HideInInspector] public float chargeSpeed;

    // Максимальный уровень нагрузки при выбрасывании.
    [HideInInspector] public float maxCharge;

    // Может ли быть объект выброшен/метнут.
    [HideInInspector] public bool canThrow;

    // Объект выбрасывается/метается игроком.
    [HideInInspector] public bool isCharging;

    // ID объекта.
    [HideInInspector] public int ID;

    // Awake is called when the script instance is being loaded.
    public virtual void Awake()
    {
        _transform = transform;
        playerHand = GameObject.Find("HandPoint").transform;
        rb = GetComponent<Rigidbody>();
        animator = GetComponentInParent<Animator>();
    }

    // Start is called before the first frame update
    public virtual void Start()
    {
        objectName = "Default Obj Name";
        canHold = true;
        canConsume = false;
        isConsuming = false;
        isHolding = false;
        isBought = false;
        canBuy = false;
        isEmpty = false;
        chargeLevel = 0.0f;
        chargeSpeed = 600.0f;
        maxCharge = 700.0f;
        canThrow = false;
        isCharging = false;
    }

    public virtual void Update()
    {

    }

    // Метод броска/метания.
    public virtual void Throw()
    {

    }

    // Метод взаимодействия игрока и объекта.
    public virtual void Interact()
    {

    }

    public virtual void ObjectAction()
    {

    }

    // Метод для UI отображения информации о взаимодействии.
    public virtual void InteractionInfo()
    {
        UIElements.GetInteractionUI(objectName, isBought, isEmpty);
    }

    // Метод для скрытия UI.
    public virtual void HideInteractionUI()
    {
        UIElements.HideInteractionUI();
    }
}

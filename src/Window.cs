using UnityEngine;

public class Window : Openable
{
    // Объект создаваемый при разбитии.
    public Transform brokenWindowPrefab;

    // Минимальный урон который необходимо нанести
    // объекту для уничтожения.
    public float groundHitPower;

    private void OnCollisionEnter(Collision collision)
    {
        S_OnCollisionEnter.OnCollisionWindowGlass(collision, this.transform, brokenWindowPrefab, groundHitPower);
    }

    // Start is called before the first frame update
    public override void Start()
    {
        base.Start();
        canConsume = false;
        canHold = false;
        isBought = true;
        objectName = "Window";
    }
}

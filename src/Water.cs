using UnityEngine;

public class Water : Drink, IPlasticBottle
{
    public void I_PlasticBottle()
    {
        // Объект имплементирует интерфейс
        // IPlasticBottle для реализации поведения 
        // бутылки.
    }

    // Start is called before the first frame update
    public override void Start()
    {
        base.Start();
        ID = 0;
    }

    public override void BuyProduct()
    {
        base.BuyProduct();
    }
}

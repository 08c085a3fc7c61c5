using UnityEngine;

public class Vodka : Drink, IGlassBottle, IAlcohol
{
    public void I_GlassBottle()
    {
        // Объект имплементирует интерфейс
        // IGlassBottle для реализации поведения 
        // бутылки.
    }

    public void I_Alcohol()
    {
        // Объект имплементирует интерфейс
        // IAlcohol для реализации поведения 
        // алкоголя.
    }

    // Start is called before the first frame update
    public override void Start()
    {
        base.Start();
        ID = 2;
    }

    public override void BuyProduct()
    {
        base.BuyProduct();
    }
}

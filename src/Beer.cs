using UnityEngine;

public class Beer : Drink, IGlassBottle, IAlcohol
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
        ID = 1;
    }

    public override void BuyProduct()
    {
        base.BuyProduct();
    }
}

using UnityEngine;

public class Sausage : Food, IFood
{
    public void I_Food()
    {
        // Объект имплементирует интерфейс
        // IFood для реализации поведения 
        // пищи.
    }
}

using UnityEngine;

public class Sandwich : Food, IFood
{
    public void I_Food()
    {
        // Объект имплементирует интерфейс
        // IFood для реализации поведения 
        // пищи.
    }
}

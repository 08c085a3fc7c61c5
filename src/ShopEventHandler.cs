/*
 * Static event relay: ProductBought raises OnProductBought with the bought item and does nothing
 * when there are no subscribers.
 */
using UnityEngine;

public class ShopEventHandler : MonoBehaviour
{
    public delegate void ConsumeableEventHandler(Consumeable product);  

    public static event ConsumeableEventHandler OnProductBought;

    public static void ProductBought(Consumeable product)  
    {  
        OnProductBought?.Invoke(product);  
    }
}

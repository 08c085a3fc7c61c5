/*
 * Stocks shop shelves. Start places a beer, vodka or water prefab under every spawn point and
 * marks it buyable, and Update checks the shared Clock each frame. Once Clock.shopRespawnDays
 * exceeds daysToRespawn, RespawnProduct runs if the static productIsBought flag is set. It refills
 * only empty spawn points, resets drink amounts from each Drink's asset, and the day counter goes
 * back to 1.
 */
using UnityEngine;

public class Shop : MonoBehaviour
{
    // Продукт куплен.
    public static bool productIsBought;

    /// <summary>
    /// Each prefab needs a Drink component, since RespawnProduct reads its so_drink.
    /// </summary>
    public Consumeable beer;
    public Consumeable vodka;
    public Consumeable water;

    public Transform[] beerSpawnPoints;
    public Transform[] vodkaSpawnPoints;
    public Transform[] waterSpawnPoints;

    // Количество дней до респавна продукта.
    public int daysToRespawn;

    private void Start()
    {
        SpawnEachProduct();
    }

    private void Update()
    {
        SpawnProduct();
    }

    /// <summary>
    /// Спавнит продукт в точках спавна.
    /// </summary>
    private void SpawnEachProduct()
    {
        foreach (Transform spawnpoint in beerSpawnPoints)
        {
            // Each prefab must be assigned: InstantiateObject returns null without one, and the
            // next line needs the object.
            Consumeable beerObject = S_Transform.InstantiateObject(beer, spawnpoint.position, Quaternion.identity);

            // Parenting to the spawn point lets RespawnProduct recognise an occupied point by its
            // child count.
            beerObject.transform.parent = spawnpoint;
            beerObject.canBuy = true;
            productIsBought = false;
        }

        foreach (Transform spawnpoint in vodkaSpawnPoints)
        {
            Consumeable vodkaObject = S_Transform.InstantiateObject(vodka, spawnpoint.position, Quaternion.identity);

            vodkaObject.transform.parent = spawnpoint;
            vodkaObject.canBuy = true;
            productIsBought = false;
        }

        foreach (Transform spawnpoint in waterSpawnPoints)
        {
            Consumeable waterObject = S_Transform.InstantiateObject(water, spawnpoint.position, Quaternion.identity);

            waterObject.transform.parent = spawnpoint;
            waterObject.canBuy = true;
            productIsBought = false;
        }
    }

    /// <summary>
    /// Спавнит продукт через определённое
    /// количество дней.
    /// </summary>
    private void SpawnProduct()
    {
        // For example, with daysToRespawn 2, a restock check happens when the counter reaches 3.
        // The counter goes back to 1 whether or not anything was bought.
        if (Clock.shopRespawnDays > daysToRespawn)
        {
            if (productIsBought == true)
                RespawnProduct();

            Clock.shopRespawnDays = 1;
        }
    }

    /// <summary>
    /// Респавнит продукт в точках спавна. 
    /// </summary>
    private void RespawnProduct()
    {
        foreach (Transform spawnpoint in beerSpawnPoints)
        {
            // Only points with no child get a new product, so points still holding one are left
            // alone.
            if (spawnpoint.childCount < 1)
            {
                Consumeable beerObject = S_Transform.InstantiateObject(beer, spawnpoint.position, Quaternion.identity);

                beerObject.transform.parent = spawnpoint;
                beerObject.canBuy = true;
                // The amount is reset from the new object's drink asset, so each respawned drink
                // starts with the asset's drinkAmount.
                beerObject.amountToConsume = beerObject.GetComponent<Drink>().so_drink.drinkAmount;
            }

            // The flag is cleared here, so later restocks wait until productIsBought is set again.
            productIsBought = false;
        }

        foreach (Transform spawnpoint in vodkaSpawnPoints)
        {
            if (spawnpoint.childCount < 1)
            {
                Consumeable vodkaObject = S_Transform.InstantiateObject(vodka, spawnpoint.position, Quaternion.identity);

                vodkaObject.transform.parent = spawnpoint;
                vodkaObject.canBuy = true;
                vodkaObject.amountToConsume = vodkaObject.GetComponent<Drink>().so_drink.drinkAmount;
            }

            productIsBought = false;
        }

        foreach (Transform spawnpoint in waterSpawnPoints)
        {
            if (spawnpoint.childCount < 1)
            {
                Consumeable waterObject = S_Transform.InstantiateObject(water, spawnpoint.position, Quaternion.identity);

                waterObject.transform.parent = spawnpoint;
                waterObject.canBuy = true;
                waterObject.amountToConsume = waterObject.GetComponent<Drink>().so_drink.drinkAmount;
            }

            productIsBought = false;
        }
    }
}

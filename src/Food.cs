/*
 * Abstract food item that loads its name, cost, amount, food and thirst values from a Food_SO in
 * Start. While isConsuming is true, Update runs Consume, which adds food and thirst to the
 * player's Vitals and drains amountToConsume by 5 per second. At zero it ends consumption through
 * StopConsumeAnimation.
 */
using System.Collections;
using UnityEngine;

public abstract class Food : Consumeable
{
    [HideInInspector]public float food;
    [HideInInspector]public float thirst;

    public Food_SO so_food;

    public override void Start()
    {
        base.Start();
        objectName = so_food.foodName;
        productCost = so_food.foodCost;
        amountToConsume = so_food.foodAmount;
        food = so_food.food;
        thirst = so_food.thirst;

        // Food starts as already bought, so Interact never offers to buy it and ObjectAction can
        // pick it up at once.
        isBought = true;
    }

    public override void Update()
    {
        Throw();
        
        if (isConsuming)
        {
            StartCoroutine(Consume());
        }
        else
        {
            StopCoroutine(Consume());
        }
    }

    private IEnumerator Consume()
    {
        Player.instance.GetComponent<Vitals>().Eat(food);
        Player.instance.GetComponent<Vitals>().AddThirst(thirst);

        // A foodAmount of 10 lasts about 2 seconds, and Eat and AddThirst are called once per
        // frame during that time.
        amountToConsume -= 5 * Time.deltaTime;


        if (amountToConsume <= 0)
        {
            amountToConsume = 0;
            StartCoroutine(StopConsumeAnimation());
            isConsuming = false;
        }

        yield return null;
    }
}

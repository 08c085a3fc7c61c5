/*
 * Abstract drink item that loads its name, cost, amount and vital effects from a Drink_SO in
 * Start. Each frame, Update polls Throw. While isConsuming is true, Update runs Consume, which
 * applies the drink's effects to the player's Vitals and drains amountToConsume by 5 per second.
 * When the amount reaches zero, it starts StopConsumeAnimation and clears isConsuming. Glass
 * bottles pass their collisions to S_OnCollisionEnter.
 */
using System.Collections;
using UnityEngine;

public abstract class Drink : Consumeable
{
    [HideInInspector]public float drink;
    [HideInInspector]public float food;
    [HideInInspector]public float hunger;
    [HideInInspector]public float urine;
    [HideInInspector]public float alcohol;
    [HideInInspector]public float fatigue;

    public Drink_SO so_drink;

    public Transform brokenBottlePrefab;
    public float groundHitPower;
    
    private void OnCollisionEnter(Collision collision)
    {
        if (this is IGlassBottle)
        {
            S_OnCollisionEnter.OnCollisionGlassBottle(collision, _transform, brokenBottlePrefab, groundHitPower);
        }
    }

    public override void Start()
    {
        base.Start();
        
        // Every Drink's Start writes its own maxCharge into the single shared charge slider, so
        // the last one to start sets the slider's maximum.
        UIElements.ChargeSliderMaxValue(maxCharge);
        
        objectName = so_drink.drinkName;
        productCost = so_drink.drinkCost;
        amountToConsume = so_drink.drinkAmount;
        drink = so_drink.drink;
        food = so_drink.food;
        hunger = so_drink.hunger;
        urine = so_drink.urine;
        alcohol = so_drink.alcohol;
        fatigue = so_drink.fatigue;
    }

    public override void Update()
    {
        Throw();

        // Consume does all its work before its only yield, so each call applies one frame's
        // effects at once.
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
        // Alcoholic drinks add hunger, alcohol and fatigue. Other drinks add food instead. Both
        // add drink and urine.
        if (this is IAlcohol)
        {
            Player.instance.GetComponent<Vitals>().Drink(drink);
            Player.instance.GetComponent<Vitals>().AddHunger(hunger);
            Player.instance.GetComponent<Vitals>().AddUrine(urine);
            Player.instance.GetComponent<Vitals>().AddAlcohol(alcohol);
            Player.instance.GetComponent<Vitals>().AddFatigue(fatigue);
        }
        else
        {
            Player.instance.GetComponent<Vitals>().Drink(drink);
            Player.instance.GetComponent<Vitals>().Eat(food);
            Player.instance.GetComponent<Vitals>().AddUrine(urine);
        }


        // A drinkAmount of 10 lasts about 2 seconds. The Vitals calls happen once per frame during
        // that time, not once per unit drained.
        amountToConsume -= 5 * Time.deltaTime;


        if (amountToConsume <= 0)
        {
            // The amount is clamped at 0 so it never goes negative before the stop runs.
            amountToConsume = 0;
            StartCoroutine(StopConsumeAnimation());
            isConsuming = false;
        }

        yield return null;
    }
}

/*
 * Lets the player sleep in a bed. Pressing Interaction while looking at it sets a flag, and the
 * next Update starts the Sleep coroutine. That coroutine applies the whole sleep at once to the
 * shared Clock and the player's Vitals, then clears the flag.
 */
using System.Collections;
using UnityEngine;

public class Bed : Interactable
{
    // Человек спит.
    protected bool _isSleeping = false;

    // Вита чувства.
    [HideInInspector] public float thirst;
    [HideInInspector] public float hunger;
    [HideInInspector] public float urine;
    [HideInInspector] public float alcohol;

    // На сколько часов заснёт человек.
    [HideInInspector] public float sleepTime;

    // Awake is called when the script instance is being loaded.
    public override void Awake()
    {
        base.Awake();
    }

    // Start is called before the first frame update
    public override void Start()
    {
        base.Start();
        canBuy = false;
        canConsume = false;
        canHold = false;
        isBought = true;
        objectName = "Bed";

        // These are divisors for sleepTime. With the defaults, 4 hours add 4/2 = 2 urine, 4/2.6 ≈
        // 1.54 hunger and 4/2.45 ≈ 1.63 thirst, and remove 4/2 = 2 alcohol.
        thirst = 2.45f;
        hunger = 2.6f;
        urine = 2f;
        alcohol = 2f;
        sleepTime = 4.0f;
    }

    public override void Update()
    {
        if (_isSleeping == true)
            StartCoroutine(Sleep());
        else
            StopCoroutine(Sleep());
    }

    public override void Interact()
    {
        if (Input.GetButtonDown("Interaction"))
            _isSleeping = true;
    }

    public override void InteractionInfo()
    {
        base.InteractionInfo();
    }

    private IEnumerator Sleep()
    {
        // Everything before the yield runs inside the StartCoroutine call, so the clock, fatigue
        // and vitals change in the same frame the sleep starts.
        Clock.clockTime += sleepTime;
        Clock.fatigueTime -= sleepTime;

        Player.instance.GetComponent<Vitals>().AddUrine((sleepTime / urine));
        Player.instance.GetComponent<Vitals>().AddHunger((sleepTime / hunger));
        Player.instance.GetComponent<Vitals>().AddThirst((sleepTime / thirst));
        Player.instance.GetComponent<Vitals>().SubtractAlcohol((sleepTime / alcohol));

        // Fatigue is clamped at zero, so sleeping longer than the stored fatigue never leaves it
        // negative.
        if (Clock.fatigueTime <= 0.0f)
        {
            Clock.fatigueTime = 0.0f;
        }

        // Clearing the flag keeps Update from starting another Sleep on the next frame, so one
        // interaction applies sleepTime once.
        _isSleeping = false;
        yield return null;
    }
}

/*
 * Simulates the player's survival stats each frame. Start copies starting values from the player
 * asset into shared static properties. Update then advances thirst, hunger, urine, alcohol and
 * fatigue, and clamps each to 0–24. Maxed thirst or maxed hunger drains health per second, and so
 * does fatigue past the day limit, so these drains stack. Health at 0 triggers Death.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Vitals : MonoBehaviour
{
    #region Properties & Fields
    /// <summary>
    /// Static, so all scripts share one set of values; only this class assigns them.
    /// </summary>
    public static string playerName { get; private set; }
    public static float health { get; private set; }
    public static float thirst { get; private set; }
    public static float hunger { get; private set; }
    public static float urine { get; private set; }
    public static float alcohol { get; private set; }
    public static float fatigue { get; private set; }
    public static int money { get; private set; }

    /// <summary>
    /// Clock day count after which fatigue drains health.
    /// </summary>
    private static int FatigueDays;
    public static float MinSliderValue, MaxSliderValue;

    public static bool isRested;
    #endregion

    #region Awake & Update
    // Start is called before the first frame update
    void Start()
    {
        UIElements._stopTextGenerator = false;

        // Read once; later changes live only in these statics.
        playerName = SOElements.Player_so.playerName;
        health = SOElements.Player_so.health;
        thirst = SOElements.Player_so.thirst;
        hunger = SOElements.Player_so.food;
        urine = SOElements.Player_so.urine;
        alcohol = SOElements.Player_so.alcohol;
        fatigue = SOElements.Player_so.fatigue;
        money = SOElements.Player_so.money;

        FatigueDays = 3;
        MinSliderValue = 0;
        MaxSliderValue = 24;
    }

    // Update is called once per frame
    void Update()
    {
        UpdateVitalValues();
    }
    #endregion

    #region Life Actions
    /// <summary>
    /// Health(0) runs last so health is clamped and checked for death even when nothing drains it.
    /// </summary>
    void UpdateVitalValues()
    {
        UIElements.GetPlayerName(playerName);
        UIElements.Money(money, 6);

        Thirst(0.009f, 2.5f, 3f);
        Hunger(0.011f, 2.5f, 3f);
        Urine(0.005f, 2.55f);
        Alcohol(0, 2.5f, 0.021f);
        Fatigue(Clock.fatigueTime, 0.15f);
        Health(0);
    }

    /// <summary>
    /// Runs every frame while health stays at 0; the cursor is freed only once the death screen has
    /// faded.
    /// </summary>
    void Death()
    {
        Player.instance.GetComponentInChildren<PlayerCamera>().enabled = false;
        Player.instance.GetComponent<PlayerController>().enabled = false;
        Player.instance.GetComponent<PlayerInteraction>().enabled = false;

        UIElements.DeathScreen();

        if (DeathScreenClass.isFaded)
        {
            UIElements._stopTextGenerator = true;
            Cursor.lockState = CursorLockMode.None;
            Cursor.visible = true;
        }
    }

    /// <summary>
    /// Rises by value per second, multiplied by times while moving: 0.009 × 2.5 gives 0.0225 per
    /// second walking, which reaches 24 from 0 in about 1067 seconds. At 24 it drains healthValue
    /// per second, so a drain of 3 empties full health in 8 seconds.
    /// </summary>
    void Thirst(float value, float times, float healthValue)
    {
        UIElements.VitalSlider(thirst, 1, false);

        if (Player.instance.GetComponent<PlayerController>().isMoving)
        {
            thirst += value * times * Time.deltaTime;
        }
        else
        {
            thirst += value * Time.deltaTime;
        }

        if (thirst >= MaxSliderValue)
        {
            thirst = MaxSliderValue;
            Health(healthValue);
        }
        else if (thirst <= MinSliderValue)
        {
            thirst = MinSliderValue;
            Health(MinSliderValue);
        }
    }

    /// <summary>
    /// Same rule as Thirst; at 0.011 per second a resting player fills hunger in about 2182
    /// seconds.
    /// </summary>
    void Hunger(float value, float times, float healthValue)
    {
        UIElements.VitalSlider(hunger, 2, false);
        if (Player.instance.GetComponent<PlayerController>().isMoving)
        {
            hunger += value * times * Time.deltaTime;
        }
        else
        {
            hunger += value * Time.deltaTime;
        }

        if (hunger >= MaxSliderValue)
        {
            hunger = MaxSliderValue;
            Health(healthValue);
        }
        else if (hunger <= MinSliderValue)
        {
            hunger = MinSliderValue;
            Health(MinSliderValue);
        }
    }

    /// <summary>
    /// Builds only while thirst is above 0 and never affects health.
    /// </summary>
    void Urine(float value, float pissValue)
    {
        UIElements.VitalSlider(urine, 3, false);

        if (thirst > MinSliderValue)
        {
            urine += value * Time.deltaTime;
        }

        if (urine >= MaxSliderValue)
        {
            urine = MaxSliderValue;
        }
        else if (urine <= MinSliderValue)
        {
            urine = MinSliderValue;
        }

        // Draining after the clamp can leave urine just below 0 until the next frame's clamp.
        if (Input.GetButton("Piss") && urine > MinSliderValue)
        {
            urine -= pissValue * Time.deltaTime;
        }
    }

    /// <summary>
    /// Called with value 0, so alcohol only decays: 0.021 per second at rest and 2.5 times that
    /// while moving. A full 24 clears in about 1143 seconds of rest.
    /// </summary>
    void Alcohol(float value, float times, float subtract)
    {
        UIElements.VitalSlider(alcohol, 4, false);
        alcohol += value * Time.deltaTime;

        if (alcohol > MinSliderValue)
        {
            if (Player.instance.GetComponent<PlayerController>().isMoving)
            {
                alcohol -= subtract * times * Time.deltaTime;
            }
            else
            {
                alcohol -= subtract * Time.deltaTime;
            }
        }

        if (alcohol >= MaxSliderValue)
        {
            alcohol = MaxSliderValue;
        }
        else if (alcohol <= MinSliderValue)
        {
            alcohol = MinSliderValue;
        }
    }

    /// <summary>
    /// Overwritten each frame by the clock's fatigue time, so changes from Sleep and AddFatigue
    /// last only until the next Update.
    /// </summary>
    void Fatigue(float time, float healthValue)
    {
        UIElements.VitalSlider(fatigue, 5, false);
        // Cleared before the check, so once the clock passes 3 days the 0.15 per second drain is
        // what applies.
        isRested = false;

        fatigue = time;

        if (!isRested && Clock.fatigueDay > FatigueDays)
            Health(healthValue);
        else if (isRested && Clock.fatigueDay < FatigueDays || isRested)
            Health(0);

        if (fatigue >= MaxSliderValue)
        {
            fatigue = MaxSliderValue;
        }
        else if (fatigue <= MinSliderValue)
        {
            fatigue = MinSliderValue;
        }
    }

    /// <summary>
    /// Calls from several vitals in one frame add up; reaching 0 calls Death.
    /// </summary>
    void Health(float value)
    {
        UIElements.VitalSlider(health, 0, true);
        health -= value * Time.deltaTime;

        if (health >= MaxSliderValue)
        {
            health = MaxSliderValue;
        }
        else if (health <= MinSliderValue)
        {
            health = MinSliderValue;
            Death();
        }
    }
    #endregion

    #region Vital Actions
    /// <summary>
    /// None of these clamp. Update clamps the vitals on the next frame, but money is never clamped.
    /// </summary>
    public void TakeDamage(float damage) { health -= damage; }
    public void Heal(float heal) { health += heal; }
    public void AddThirst(float add) { thirst += add; }
    public void Drink(float drink) { thirst -= drink; }
    public void AddUrine(float add) { urine += add; }
    public void Eat(float eat) { hunger -= eat; }
    public void AddHunger(float add) { hunger += add; }
    public void Piss(float piss) { urine -= piss; }
    public void AddAlcohol(float add) { alcohol += add; }
    public void SubtractAlcohol(float subtract) { alcohol -= subtract; }
    public void Sleep(float sleep) { fatigue -= sleep; }
    public void AddFatigue(float add) { fatigue += add; }
    public void SpendMoney(int spend) { money -= spend; }
    public void EarnMoney(int earn) { money += earn; }
    #endregion
}

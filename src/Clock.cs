/*
 * Runs a 24-hour game clock that advances each frame at a set rate, rolls over to the next day,
 * and sends the time and day to the HUD. A second counter, fatigueTime, grows faster while the
 * player moves or has alcohol above the minimum, and it resets when Vitals reports rest. Static
 * fields share the clock time, the fatigue counters and the shop respawn days with other classes.
 * Start seeds those fields, so code that reads them before Start runs sees their default values.
 */
using System;
using UnityEngine;

public class Clock : MonoBehaviour
{
    public Light sunLight;

    public float speed;
    public float startTime;

    private float _speed;
    private float _startTime;
    private int _currentDay;
    private TimeSpan _currentTime;

    public static float fatigueTime;
    public static int fatigueDay;
    public static float clockTime;
    public static int shopRespawnDays;
    
    private void Start()
    {
        _currentDay = 1;
        shopRespawnDays = 1;
        fatigueDay = 1; 
        fatigueTime = 0;
        // The inspector values are copied once here, so changing speed or startTime later in the
        // inspector does not affect the running clock.
        _speed = speed;
        _startTime = startTime;
        clockTime = _startTime;
    }

    private void Update()
    {
        ClockTimer();
        // Every frame adds exactly two increments to fatigueTime: one for movement (times 2.55
        // while moving, times 1 otherwise) and one for alcohol (times 5.1 above the minimum, times
        // 1 otherwise).
        FatigueClock(2.55f, 5.1f);
    }

    private void ClockTimer()
    {
        clockTime += Time.deltaTime * _speed;
                
        if (clockTime > 24)
        {
            // shopRespawnDays only grows at a day rollover, and only when the shared Shop flag
            // says a product has been bought.
            if (Shop.productIsBought) shopRespawnDays++;
            
            if (Vitals.fatigue >= Vitals.MaxSliderValue) fatigueDay++;
            
            _currentDay++;

            // Subtracting 24 instead of setting zero keeps the overshoot. For example, 23.99 plus
            // a 0.05 step gives 24.04, which becomes 0.04.
            clockTime -= 24;
        }

        // For example, a clockTime of 13.5 becomes 13:30:00, which GetClockText trims to "13:30".
        _currentTime = TimeSpan.FromHours(clockTime);

        UIElements.GetClockText(_currentTime, _currentDay);
    }

    private void FatigueClock(float moveFatigue, float alcoholFatigue)
    {
        if (Player.instance.GetComponent<PlayerController>().isMoving == true)
        {
            // With speed 1, a moving player with alcohol above the minimum gains
            // deltaTime*(2.55+5.1) per frame. Standing sober, the gain is deltaTime*2.
            fatigueTime += Time.deltaTime * _speed * moveFatigue;
        }
        else if (Player.instance.GetComponent<PlayerController>().isMoving == false)
        {
            fatigueTime += Time.deltaTime * _speed;
        }

        if (Vitals.alcohol > Vitals.MinSliderValue)
        {
            fatigueTime += Time.deltaTime * _speed * alcoholFatigue;
        }
        else if (Vitals.alcohol <= Vitals.MinSliderValue)
        {
            fatigueTime += Time.deltaTime * _speed;
        }

        // Because && binds tighter than ||, this branch runs whenever Vitals.isRested is true,
        // whatever value fatigueTime holds.
        if (fatigueTime > 24 && Vitals.isRested == true || Vitals.isRested == true)
            // Checks if the current time is over 24 and if the sleep function is true
        {
            fatigueTime = 0;
            fatigueDay = 1;
        }
    }
}

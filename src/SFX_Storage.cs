/*
 * Makes sound effects playable from any class through static methods. Awake copies the inspector's
 * AudioSources and clips into static fields. Each effect pairs one clip with one source. The drink
 * sound is the only looping one, and StopAudioSourceLoop ends its loop. The other effects use
 * PlayOneShot with a set volume scale.
 */
using UnityEngine;

public class SFX_Storage : MonoBehaviour
{
    private static AudioClip _drinkSFX, _burpSFX, _bottlehitGroundSFX, _emptyBottlehitGroundSFX, _brokenBottlehitGroundSFX, 
        _cashRegisterSFX, _taskCompletedSFX, _brokenWindowSFX;

    /// <summary>
    /// These static fields are shared by all instances, so a second SFX_Storage would overwrite
    /// them in its own Awake.
    /// </summary>
    private static AudioSource _drinkAS, _burpAS, _bottleAS1, _bottleAS2, _bottleAS3, _cashRegisterAS, _taskCompletedAS, _brokenWindowAS;
    
    public AudioSource drinkAS, burpAS, bottleAS1, bottleAS2, bottleAS3, cashRegisterAS, taskCompletedAS, brokenWindowAS;
    
    [Space]
    [Header("")]
    public AudioClip 
        drink_SFX, burp_SFX, bottleHitGround_SFX, emptyBottleHitGround_SFX, brokenBottlehitGroundSFX,
        cashRegister_SFX, taskCompleted_SFX, brokenWindow_SFX;

    /// <summary>
    /// The static play methods depend on these assignments, so they must not be called before this
    /// Awake has run.
    /// </summary>
    private void Awake()
    {
        // Audio components
        _drinkAS = drinkAS;
        _burpAS = burpAS; 
        _bottleAS1 = bottleAS1;
        _bottleAS2 = bottleAS2;
        _bottleAS3 = bottleAS3;
        _cashRegisterAS = cashRegisterAS;
        _taskCompletedAS = taskCompletedAS;
        _brokenWindowAS = brokenWindowAS;
        
        // All sfx
        _drinkSFX = drink_SFX;
        _burpSFX = burp_SFX;
        _bottlehitGroundSFX = bottleHitGround_SFX;
        _emptyBottlehitGroundSFX = emptyBottleHitGround_SFX;
        _brokenBottlehitGroundSFX = brokenBottlehitGroundSFX;
        _cashRegisterSFX = cashRegister_SFX;
        _taskCompletedSFX = taskCompleted_SFX;
        _brokenWindowSFX = brokenWindow_SFX;


    }

    public static void drinkSFX()
    {
        _drinkAS.clip = _drinkSFX;
        // Looping stays on until StopAudioSourceLoop clears it.
        _drinkAS.loop = true;
        _drinkAS.Play();
    }

    public static void burpSFX()
    {
        _burpAS.clip = _burpSFX;
        // The burp plays at a volume scale of 0.25; most other effects use 1.
        _burpAS.PlayOneShot(_burpAS.clip, .25f);
    }

    public static void bottleHitGroundSFX()
    {
        _bottleAS1.clip = _bottlehitGroundSFX;
        _bottleAS1.PlayOneShot(_bottleAS1.clip, 1f);
    }
    
    public static void emptyBottleHitGroundSFX()
    {
        _bottleAS2.clip = _emptyBottlehitGroundSFX;
        _bottleAS2.PlayOneShot(_bottleAS2.clip, 1f);
    }
    
    public static void brokenBottleHitGroundSFX()
    {
        _bottleAS3.clip = _brokenBottlehitGroundSFX;
        // Broken-bottle impacts play at 0.25 volume, quieter than the other two bottle sounds.
        _bottleAS3.PlayOneShot(_bottleAS3.clip, .25f);
    }

    public static void cashRegisterSFX()
    {
        _cashRegisterAS.clip = _cashRegisterSFX;
        _cashRegisterAS.PlayOneShot(_cashRegisterAS.clip, 1f);
    }

    public static void taskCompletedSFX()
    {
        _taskCompletedAS.clip = _taskCompletedSFX;
        _taskCompletedAS.PlayOneShot(_taskCompletedAS.clip, 1f);
    }
    
    public static void brokenWindowSFX()
    {
        _brokenWindowAS.clip = _brokenWindowSFX;
        _brokenWindowAS.PlayOneShot(_brokenWindowAS.clip, 1f);
    }

    /// <summary>
    /// Stops every source at once, including any looping drink sound and any one-shot effects still
    /// playing.
    /// </summary>
    public static void StopAudioSource()
    {
        _drinkAS.Stop();
        _burpAS.Stop();
        _bottleAS1.Stop();
        _bottleAS2.Stop();
        _bottleAS3.Stop();
        _cashRegisterAS.Stop();
        _taskCompletedAS.Stop();
        _brokenWindowAS.Stop();
    }

    public static void StopAudioSourceLoop()
    {
        // Only the loop flag is cleared, so the drink clip finishes its current pass instead of
        // cutting off.
        _drinkAS.loop = false;

    }
}

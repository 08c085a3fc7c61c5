/*
 * Static registry of the HUD objects. Prefabs are loaded from Resources into fixed arrays,
 * parented under scene objects found by name, and then updated through static methods for the
 * interaction prompt, clock, player name, vital sliders, money, charge slider and death screen.
 * Array slots and prefab child indices are fixed conventions. PlayerUI holds the death screen at 0
 * and the charge slider at 1. VitalBars holds health, thirst, hunger, urine, alcohol and fatigue
 * at 0 to 5, and money at 6. Most public methods check their slot for null, so they do nothing if
 * called before LoadPlayerHUDElements.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Random = System.Random;

public static class UIElements
{
    private static GameObject[] PlayerHUD = new GameObject[1];
    private static GameObject[] PlayerUI = new GameObject[2];
    private static GameObject[] InteractionUI = new GameObject[1];
    /// <summary>
    /// The seven slots match the seven prefabs loaded in LoadPlayerHUDElements; VitalSlider and
    /// Money index into them directly.
    /// </summary>
    private static GameObject[] VitalBars = new GameObject[7];
    private static GameObject[] PhoneClock = new GameObject[2];

    /// <summary>
    /// Null until RandomTextGenerator first runs; DeathScreenText then shows "You Are Dead".
    /// </summary>
    private static string _randomGeneratedText;
    /// <summary>
    /// While true, RandomTextGenerator leaves the previously picked text unchanged.
    /// </summary>
    public static bool _stopTextGenerator;

    /// <summary>
    /// Finds a background panel, either child _backgroundIndexDS of the death screen or child
    /// _backgroundIndexUI of the interaction UI, and sizes it to its text's preferred size plus 10
    /// on every side. For example, text measuring 120x30 gives a 140x50 background. Both text
    /// components are read whatever the branch, so both hierarchies must have those child indices,
    /// and InteractionUI[0] must be loaded even for the death screen.
    /// </summary>
    private static RectTransform GetInteractionUIBackgroundSize(bool isDeathScreen, int _backgroundIndexDS, int _backgroundIndexUI)
    {
        RectTransform backgroundRT = null;

        if (InteractionUI[0] != null)
        {
            if (isDeathScreen == true)
            {
                backgroundRT = PlayerUI[0].transform.GetChild(_backgroundIndexDS).GetComponent<RectTransform>();
            }
            else if (isDeathScreen == false)
            {
                backgroundRT = InteractionUI[0].transform.GetChild(_backgroundIndexUI).GetComponent<RectTransform>();
            }

            TMP_Text _textComponentDS = PlayerUI[0].transform.GetChild(_backgroundIndexDS).GetChild(0).GetComponent<TMP_Text>();
            TMP_Text _textComponentUI =
                InteractionUI[0].transform.GetChild(_backgroundIndexUI).GetChild(0).GetComponent<TMP_Text>();


            if (backgroundRT != null)
            {
                float padding = 10f;
                if (isDeathScreen == true)
                {
                    Vector2 preferredSize = new Vector2(_textComponentDS.preferredWidth + (padding * 2f), _textComponentDS.preferredHeight + (padding * 2f));
                    backgroundRT.sizeDelta = preferredSize;
                }
                else if (isDeathScreen == false)
                {
                    Vector2 preferredSize = new Vector2(_textComponentUI.preferredWidth + (padding * 2f), _textComponentUI.preferredHeight + (padding * 2f));
                    backgroundRT.sizeDelta = preferredSize;
                }
            }
        }

        return backgroundRT;
    }
    
    
    private static GameObject InstantiateObject(GameObject _uiPrefab)
    {
        GameObject _instance = null;

        // A null or missing prefab leaves the slot null; the parenting loops later dereference
        // every slot.
        if (_uiPrefab)
        {
            _instance = GameObject.Instantiate(_uiPrefab);

        }

        return _instance;
    }

    /// <summary>
    /// The fill image sits at child 1, then child 0, of the slider. Health turns red at or below
    /// half its maximum, and the other vitals turn red above half. With a max of 100, health at 50
    /// is red, while thirst at 50 is white and thirst at 51 is red.
    /// </summary>
    private static Image ChangeFillImageColor(Slider _slider, float _value, bool isHealth)
    {
        Image _fillImage = _slider.transform.GetChild(1).GetChild(0).GetComponent<Image>();

        if (_fillImage != null)
        {
            if (isHealth == true)
            {
                if (_value <= _slider.maxValue / 2)
                {
                    _fillImage.color = Color.red;
                }
                else
                {
                    _fillImage.color = Color.white;
                }

            }
            else if (isHealth == false)
            {
                if (_value > _slider.maxValue / 2)
                {
                    _fillImage.color = Color.red;
                }
                else
                {
                    _fillImage.color = Color.white;
                }
            }
        }

        return _fillImage;

    }

    private static void RandomTextGenerator()
    {
        if (_stopTextGenerator == true)
        {
            return;
        }

        string[] _textOptions =
            { "You Died !", "You Died Again !", "You Died Again ?", "You Are Fucked !", "Try Again !",
                "Please Dont Die Again.", "Please STOP !!"
            };

        // A new Random is created on each call, and one of the seven messages is picked with equal
        // chance.
        Random _random = new System.Random();
        int randomIndex = _random.Next(_textOptions.Length);
        _randomGeneratedText = _textOptions[randomIndex];
    }

    private static void SetUIElementParent()
    {
        // GameObject.Find only returns active objects, so the named parents must be active.
        // Passing false keeps each prefab's local layout in place of its world position.
        foreach (GameObject _greatGrandpa in PlayerUI)
        {
            _greatGrandpa.transform.SetParent(GameObject.Find("PlayerUI").transform, false);
        }
        foreach (GameObject _grandpa in InteractionUI)
        {
            _grandpa.transform.SetParent(GameObject.Find("InteractionUI").transform, false);
        }
        foreach (GameObject _dad in PhoneClock)
        {
            _dad.transform.SetParent(GameObject.Find("PhoneClock").transform, false);
        }
        foreach (GameObject _baby in VitalBars)
        {
            _baby.transform.SetParent(GameObject.Find("Vital Application").transform, false);
        }
    }
    
    private static void DeathScreenText(GameObject _deathScreen, int _textIndex)
    {
        if (_deathScreen != null)
        {
            // The background image and its text label start disabled in the prefab's use here, and
            // they are enabled before the text is written.
            _deathScreen.transform.GetChild(_textIndex).GetComponent<Image>().enabled = true;
            _deathScreen.transform.GetChild(_textIndex).GetChild(0).GetComponent<TMP_Text>().enabled = true;

            if (_randomGeneratedText == null)
            {
                _deathScreen.transform.GetChild(_textIndex).GetChild(0).GetComponent<TMP_Text>().text =
                    "You Are Dead";
            }
            else
            {
                _deathScreen.transform.GetChild(_textIndex).GetChild(0).GetComponent<TMP_Text>().text =
                    _randomGeneratedText;
            }
        }
    }

    private static void DeathScreenButton(GameObject _deathScreen, int _buttonIndex)
    {
        if (_deathScreen != null)
        {
            // A death-screen button becomes visible and clickable only when its Image, Button and
            // label are all enabled.
            _deathScreen.transform.GetChild(_buttonIndex).GetComponent<Image>().enabled = true;
            _deathScreen.transform.GetChild(_buttonIndex).GetComponent<Button>().enabled = true;
            _deathScreen.transform.GetChild(_buttonIndex).GetChild(0).GetComponent<TMP_Text>().enabled = true;
        }
    }



    public static void LoadPlayerHUD()
    {
        PlayerHUD[0] = InstantiateObject(Resources.Load<GameObject>("UI/Player/PlayerHUD"));


        foreach (GameObject _parent in PlayerHUD)
        {
            // The HUD prefab is placed under the scene object named "UI".
            _parent.transform.SetParent(UnityEngine.GameObject.Find("UI").transform, false);
        }
    }

    public static void LoadPlayerHUDElements()
    {
        PlayerUI[0] = InstantiateObject(Resources.Load<GameObject>("UI/Player/DeathScreen"));
        PlayerUI[1] = InstantiateObject(Resources.Load<GameObject>("UI/Player/ChargeSlider"));

        InteractionUI[0] = InstantiateObject(Resources.Load<GameObject>("UI/Interaction/Interaction_UI"));


        PhoneClock[0] = InstantiateObject(Resources.Load<GameObject>("UI/Phone/PlayerName"));
        PhoneClock[1] = InstantiateObject(Resources.Load<GameObject>("UI/Phone/ClockText"));


        VitalBars[0] = InstantiateObject(Resources.Load<GameObject>("UI/VitalBars/HealthBar"));
        VitalBars[1] = InstantiateObject(Resources.Load<GameObject>("UI/VitalBars/ThirstBar"));
        VitalBars[2] = InstantiateObject(Resources.Load<GameObject>("UI/VitalBars/HungerBar"));
        VitalBars[3] = InstantiateObject(Resources.Load<GameObject>("UI/VitalBars/UrineBar"));
        VitalBars[4] = InstantiateObject(Resources.Load<GameObject>("UI/VitalBars/AlcoholBar"));
        VitalBars[5] = InstantiateObject(Resources.Load<GameObject>("UI/VitalBars/FatigueBar"));
        VitalBars[6] = InstantiateObject(Resources.Load<GameObject>("UI/VitalBars/Money"));

        // Parenting happens only after every slot has been filled, since SetUIElementParent walks
        // all four arrays.
        SetUIElementParent();
    }

    public static void DeathScreen()
    {
        if (PlayerUI[0] != null)
        {
            GameObject _deathScreen = PlayerUI[0];

            if (_deathScreen != null)
            {
                // Each call starts a new fade coroutine. Text and buttons appear only on a later
                // call made after the fade has finished and set isFaded, so this must be called
                // repeatedly.
                DeathScreenClass.Fade();
                if (DeathScreenClass.isFaded == true)
                {
                    // The text is written before RandomTextGenerator picks a new one, so each call
                    // shows the message picked on the call before; the first shown call displays
                    // "You Are Dead".
                    DeathScreenText(_deathScreen, 1);
                    RandomTextGenerator();

                    // Resizes death-screen child 1 to fit the message just written; the 0 index is
                    // read for the interaction UI's text as well.
                    GetInteractionUIBackgroundSize(true, 1, 0);
                    DeathScreenButton(_deathScreen, 2);
                    DeathScreenButton(_deathScreen, 3);
                }   
            }
        }
    }

    public static void GetInteractionUI(string _objectName, bool isBought, bool isEmpty)
    {
        if (InteractionUI[0] != null)
        {
            InteractionUI[0].SetActive(true);

            TMP_Text _interactionText = InteractionUI[0].transform.GetChild(0).GetChild(0).GetComponent<TMP_Text>();

            if (_interactionText != null)
            {
                _interactionText.text = _objectName;

                if (isBought == false)
                {
                    // Later assignments overwrite earlier ones, so "Empty" takes precedence: an
                    // unbought, empty item reads "'Empty' Name".
                    _interactionText.text = "'Buy' " + _objectName;
                }
                
                if (isEmpty == true)
                {
                    _interactionText.text = "'Empty' " + _objectName;
                }
                
                // Refits the interaction background, child 1, to the new prompt text.
                GetInteractionUIBackgroundSize(false, 1, 0);
            }

        }
    }

    public static void HideInteractionUI()
    {
        if (InteractionUI[0] != null)
        {
            InteractionUI[0].SetActive(false);
        }
    }

    public static void GetPlayerName(string _text)
    {
        if (PhoneClock[0] != null)
        {
            TMP_Text _clockTextComponent = PhoneClock[0].GetComponent<TMP_Text>();

            if (_clockTextComponent != null)
            {
                _clockTextComponent.text = _text;
            }
        }
    }
    
    public static void GetClockText(TimeSpan _currentTime, int _currentDay)
    {
        if (PhoneClock[1] != null)
        {
            TMP_Text _clockTextComponent = PhoneClock[1].GetComponent<TMP_Text>();

            if (_clockTextComponent != null)
            {
                // TimeSpan.ToString gives "hh:mm:ss", so the first two parts are hours and
                // minutes. For example, 7.25 hours gives "07:15:00" and shows "07:15 - Day: 3". A
                // value of exactly 24 hours would format as "1.00:00:00" and show "1.00:00".
                string[] _currentClockTime = _currentTime.ToString().Split(':');
                string _currentClockDay = _currentDay.ToString();

                _clockTextComponent.text = _currentClockTime[0] + ":" + _currentClockTime[1] + " - Day: " + _currentClockDay;
            }
        }
    }

    public static void VitalSlider(float _value, int _sliderIndex, bool isHealth)
    {
        // _sliderIndex must be between 0 and 6; any other value throws IndexOutOfRangeException
        // before the null check.
        if (VitalBars[_sliderIndex] != null)
        {
            Slider _sliderComponent = VitalBars[_sliderIndex].GetComponentInChildren<Slider>();

            if (_sliderComponent != null)
            {
                _sliderComponent.value = _value;

                // The bar's colour is recomputed on every update from the new value against half
                // the slider's max.
                ChangeFillImageColor(_sliderComponent, _value, isHealth);
            }
        }
    }

    public static void Money(int _value, int _index)
    {
        if (VitalBars[_index] != null)
        {
            // The money text is looked up under child 1 of the Money prefab, normally slot 6.
            TMP_Text _moneyComponent = VitalBars[_index].transform.GetChild(1).GetComponentInChildren<TMP_Text>();

            if (_moneyComponent != null)
            {
                _moneyComponent.text = _value.ToString();
            }
        }
    }

    public static void ShowChargeSlider()
    {
        if (PlayerUI[1] != null)
        {
            PlayerUI[1].SetActive(true);
        }
    }

    public static void HideChargeSlider()
    {
        if (PlayerUI[1] != null)
        {
            PlayerUI[1].SetActive(false);
        }
    }

    public static void ChargeSliderMaxValue(float maxChargeValue)
    {
        if (PlayerUI[1] != null)
        {
            // The charge slider's Slider sits on the prefab root, unlike the vital bars, which use
            // GetComponentInChildren.
            Slider _chargeSliderComponent = PlayerUI[1].GetComponent<Slider>();

            if (_chargeSliderComponent != null)
            {
                _chargeSliderComponent.maxValue = maxChargeValue;
            }
        }
    }
    
    public static void ChargeSliderValue(float chargeLevel)
    {
        if (PlayerUI[1] != null)
        {
            Slider _chargeSliderComponent = PlayerUI[1].GetComponent<Slider>();

            if (_chargeSliderComponent != null)
            {
                _chargeSliderComponent.value = chargeLevel;
            }
        }
    }
}

// Stand-in for the Unity engine: the UI and TextMeshPro holders (Image, Slider, Button, TMP_Text) and the
// persistent event list that a button's onClick calls.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public class PersistentCall
    {
        public MonoBehaviour target;
        public string methodName;
    }

    public class UnityEvent
    {
        public List<PersistentCall> calls = new List<PersistentCall>();

        public void Invoke()
        {
            foreach (PersistentCall call in calls)
            {
                try
                {
                    call.target.GetType().GetMethod(call.methodName).Invoke(call.target, null);
                }
                catch (System.Reflection.TargetInvocationException e)
                {
                    Engine.Report(e.InnerException);
                }
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Color color = Color.white;
        public Material material = new Material();
    }

    public class Slider : Behaviour
    {
        public float minValue;
        public float maxValue = 1f;
        [SerializeField] float m_Value;

        public float value { get { return m_Value; } set { m_Value = Mathf.Clamp(value, minValue, maxValue); } }
    }

    public class Button : Behaviour
    {
        public class ButtonClickedEvent : UnityEvent
        {
        }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }
}

namespace TMPro
{
    public class TMP_Text : Behaviour
    {
        public string text = "";
        public Color color = Color.white;

        /// <summary>
        /// Preferred width here is a flat 10 units a character and height 20 a line, unlike
        /// TextMeshPro, which measures the font's glyphs and layout.
        /// </summary>
        public float preferredWidth => text.Length * 10f;
        public float preferredHeight => text.Split('\n').Length * 20f;
    }
}

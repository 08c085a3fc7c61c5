// The host's command runner: wait, press, hold, move, turn, look, click, screen and show (see README.md).
// The tests play the game through it as the program does.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static class Game
    {
        /// <summary>Loads scene 0 and shows its first frame.</summary>
        public static void Start()
        {
            Engine.QuitRequested = false;
            Engine.RegisterScene(0, Scene.Build);
            Engine.LoadScene(0);
            Engine.Frame();
        }

        public static void Run(string line)
        {
            string command = line.Split('#')[0].Trim();
            if (command.Length == 0 || Engine.QuitRequested) return;
            Engine.Flush();
            Engine.Out.WriteLine("> " + command);
            string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            string rest = command.Substring(words[0].Length).Trim();
            switch (words[0])
            {
                case "wait":
                    Frames(Number(words[1]));
                    break;
                case "press":
                    Engine.SetButton(rest, true);
                    Engine.Frame();
                    Engine.SetButton(rest, false);
                    Engine.Frame();
                    break;
                case "hold":
                    string button = string.Join(' ', words.Skip(1).SkipLast(1));
                    Engine.SetButton(button, true);
                    Frames(Number(words.Last()));
                    Engine.SetButton(button, false);
                    break;
                case "move":
                    Engine.SetAxis("Horizontal", Number(words[1]));
                    Engine.SetAxis("Vertical", Number(words[2]));
                    Frames(Number(words[3]));
                    Engine.SetAxis("Horizontal", 0f);
                    Engine.SetAxis("Vertical", 0f);
                    break;
                case "turn":
                    Turn(Number(words[1]), Number(words[2]));
                    break;
                case "look":
                    Look(rest);
                    break;
                case "click":
                    Button target = GameObject.Find(rest)?.GetComponent<Button>();
                    if (target != null && target.enabled) target.onClick.Invoke();
                    else Engine.Out.WriteLine("no active button " + rest);
                    Engine.Frame();
                    Engine.Frame();
                    break;
                case "screen":
                    Screen(GameObject.Find("UI").transform, "UI");
                    Engine.Out.WriteLine($"cursor: {Cursor.lockState}, {(Cursor.visible ? "visible" : "hidden")}");
                    break;
                case "show":
                    Show(rest);
                    break;
                default:
                    Engine.Out.WriteLine("unknown command " + words[0]);
                    break;
            }
            Engine.Flush();
        }

        static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

        static void Frames(float seconds)
        {
            for (int i = (int)Math.Round(seconds / Engine.FrameTime); i > 0 && !Engine.QuitRequested; i--) Engine.Frame();
        }

        static void Turn(float x, float y)
        {
            Engine.SetAxis("Mouse X", x);
            Engine.SetAxis("Mouse Y", y);
            Engine.Frame();
            Engine.SetAxis("Mouse X", 0f);
            Engine.SetAxis("Mouse Y", 0f);
            Engine.Frame();
        }

        /// <summary>One frame of mouse movement that turns the body and tilts the camera at the object's centre.</summary>
        static void Look(string name)
        {
            GameObject target = GameObject.Find(name);
            PlayerCamera view = UnityEngine.Object.FindObjectOfType<PlayerCamera>();
            if (target == null || view == null)
            {
                Engine.Out.WriteLine("nothing to look at: " + name);
                return;
            }
            Collider box = target.GetComponent<Collider>();
            Vector3 d = (box != null ? box.bounds.center : target.transform.position) - view.transform.position;
            Vector3 facing = view.playerBody.forward, tilt = view.transform.localRotation * Vector3.forward;
            double yaw = Degrees(Math.Atan2(d.x, d.z)) - Degrees(Math.Atan2(facing.x, facing.z));
            double pitch = Degrees(-Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z))) - Degrees(Math.Asin(Math.Clamp(-tilt.y, -1f, 1f)));
            yaw -= 360 * Math.Round(yaw / 360);
            float perUnit = view.player_so.mouseSensitivity * (float)Engine.FrameTime;
            Turn((float)yaw / perUnit, -(float)pitch / perUnit);
        }

        static double Degrees(double radians) { return radians * 180 / Math.PI; }

        static void Screen(Transform node, string path)
        {
            if (!node.gameObject.activeInHierarchy) return;
            TMP_Text text = node.GetComponent<TMP_Text>();
            if (text != null && text.enabled) Engine.Out.WriteLine($"{path}: \"{text.text}\" {text.color}");
            Slider slider = node.GetComponent<Slider>();
            if (slider != null && slider.enabled)
            {
                Image fill = node.childCount > 1 && node.GetChild(1).childCount > 0 ? node.GetChild(1).GetChild(0).GetComponent<Image>() : null;
                Engine.Out.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0}: {1:F2}/{2:F2} {3}", path, slider.value, slider.maxValue, fill?.color));
            }
            foreach (Transform child in node) Screen(child, path + "/" + child.gameObject.name);
        }

        /// <summary>Prints an object, active or not, with each component's inspector fields.</summary>
        static void Show(string name)
        {
            GameObject go = Engine.Find(name, true);
            if (go == null)
            {
                Engine.Out.WriteLine("no object " + name);
                return;
            }
            Transform t = go.transform;
            Engine.Out.WriteLine($"{go.name}: active {go.activeInHierarchy}, position {t.position}, rotation {t.rotation}, parent {(t.parent != null ? t.parent.gameObject.name : "none")}");
            foreach (Component c in go.GetComponents<Component>().Where(c => !(c is Transform)))
            {
                StringBuilder line = new StringBuilder("  " + c.GetType().Name + ":");
                for (Type type = c.GetType(); type != typeof(Component); type = type.BaseType)
                    foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsDefined(typeof(HideInInspector)))
                            line.Append($" {f.Name}={Format(f.GetValue(c))}");
                if (c is Animator animator)
                    foreach (var parameter in animator.boolParameters) line.Append($" {parameter.Key}={parameter.Value}");
                Engine.Out.WriteLine(line.ToString());
            }
        }

        static string Format(object value)
        {
            switch (value)
            {
                case null: return "None";
                case float f: return f.ToString("F2", CultureInfo.InvariantCulture);
                case Material m: return m.ToString();
                case UnityEngine.Object o: return o.name;
                case string s: return "\"" + s + "\"";
                case IEnumerable list: return "[" + string.Join(", ", list.Cast<object>().Select(Format)) + "]";
                default: return value.ToString();
            }
        }
    }
}

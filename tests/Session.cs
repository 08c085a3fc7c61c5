using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A fresh launch of the game, played through the host's command runner as the program does. The scripts'
/// statics are set back first, as a new process would have them.
/// </summary>
class Session
{
    static readonly (FieldInfo, object)[] Statics = typeof(Player).Assembly.GetTypes()
        .Where(t => !t.ContainsGenericParameters)
        .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
        .Where(f => !f.IsLiteral && !f.IsInitOnly)
        .Select(f => (f, f.GetValue(null)))
        .ToArray();

    public Session()
    {
        foreach ((FieldInfo field, object value) in Statics) field.SetValue(null, value);
        Engine.Out = new StringWriter();
        Host.Game.Start();
    }

    /// <summary>Runs the commands and gives back what they printed.</summary>
    public string Do(params string[] commands)
    {
        StringWriter output = new StringWriter();
        Engine.Out = output;
        foreach (string command in commands) Host.Game.Run(command);
        Engine.Flush();
        return output.ToString();
    }

    public string Buy(string spot) { return Do($"look Shop/{spot}/{spot.Split(' ')[0]}(Clone)", "press Interaction"); }

    /// <summary>The value `screen` prints for a bar, such as "Thirst".</summary>
    public float Bar(string name)
    {
        return Number(Regex.Match(Do("screen"), name + @"Bar\(Clone\): (-?[\d.]+)/").Groups[1].Value);
    }

    public static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

    /// <summary>The x, y and z of the first "position (...)", "rotation (...)" or "velocity=(...)" that `show` prints.</summary>
    public Vector3 Shown(string name, string what = "position")
    {
        float[] v = Regex.Match(Do("show " + name), what + @"[= ]\(([^)]*)\)").Groups[1].Value.Split(", ").Select(Number).ToArray();
        return new Vector3(v[0], v[1], v[2]);
    }
}

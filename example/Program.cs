// The start: does the engine's part. It loads scene 0, then turns each typed line into frames,
// touches, clicks and animation events, until the input ends or the game quits.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Reads commands until the input runs out or Engine.quit is set. Only null-reference, index
    /// and format errors are caught. An unknown object (Find gives null), a missing word or a bad
    /// number prints a hint and the loop goes on; any other exception ends the program.
    /// </summary>
    public static void Main()
    {
        Scenes.Start(0);
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            try { Run(line); }
            catch (Exception e) when (e is NullReferenceException || e is IndexOutOfRangeException || e is FormatException)
            {
                Console.WriteLine($"cannot run '{line}': no such object, or a word is missing");
            }
        }
    }

    // An object of the running scene, named without its spaces.
    public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.name.Replace(" ", "") == name);

    /// <summary>
    /// Parses with the invariant culture, so "0.5" reads as one half whatever the machine's locale.
    /// </summary>
    static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    public static void Run(string line)
    {
        var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return;
        switch (w[0])
        {
            // Engine.Run rounds the seconds to whole 1/60 s frames: "wait 0.5" steps 30 frames,
            // and "wait 0.001" rounds 0.06 down to none.
            case "wait": Engine.Run(Number(w[1])); break;
            case "press": ETCInput.Press(w[1]); break;
            case "release": ETCInput.Release(w[1]); break;
            case "stick":
                // Any word other than the four ways, such as off, gives zero and so lets go of the
                // stick. The control name keeps its leading space to match the joystick object
                // that Scenes creates.
                var way = w[1] switch { "up" => Vector3.forward, "down" => Vector3.forward * -1, "left" => Vector3.right * -1, "right" => Vector3.right, _ => Vector3.zero };
                ETCInput.Stick(" MoverPlayer", way);
                break;
            case "key":
                // Escape is held for exactly one frame. The word after key is not read.
                Input.held.Add(KeyCode.Escape);
                Engine.Step();
                Input.held.Clear();
                break;
            case "send": Find(w[1]).SendMessage(w[2], w.Length > 3 ? w[3] : null); break;
            case "active": Find(w[1]).SetActive(w[2] == "true"); break;
            case "move": Find(w[1]).transform.position = new Vector3(Number(w[2]), Number(w[3]), Number(w[4])); break;
            // This guarded case must stay above the plain show case, which would otherwise catch a
            // bare show and fail on the missing name.
            case "show" when w.Length == 1:
                foreach (var t in Engine.objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Text>()).Where(t => t != null))
                    Console.WriteLine($"{t.gameObject.name}: {t.text}");
                break;
            case "show": Show(Find(w[1])); break;
            default: Console.WriteLine("commands: wait S, press|release NAME, stick up|down|left|right|off, key escape, send OBJECT METHOD [ARG], active OBJECT true|false, move OBJECT X Y Z, show [OBJECT]"); break;
        }
    }

    /// <summary>
    /// Lists the public fields and non-indexed properties declared on each component's own type.
    /// Inherited members are skipped, so enabled is added by hand for Behaviours. Indexers are left
    /// out because GetValue without index arguments would throw.
    /// </summary>
    static void Show(GameObject g)
    {
        Console.WriteLine($"{g.name} at {g.transform.position} facing {g.transform.forward} active {g.activeInHierarchy}");
        const BindingFlags own = BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly;
        foreach (var c in g.GetComponents<Component>().Where(c => c is not Transform))
        {
            var type = c.GetType();
            var values = type.GetFields(own).Select(f => (f.Name, f.GetValue(c)))
                .Concat(type.GetProperties(own).Where(p => p.GetIndexParameters().Length == 0).Select(p => (p.Name, p.GetValue(c))));
            if (c is Behaviour b) values = values.Append(("enabled", b.enabled));
            Console.WriteLine($"  {type.Name}: " + string.Join(", ", values.Select(v => $"{v.Item1}={Format(v.Item2)}")));
        }
    }

    /// <summary>
    /// A dictionary holding a=1 and b=True prints as {a:1 b:True}, and an array of 1 and 2 prints
    /// as [1 2].
    /// </summary>
    static string Format(object value) => value switch
    {
        IDictionary d => "{" + string.Join(" ", d.Keys.Cast<object>().Select(k => $"{k}:{d[k]}")) + "}",
        Array a => "[" + string.Join(" ", a.Cast<object>()) + "]",
        _ => $"{value}",
    };
}

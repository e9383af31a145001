/*
 * Static helpers for the tests: Start hands a scene index to Scenes, Run passes each command line
 * in order to Program.Run, and the rest read objects, components, UI text and the log by name.
 * Parallel test runs are off because Engine, Time and PlayerPrefs hold static state that every
 * test shares.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Runs the example's scenes with its commands, as the program does.
public static class Game
{
    public static void Start(int scene) => Scenes.Start(scene);

    public static void Run(params string[] lines)
    {
        foreach (var line in lines) Program.Run(line);
    }

    public static GameObject Find(string name) => Program.Find(name);
    public static T Get<T>(string name) => Find(name).GetComponent<T>();
    public static string Text(string name) => Get<Text>(name).text;
    public static bool Logged(string text) => Engine.log.Any(l => l.StartsWith(text));
    public static int Count(string name) => Engine.objects.Count(g => g.name == name);
    public static InterfacePrincipal Hud => Get<InterfacePrincipal>("Interfaz");
    public static void Place(string name, Vector3 position) => Find(name).transform.position = position;
}

// Stand-in for the Unity engine's services: time, keys, the application, saved preferences, the
// log, the social platform, scene loading and the UI text and image. Nothing is drawn; what the
// engine would show or do outside the game is printed through Engine.Print.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime, time, timeScale = 1;
        public static int frameCount;
    }

    public enum KeyCode { None, Escape }

    public static class Input
    {
        public static bool backButtonLeavesApp;
        // The keys that the host holds down.
        public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key) => held.Contains(key);
    }

    public static class Application
    {
        public static void Quit()
        {
            Engine.quit = true;
            Engine.Print("quit");
        }

        public static void OpenURL(string url) => Engine.Print("open " + url);
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> s_values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0) => s_values.GetValueOrDefault(key) is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0) => s_values.GetValueOrDefault(key) is float f ? f : defaultValue;
        public static void SetInt(string key, int value) => s_values[key] = value;
        public static void SetFloat(string key, float value) => s_values[key] = value;
        public static void DeleteKey(string key) => s_values.Remove(key);
        public static void DeleteAll() => s_values.Clear();
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Print(message?.ToString());
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
    }

    public static class Social
    {
        public static SocialPlatforms.ISocialPlatform Active;

        public static SocialPlatforms.ILocalUser localUser => Active.localUser;
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
    }

    public interface ILocalUser
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    // Loads take effect at the end of the frame, over the build list that the host registers.
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) => LoadSceneAsync(sceneBuildIndex);
        public static void LoadScene(string sceneName) => LoadScene(Engine.buildList.FindIndex(s => s.name == sceneName));

        public static void LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode = LoadSceneMode.Single) =>
            Engine.pending.Add((sceneBuildIndex, mode == LoadSceneMode.Additive));
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Color color = Color.white;
        float m_fillAmount = 1;

        public float fillAmount
        {
            get => m_fillAmount;
            set => m_fillAmount = Math.Clamp(value, 0, 1);
        }
    }
}

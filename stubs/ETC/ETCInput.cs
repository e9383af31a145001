// Stand-in for the touch-controls asset's input class (a touch device): the host presses and lets
// go of named buttons and holds the stick of a named control one way.
using System.Collections.Generic;
using UnityEngine;

public static class ETCInput
{
    static readonly Dictionary<string, int> s_downs = new Dictionary<string, int>(), s_ups = new Dictionary<string, int>();
    static string s_control;
    // The way the stick is held: x right, z up; zero when let go.
    public static Vector3 stick;

    public static void Press(string button) => s_downs[button] = Time.frameCount + 1;
    public static void Release(string button) => s_ups[button] = Time.frameCount + 1;

    public static void Stick(string control, Vector3 way)
    {
        s_control = control;
        stick = way;
    }

    public static bool GetButtonDown(string button) => s_downs.GetValueOrDefault(button) == Time.frameCount;
    public static bool GetButtonUp(string button) => s_ups.GetValueOrDefault(button) == Time.frameCount;
    public static bool GetAxisPressedUp(string axis) => axis == "Vertical" && stick.z > 0;
    public static bool GetAxisPressedDown(string axis) => axis == "Vertical" && stick.z < 0;
    public static bool GetAxisPressedLeft(string axis) => axis == "Horizontal" && stick.x < 0;
    public static bool GetAxisPressedRight(string axis) => axis == "Horizontal" && stick.x > 0;
    public static bool GetControlActivated(string control) => control == s_control && stick.magnitude > 0;
}

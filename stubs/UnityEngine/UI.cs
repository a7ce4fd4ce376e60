// Stands in for the Unity engine: the UI components the game's scripts use.
using System;

namespace UnityEngine.UI;

public class Text : Component
{
    public string text = "";
}

public class Slider : Component
{
    private float current;

    public float value
    {
        get => current;
        set => current = Math.Clamp(value, 0f, 1f);
    }
}

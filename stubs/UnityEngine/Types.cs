// Stands in for the Unity engine: its value types, attributes and built-in components, as far as the game's scripts use them.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public struct Vector2
{
    public float x, y;

    public Vector2(float x, float y) => (this.x, this.y) = (x, y);

    public static Vector2 left => new Vector2(-1f, 0f);
    public static Vector2 right => new Vector2(1f, 0f);

    public static Vector2 operator *(Vector2 v, float d) => new Vector2(v.x * d, v.y * d);
    public static Vector2 operator *(float d, Vector2 v) => v * d;
    public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y);
    public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
}

public struct Vector3
{
    public float x, y;

    public Vector3(float x, float y) => (this.x, this.y) = (x, y);

    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y);
}

public struct Quaternion
{
}

public struct Color
{
    public float r, g, b, a;

    public Color(float r, float g, float b, float a) => (this.r, this.g, this.b, this.a) = (r, g, b, a);

    public static Color white => new Color(1f, 1f, 1f, 1f);
}

public struct Color32
{
    private readonly byte r, g, b, a;

    public Color32(byte r, byte g, byte b, byte a) => (this.r, this.g, this.b, this.a) = (r, g, b, a);

    public static implicit operator Color(Color32 c) => new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
}

public static class Mathf
{
    public static float Round(float f) => (float)Math.Round(f);
    public static int RoundToInt(float f) => (int)Math.Round(f);
}

public static class Random
{
    private static readonly System.Random random = new System.Random();

    public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    public static int Range(int min, int max) => random.Next(min, max);
}

public class SerializeField : Attribute
{
}

public class TooltipAttribute : Attribute
{
    public TooltipAttribute(string tooltip)
    {
    }
}

public class AudioSource : Component
{
    public float volume = 1f;
    public bool isPlaying { get; private set; }

    public void Play() => isPlaying = true;
}

public class Animator : Component
{
    public AnimationClip[] clips = { };
    private Dictionary<string, bool> bools = new();
    private AnimationClip playing;
    private float clipTime;

    public void SetBool(string name, bool value) => bools[name] = value;

    internal override Component Clone()
    {
        var copy = (Animator)base.Clone();
        copy.bools = new Dictionary<string, bool>(bools);
        return copy;
    }

    internal void Advance(float deltaTime)
    {
        var clip = clips.FirstOrDefault(c => c.condition != null && bools.GetValueOrDefault(c.condition)) ?? clips.FirstOrDefault(c => c.condition == null);
        if (clip != playing)
        {
            playing = clip;
            clipTime = 0f;
        }
        if (clip == null)
        {
            return;
        }
        var from = clipTime;
        clipTime += deltaTime;
        Fire(clip.events.Where(e => e.time >= from && e.time < clipTime));
        if (clipTime >= clip.length)
        {
            clipTime -= clip.length;
            Fire(clip.events.Where(e => e.time < clipTime));
        }
    }

    private void Fire(IEnumerable<AnimationEvent> events)
    {
        foreach (var e in events.ToList())
        {
            gameObject.SendMessage(e.functionName, e.intParameter, e.floatParameter);
        }
    }
}

public class AnimationClip
{
    public string condition;
    public float length;
    public AnimationEvent[] events;
}

public class AnimationEvent
{
    public float time;
    public string functionName;
    public float floatParameter;
    public int intParameter;
}

public class Collider2D : Component
{
    public Vector2 size;

    internal bool Overlaps(Vector3 center, Vector2 otherSize)
    {
        var position = transform.position;
        return Math.Abs(center.x - position.x) * 2 < size.x + otherSize.x && Math.Abs(center.y - position.y) * 2 < size.y + otherSize.y;
    }
}

public class SpriteRenderer : Component
{
    public Color color = Color.white;
}

public class Camera : Component
{
    public static Camera main => Object.FindObjectOfType<Camera>();

    public Vector3 ScreenToWorldPoint(Vector3 position) => new Vector3(position.x / 100f, position.y / 100f);
}

public static class Input
{
    public static Vector3 mousePosition { get; internal set; }
}

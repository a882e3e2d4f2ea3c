// Stand-in for the Unity engine, not the engine itself: the values, components and modules that the
// scripts in src/ call (see UnityEngine.cs beside this file for the objects and the frame loop).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 zero => new Vector2(0f, 0f);
        public static float Distance(Vector2 a, Vector2 b) => (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0f);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y) : this(x, y, 0f) { }
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        /// <summary>The point a share t of the way from a to b, t held between 0 and 1.</summary>
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }
    }

    public enum Space { World, Self }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color red => new Color(1f, 0f, 0f, 1f);
    }

    /// <summary>Art and sound are blank placeholders: a name and nothing else.</summary>
    public class Sprite : Object { }
    public class AudioClip : Object { }
    public class AnimationCurve { }

    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    public class SerializeField : Attribute { }
    public class HideInInspector : Attribute { }
    public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public static class Random
    {
        private static readonly System.Random random = new System.Random();
        public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Print(message?.ToString());
        public static void LogWarning(object message) => Engine.Print("Warning: " + message);
    }

    /// <summary>What the host pressed or holds in this frame; cleared at the frame's end.</summary>
    public static class Input
    {
        private static readonly HashSet<string> pressed = new();
        private static readonly Dictionary<string, float> axes = new();
        public static bool GetButtonDown(string buttonName) => pressed.Contains(buttonName);
        public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
        public static void Press(string buttonName) => pressed.Add(buttonName);
        public static void Hold(string axisName, float value) => axes[axisName] = value;
        internal static void Clear() { pressed.Clear(); axes.Clear(); }
    }

    public class Camera : Component
    {
        public float orthographicSize = 5f;
        public static Camera main => Engine.objects.FirstOrDefault(o => o.tag == "MainCamera" && o.activeInHierarchy)?.GetComponent<Camera>();
    }

    public class Animator : Component
    {
        private readonly Dictionary<string, bool> bools = new();
        private readonly Dictionary<string, (string message, float delay)> events = new();

        public bool GetBool(string name) => bools.GetValueOrDefault(name);

        public void SetBool(string name, bool value)
        {
            if (GetBool(name) != value) Engine.Print($"Animator {this.name}: {name} = {value}");
            bools[name] = value;
        }

        public void SetTrigger(string name)
        {
            Engine.Print($"Animator {this.name}: {name}");
            if (events.TryGetValue(name, out var clipEvent))
                Engine.invokes.Add((null, gameObject, clipEvent.message, Time.time + clipEvent.delay));
        }

        /// <summary>For the host: the clip that a trigger starts sends this message to the object after delay seconds.</summary>
        public void AddEvent(string trigger, string message, float delay) => events[trigger] = (message, delay);
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public bool flipX;
        public Color color;
    }

    public class AudioSource : Component
    {
        public float volume = 1f;
        public bool loop;
        public AudioClip clip;

        public void Play() => Engine.Print(gameObject.activeInHierarchy
            ? $"AudioSource {name} plays {clip?.name}" + (loop ? " (loop)" : "")
            : $"AudioSource {name} is off and plays nothing");
    }

    /// <summary>A circle; two overlap when their centres are closer than their radii together.</summary>
    public class Collider2D : Component
    {
        public float radius = 0.5f;
    }
}

namespace UnityEngine.UI
{
    public class Image : Component { }
}

namespace UnityEngine.Video
{
    public class VideoPlayer : Component
    {
        public void Play() => Engine.Print($"VideoPlayer {name} plays");
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>For the host: what builds each scene index.</summary>
        public static readonly Dictionary<int, Action> builders = new();
        public static int loaded { get; internal set; } = -1;

        /// <summary>The scene replaces every object not kept at the end of this frame.</summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            Engine.Print("LoadScene " + sceneBuildIndex);
            Engine.sceneToLoad = sceneBuildIndex;
        }
    }
}

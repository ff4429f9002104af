// Stand-in for the Unity engine (not Unity itself): time, input set by the host, physics bodies
// without geometry, and plain holders for what a renderer, sound or the window would show.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    // Every frame lasts fixedDeltaTime of real time; deltaTime is that scaled by timeScale.
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float fixedDeltaTime = 0.02f;
        public static float timeScale = 1;
    }

    public enum KeyCode { Escape, L }

    // Axes hold what the host set; a press is down during the next frame only.
    public static class Input
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static readonly HashSet<string> pressed = new HashSet<string>(), down = new HashSet<string>();

        /// <summary>
        /// An unset axis reads 0 in this stub, unlike Unity, which throws an ArgumentException for
        /// an axis name its input settings don't define.
        /// </summary>
        public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
        public static bool GetButtonDown(string buttonName) => down.Contains(buttonName);
        /// <summary>
        /// Unlike Unity's GetButton, which is true for as long as a button is held, this reads the
        /// same one-frame set as GetButtonDown, so it is true only in the frame after a press.
        /// </summary>
        public static bool GetButton(string buttonName) => down.Contains(buttonName);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key.ToString());

        public static void SetAxis(string axisName, float value) => axes[axisName] = value;
        public static void Press(string buttonOrKey) => pressed.Add(buttonOrKey);

        internal static void NextFrame()
        {
            down.Clear();
            down.UnionWith(pressed);
            pressed.Clear();
        }

        internal static void Reset()
        {
            axes.Clear();
            pressed.Clear();
            down.Clear();
        }
    }

    public enum CursorLockMode { None, Locked }

    public static class Cursor
    {
        public static bool visible = true;
        public static CursorLockMode lockState;
    }

    public static class Application
    {
        public static int targetFrameRate;
        public static event Action quitting;
        /// <summary>
        /// Quit here only raises quitting, unlike Unity's, which also shuts the running player
        /// down.
        /// </summary>
        public static void Quit() => quitting?.Invoke();
    }

    public static class QualitySettings
    {
        public static int antiAliasing;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        /// <summary>
        /// LogError prints to standard output just as Log does, unlike Unity, which logs it as an
        /// error.
        /// </summary>
        public static void LogError(object message) => Console.WriteLine(message);
    }

    public static class Resources
    {
        // Every live T, active or not.
        public static T[] FindObjectsOfTypeAll<T>() where T : Object =>
            Engine.objects.ToList().SelectMany(o => o.components).OfType<T>().ToArray();
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        internal bool realtime;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class WaitForSecondsRealtime : WaitForSeconds
    {
        public WaitForSecondsRealtime(float seconds) : base(seconds) => realtime = true;
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class HideInInspector : Attribute { }

    public class RequireComponent : Attribute
    {
        public RequireComponent(Type requiredComponent) { }
    }

    // A non-kinematic body moves by its velocity each frame; a force changes the velocity over one
    // fixed step. Turning kinematic stops the body.
    public class Rigidbody : Component
    {
        bool kinematic;

        public float mass = 1;
        public Vector3 velocity;
        public Vector3 angularVelocity;
        public Vector3 centerOfMass;

        public bool isKinematic
        {
            get => kinematic;
            set
            {
                kinematic = value;
                if (value) velocity = Vector3.zero;
            }
        }

        public Quaternion rotation => transform.rotation;

        public void AddForce(Vector3 force)
        {
            if (!kinematic) velocity += force / mass * Time.fixedDeltaTime;
        }

        public void MoveRotation(Quaternion rotation) => transform.rotation = rotation;
    }

    public class Collider : Behaviour { }

    public class Collision
    {
        public Collision(GameObject gameObject, Vector3 relativeVelocity)
        {
            this.gameObject = gameObject;
            this.relativeVelocity = relativeVelocity;
        }

        public GameObject gameObject { get; }
        public Vector3 relativeVelocity { get; }
    }

    public class Light : Behaviour
    {
        public float intensity = 1;
        public Color color = Color.white;
    }

    public class Camera : Behaviour { }

    public class Material : Object
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        public void SetFloat(string propertyName, float value) => floats[propertyName] = value;
        public float GetFloat(string propertyName) => floats.GetValueOrDefault(propertyName);
    }

    public static class RenderSettings
    {
        public static Material skybox;
        public static float ambientIntensity;
        public static Color ambientLight;
        public static Color fogColor;
        public static float fogDensity;
    }

    public class ParticleSystem : Component
    {
        /// <summary>
        /// Particle has no fields here, unlike Unity's, which holds each particle's position,
        /// velocity and lifetime.
        /// </summary>
        public struct Particle { }
    }

    public class Sprite : Object { }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
    }

    public struct GradientColorKey
    {
        public Color color;
        public float time;
        public GradientColorKey(Color color, float time) { this.color = color; this.time = time; }
    }

    public struct Keyframe
    {
        public float time, value;
        public Keyframe(float time, float value) { this.time = time; this.value = value; }
    }

    // Gradient and AnimationCurve evaluate linearly between the keys the host sets.
    public class Gradient
    {
        public GradientColorKey[] colorKeys;

        public Color Evaluate(float time)
        {
            var (from, to, t) = Keys.Between(colorKeys.Select(k => k.time).ToArray(), time);
            return Color.Lerp(colorKeys[from].color, colorKeys[to].color, t);
        }
    }

    public class AnimationCurve
    {
        readonly Keyframe[] keys;

        public AnimationCurve(params Keyframe[] keys) => this.keys = keys;

        public float Evaluate(float time)
        {
            var (from, to, t) = Keys.Between(keys.Select(k => k.time).ToArray(), time);
            return Mathf.Lerp(keys[from].value, keys[to].value, t);
        }
    }

    static class Keys
    {
        // The two keys around time, and how far between them it lies.
        internal static (int, int, float) Between(float[] times, float time)
        {
            int from = 0;
            while (from < times.Length - 2 && time > times[from + 1]) from++;
            int to = Math.Min(from + 1, times.Length - 1);
            return (from, to, to == from ? 0 : Mathf.Clamp01((time - times[from]) / (times[to] - times[from])));
        }
    }
}

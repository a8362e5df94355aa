// Engine stand-in (not Unity): time, input, prefs, logging, scenes, rendering, sound and UI
// members that the scripts use. Nothing is drawn or played; the state is kept for the scripts.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum Space { World, Self }
    public enum ForceMode { Force, Impulse }
    public enum RuntimePlatform { LinuxPlayer, Android }
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
    public enum TextAnchor { UpperCenter, MiddleLeft, MiddleCenter }
    public enum KeyCode { A }

    public class SerializeField : Attribute { }
    public class HideInInspector : Attribute { }
    public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }

    public static class Time
    {
        public static float timeScale { get; set; } = 1;
        /// <summary>
        /// This is fixed at timeScale/60, so each frame is 1/60 s at timeScale 1 and 0 when paused;
        /// Unity measures the real frame time instead.
        /// </summary>
        public static float deltaTime => timeScale / 60f;
        public static float time => (float)Engine.time;
        public static float realtimeSinceStartup => (float)Engine.realtime;
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Log.Add("" + message);
        public static void LogError(object message) => Engine.Log.Add("Error: " + message);
        /// <summary>
        /// Draws nothing in this stub; Unity draws the line in the Scene view.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; } = "";
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;
        /// <summary>The scene of that name is loaded at the end of the frame.</summary>
        public static void LoadLevel(string name) => Engine.levelToLoad = name;
    }

    /// <summary>Kept for the process.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static int GetInt(string key) => values.TryGetValue(key, out object v) && v is int i ? i : 0;
        public static string GetString(string key) => values.TryGetValue(key, out object v) && v is string s ? s : "";
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetString(string key, string value) => values[key] = value;
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static void DeleteAll() => values.Clear();
    }

    public static class Input
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
        /// <summary>
        /// An axis that was never set gives 0 here; Unity throws ArgumentException for an axis name
        /// that is not set up.
        /// </summary>
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float v) ? v : 0;
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        /// <summary>Host: holds an axis at a value until it is set again.</summary>
        public static void SetAxis(string axisName, float value) => axes[axisName] = value;
        /// <summary>Host: GetKeyDown(key) is true in the next frame only.</summary>
        public static void PressKey(KeyCode key) => pressed.Add(key);
        internal static void NextFrame() { down.Clear(); down.UnionWith(pressed); pressed.Clear(); }
        internal static void Clear() { axes.Clear(); pressed.Clear(); down.Clear(); }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
        /// <summary>The first enabled camera tagged "MainCamera".</summary>
        public static Camera main => Engine.Find<Camera>().FirstOrDefault(c => c.enabled && c.tag == "MainCamera");
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        public void SetBool(string name, bool value) => bools[name ?? ""] = value;
        public bool GetBool(string name) => bools.TryGetValue(name ?? "", out bool v) && v;
        public void SetFloat(string name, float value) => floats[name ?? ""] = value;
        public float GetFloat(string name) => floats.TryGetValue(name ?? "", out float v) ? v : 0;
    }

    public struct Keyframe
    {
        public float time, value;
        public Keyframe(float time, float value) { this.time = time; this.value = value; }
    }

    public class AnimationCurve
    {
        public Keyframe[] keys;
        public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }
        /// <summary>Straight lines between the keys; the ends hold outside them.</summary>
        public float Evaluate(float time)
        {
            if (keys.Length == 0) return 0;
            if (time <= keys[0].time) return keys[0].value;
            for (int i = 1; i < keys.Length; i++)
                if (time <= keys[i].time)
                    return keys[i - 1].value + (keys[i].value - keys[i - 1].value) * (time - keys[i - 1].time) / (keys[i].time - keys[i - 1].time);
            return keys[keys.Length - 1].value;
        }
    }

    public class Renderer : Component { public bool enabled { get; set; } = true; }
    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }

    public class AudioClip : Object { }
    public class Sprite : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying stays true until Stop is called; in Unity it turns false when the clip ends.
        /// </summary>
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
        /// <summary>
        /// Plays nothing here; Unity creates a temporary audio source at the position.
        /// </summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) { }
    }

    public static class AudioListener
    {
        public static float volume { get; set; } = 1;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color { get; set; } = Color.white;
    }

    public class Text : Graphic
    {
        public string text { get; set; } = "";
        public TextAnchor alignment { get; set; }
        public int fontSize { get; set; } = 14;
    }

    public class Image : Graphic
    {
        public Sprite sprite { get; set; }
        public float fillAmount { get; set; } = 1;
    }

    public class Button : Behaviour { }
}

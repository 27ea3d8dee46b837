// Stand-in for Unity's value types and small engine services (Vector2, Color, Debug, Time,
// Random, Input, Renderer, audio, Camera, Application, PlayerPrefs, CanvasGroup). The sound device
// and the renderer are not rebuilt: a played clip prints its name and a material keeps its values.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public float magnitude => (float)Math.Sqrt(x * x + y * y);
        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
        public override string ToString() => "(" + x.ToString("F2", CultureInfo.InvariantCulture) + ", " + y.ToString("F2", CultureInfo.InvariantCulture) + ")";
    }

    public struct Vector3
    {
        public float x, y, z;
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        /// <summary>
        /// The components print with the default float format of the current culture in this stub,
        /// while Unity's Color.ToString uses three decimals.
        /// </summary>
        public override string ToString() => "RGBA(" + r + ", " + g + ", " + b + ", " + a + ")";
    }

    public struct Color32
    {
        public byte r, g, b, a;
        public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static implicit operator Color(Color32 c) => new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
    }

    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

    public enum SystemLanguage { Chinese, English, German, Russian, Spanish, Ukrainian, ChineseSimplified, Unknown }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float timeSinceLevelLoad { get; internal set; }
    }

    public static class Random
    {
        static System.Random generator = new System.Random();
        public static void InitState(int seed) => generator = new System.Random(seed);
        public static int Range(int min, int max) => generator.Next(min, max);
    }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
    }

    public static class Input
    {
        /// <summary>The touches of the current frame; the host sets them, and they end with the frame.</summary>
        public static Touch[] touches { get; set; } = new Touch[0];
        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];
    }

    public class Material
    {
        public readonly Dictionary<string, Vector2> scales = new Dictionary<string, Vector2>();
        public readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
        public void SetTextureScale(string name, Vector2 value) => scales[name] = value;
        public void SetTextureOffset(string name, Vector2 value) => offsets[name] = value;
    }

    public class Renderer : Component
    {
        /// <summary>
        /// This is a plain field in this stub. Unity's Renderer.material getter gives each renderer
        /// its own copy of the material on first use.
        /// </summary>
        public Material material = new Material();
    }

    public class CanvasGroup : Component
    {
        public bool interactable = true;
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
        {
            Debug.Log("Sound: " + clip.name + " at volume " + volume.ToString(CultureInfo.InvariantCulture));
        }
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// This stub does not check that the tagged camera is enabled, which Unity's Camera.main
        /// requires.
        /// </summary>
        public static Camera main => GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>();
    }

    public static class Application
    {
        public static SystemLanguage systemLanguage
        {
            get
            {
                CultureInfo culture = CultureInfo.CurrentUICulture;
                switch (culture.TwoLetterISOLanguageName)
                {
                    case "de": return SystemLanguage.German;
                    case "zh": return culture.Name.Contains("Hans") || culture.Name == "zh-CN" ? SystemLanguage.ChineseSimplified : SystemLanguage.Chinese;
                    case "es": return SystemLanguage.Spanish;
                    case "ru": return SystemLanguage.Russian;
                    case "uk": return SystemLanguage.Ukrainian;
                    case "en": return SystemLanguage.English;
                    default: return SystemLanguage.Unknown;
                }
            }
        }

        public static string streamingAssetsPath => Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
    }

    /// <summary>Kept in memory for the run of the program.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, string> values = new Dictionary<string, string>();
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out string v) ? v : defaultValue;
        public static void SetString(string key, string value) => values[key] = value;
        public static void DeleteAll() => values.Clear();
        public static void Save() { }
    }
}

// Stand-in for the Unity engine (UnityEngine.dll): only the members the scripts call.
// The setters marked "host" are the stand-in's own: the host program fills this state.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class Debug
    {
        /// <summary>
        /// Messages go to standard output, and warnings and errors go to standard error with a text
        /// prefix, not to Unity's log file or console.
        /// </summary>
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.Error.WriteLine("Warning: " + message);
        public static void LogError(object message) => Console.Error.WriteLine("Error: " + message);
    }

    public class Time
    {
        internal static double t;
        /// <summary>
        /// Unity exposes these as read-only values that the engine advances each frame; here they
        /// are plain settable properties that change only when the host sets them.
        /// </summary>
        public static float deltaTime { get; set; }
        public static float unscaledDeltaTime { get; set; }
        public static float time { get => (float)t; set => t = value; }
        public static int frameCount { get; set; }
    }

    public class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        static readonly HashSet<int> mHeld = new HashSet<int>(), mDown = new HashSet<int>(), mUp = new HashSet<int>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static readonly string[] mouseAxes = { "Mouse X", "Mouse Y", "Mouse ScrollWheel" };

        public static Vector3 mousePosition { get; set; }
        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => up.Contains(key);
        public static bool GetKeyDown(string name) => GetKeyDown(Key(name));
        public static bool GetMouseButton(int button) => mHeld.Contains(button);
        public static bool GetMouseButtonDown(int button) => mDown.Contains(button);
        public static bool GetMouseButtonUp(int button) => mUp.Contains(button);
        /// <summary>
        /// An axis that was never set reads as 0 here, whereas Unity throws an ArgumentException
        /// for an axis that is not set up.
        /// </summary>
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var v) ? v : 0;

        // host: a press marks GetKeyDown for this frame, a release GetKeyUp.
        public static void SetKey(KeyCode key, bool held) => Set(Input.held, down, up, key, held);
        public static void SetMouseButton(int button, bool held) => Set(mHeld, mDown, mUp, button, held);
        public static void SetAxis(string axisName, float value) => axes[axisName] = value;
        static void Set<T>(HashSet<T> h, HashSet<T> d, HashSet<T> u, T k, bool on)
        {
            if (on) { if (h.Add(k)) d.Add(k); }
            else if (h.Remove(k)) u.Add(k);
        }

        internal static void EndFrame()
        {
            down.Clear(); up.Clear(); mDown.Clear(); mUp.Clear();
            foreach (var a in mouseAxes) axes.Remove(a);
        }
        internal static void Reset() { EndFrame(); held.Clear(); mHeld.Clear(); axes.Clear(); mousePosition = Vector3.zero; }

        // Unity's name of a letter key: "k" (the only key the scripts ask for by name).
        static KeyCode Key(string name)
        {
            foreach (KeyCode k in Enum.GetValues(typeof(KeyCode)))
                if (k.ToString().Length == 1 && k.ToString().ToLowerInvariant() == name)
                    return k;
            throw new ArgumentException("Input Key named: " + name + " is unknown");
        }
    }

    public enum KeyCode
    {
        None = 0, Escape = 27, Plus = 43, Minus = 45, K = 107, Z = 122,
        KeypadMinus = 269, KeypadPlus = 270,
        UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276,
        RightShift = 303, LeftShift = 304, RightControl = 305, LeftControl = 306,
    }

    public class Application
    {
        public static string dataPath { get; set; }
        public static RuntimePlatform platform { get; set; }
        public static string version { get; set; }
        public static int targetFrameRate { get; set; }
        public static bool quitRequested { get; set; }
        // host: the build's scenes, each a builder of its objects.
        public static readonly List<Action> scenes = new List<Action>();
        static Application() => Reset();
        internal static void Reset()
        {
            // dataPath and version are fixed defaults here, while a Unity player takes both from
            // its build.
            dataPath = Path.Combine(Environment.CurrentDirectory, "Data");
            platform = RuntimePlatform.LinuxPlayer;
            version = "1.0";
            targetFrameRate = -1;
            quitRequested = false;
            loadedLevel = 0;
        }

        /// <summary>
        /// This only sets quitRequested; unlike a Unity player, nothing shuts down here.
        /// </summary>
        public static void Quit() => quitRequested = true;

        [Obsolete("Use SceneManager.sceneCountInBuildSettings")] public static int levelCount => scenes.Count;
        [Obsolete("Use SceneManager.GetActiveScene().buildIndex")] public static int loadedLevel { get; private set; }
        // Within a frame the level changes at its end: every object not kept by DontDestroyOnLoad goes.
        [Obsolete("Use SceneManager.LoadScene")]
        public static void LoadLevel(int index)
        {
            if (index < 0 || index >= scenes.Count) { Debug.LogError("Level index " + index + " is not in the build."); return; }
            Engine.Later(() =>
            {
                foreach (var g in GameObject.all.ToArray()) if (g.tr.p is null && !g.keep) Object.Kill(g);
                loadedLevel = index;
                scenes[index]();
            });
        }

        // The screen as a PNG, written at the end of the frame.
        [Obsolete("Application.CaptureScreenshot is obsolete. Use ScreenCapture.CaptureScreenshot instead.")]
        public static void CaptureScreenshot(string filename) => Engine.Later(() =>
        {
            var active = RenderTexture.active;
            RenderTexture.active = null;
            var tex = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
            tex.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
            tex.Apply();
            RenderTexture.active = active;
            File.WriteAllBytes(filename, tex.EncodeToPNG());
        });
    }

    public enum RuntimePlatform { OSXPlayer = 1, WindowsPlayer = 2, LinuxPlayer = 13 }

    public sealed class Screen
    {
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;
    }

    public sealed class SystemInfo
    {
        // What a player without a graphics device reports.
        public static string graphicsDeviceName => "Null Device";
        public static int graphicsMemorySize => 0;
    }

    /// <summary>Only the target of `using Random = UnityEngine.Random;` (MultibeamLyre.cs); no member is used.</summary>
    public static class Random { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }
    public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
    public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed class ContextMenu : Attribute { public ContextMenu(string itemName) { } }
}

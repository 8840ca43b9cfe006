// Stand-in for the Unity engine (UnityEngine.dll): only the members the scripts call.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    // ---------------------------------------------------------------- runtime services (static classes)
    public class Debug
    {
        public static void Log(object message) => throw null;
        public static void LogWarning(object message) => throw null;
        public static void LogError(object message) => throw null;
    }

    public class Time
    {
        public static float deltaTime => throw null;
        public static float unscaledDeltaTime => throw null;
    }

    public class Input
    {
        public static Vector3 mousePosition => throw null;
        public static bool GetMouseButtonDown(int button) => throw null;
        public static bool GetMouseButtonUp(int button) => throw null;
        public static bool GetKey(KeyCode key) => throw null;
        public static bool GetKeyUp(KeyCode key) => throw null;
        public static bool GetKeyDown(KeyCode key) => throw null;
        public static bool GetKeyDown(string name) => throw null;
        public static float GetAxis(string axisName) => throw null;
    }

    public enum KeyCode
    {
        Plus = 43, Minus = 45, Escape = 27,
        KeypadMinus = 269, KeypadPlus = 270,
        UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276,
        RightShift = 303, LeftShift = 304, RightControl = 305, LeftControl = 306,
    }

    public class Application
    {
        public static string dataPath => throw null;
        public static RuntimePlatform platform => throw null;
        public static int targetFrameRate { get => throw null; set => throw null; }
        /// <summary>OBSOLETE since Unity 5.3: use SceneManager.sceneCountInBuildSettings.</summary>
        [Obsolete("Use SceneManager.sceneCountInBuildSettings")] public static int levelCount => throw null;
        /// <summary>OBSOLETE since Unity 5.3: use SceneManager.GetActiveScene().buildIndex.</summary>
        [Obsolete("Use SceneManager.GetActiveScene().buildIndex")] public static int loadedLevel => throw null;
        /// <summary>OBSOLETE since Unity 5.3: use SceneManager.LoadScene(int).</summary>
        [Obsolete("Use SceneManager.LoadScene")] public static void LoadLevel(int index) => throw null;
        /// <summary>OBSOLETE since Unity 2017.1, shown as "Removed" (obsolete-as-error, API-updater rewrites it) in 2019.4+ docs: use ScreenCapture.CaptureScreenshot(string).</summary>
        [Obsolete("Application.CaptureScreenshot is obsolete. Use ScreenCapture.CaptureScreenshot instead. (error in current Unity; warning-level here)")] public static void CaptureScreenshot(string filename) => throw null;
    }

    public enum RuntimePlatform { OSXPlayer = 1, WindowsPlayer = 2 }

    public sealed class Screen
    {
        public static int width => throw null;
        public static int height => throw null;
    }

    public sealed class SystemInfo
    {
        public static string graphicsDeviceName => throw null;
        public static int graphicsMemorySize => throw null;
    }

    /// <summary>Only the target of `using Random = UnityEngine.Random;` (MultibeamLyre.cs); no member is used.</summary>
    public static class Random { }
    // ---------------------------------------------------------------- attributes
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute { public RequireComponent(Type requiredComponent) => throw null; }
    public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) => throw null; }
    public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed class ContextMenu : Attribute { public ContextMenu(string itemName) => throw null; }
}

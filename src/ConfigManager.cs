using System.Collections.Generic;
using UnityEngine;

/// <summary>Application configuration, scene-modified flag and quit handling.</summary>
public class ConfigManager : MonoBehaviour
{
    /// <summary>Global key/value settings read from config (keys "captureX", "captureY" read with TryGetValue(string, out string)).</summary>
    public static Dictionary<string, string> infoGlobal;
    /// <summary>Marks the current scene as modified (unsaved changes) after a texture is dropped on a material.</summary>
    public static void modifierScene() => throw null;
    /// <summary>The app SceneManager (type assumed from the name); only isSuperieur is called on it.</summary>
    public SceneManager sceneManager;
    /// <summary>Shows/hides the rendering-quality slider (true for the full/"ultimate" licence level, false when limited).</summary>
    public void afficherSliderQualite(bool afficher) => throw null;
    /// <summary>Quits the application because the controlling DMX software asked it to (CLOSE message received).</summary>
    public void quitterViaSoft() => throw null;
}

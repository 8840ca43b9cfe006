using System.Collections.Generic;
using UnityEngine;

/// <summary>App scene manager (global namespace; coexists with UnityEngine.SceneManagement.SceneManager but never ambiguous: the global type wins name lookup). Found on the GameObject named "Managers".</summary>
public class SceneManager : MonoBehaviour
{
    /// <summary>Keyboard shortcuts for the 3D view are active; set false while the pointer is over a panel or an input field has focus.</summary>
    public bool clavierActif;
    /// <summary>Version test: "is the app/protocol version greater than major.minor.patch" (called with 1,0,6 to switch the socket protocol to VersionCom 1).</summary>
    public bool isSuperieur(int major, int minor, int patch) => throw null;
}

using System.Collections.Generic;
using UnityEngine;

/// <summary>Holds global UI mode state.</summary>
public class ModeManager : MonoBehaviour
{
    /// <summary>True while the pointer is over a UI window/panel (set by FocusWindow); clicks and wheel-zoom in the 3D view are ignored while it is set.</summary>
    public static bool isWindow;
}

using System.Collections.Generic;
using UnityEngine;

/// <summary>Global singletons.</summary>
public static class GlobalManager
{
    /// <summary>The gizmo/selection controller; the scene's ObjectManager.</summary>
    public static ObjectManager mGizmo;
}

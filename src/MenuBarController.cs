using System.Collections.Generic;
using UnityEngine;

/// <summary>Top menu bar.</summary>
public class MenuBarController : MonoBehaviour
{
    /// <summary>Disables the "plan feu" (lighting plan / 2D annotation) menu entries when the licence is limited.</summary>
    public void desactiverPlanFeu() => throw null;
    /// <summary>"Barre verrouillée": menu bar pinned; when true the screenshot code leaves the bar alone.</summary>
    public bool VerrousBarre;
    /// <summary>The menu bar panel hidden during a screenshot.</summary>
    public GameObject panelMenuBar;
}

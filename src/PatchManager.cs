using System.Collections.Generic;
using UnityEngine;

/// <summary>Patch (DMX address map of fixtures) received from the DMX software.</summary>
public class PatchManager : MonoBehaviour
{
    /// <summary>Despite the name, receives the whole patch XML text ("&lt;Patch3D ...&gt;...&lt;/Patch3D&gt;"), or string.Empty when the software sends an empty patch.</summary>
    public string fichierName;
    /// <summary>Fixtures currently patched; only .Count is used (element type assumed Projecteur).</summary>
    public List<Projecteur> listeProjecteur;
    /// <summary>Set true to ask the manager to rebuild the scene fixtures from fichierName on its next update.</summary>
    public bool necessiteUpdatePatch;
}

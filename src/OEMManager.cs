using System.Collections.Generic;
using UnityEngine;

/// <summary>OEM branding (skins/logos).</summary>
public class OEMManager : MonoBehaviour
{
    /// <summary>Applies the UI skin/branding of the given OEM.</summary>
    public void changeSkin(IdOEM oem) => throw null;
}

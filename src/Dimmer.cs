using System.Collections.Generic;
using UnityEngine;

/// <summary>Dimmer fixture (single channel, coloured by a gel).</summary>
public class Dimmer : MonoBehaviour
{
    /// <summary>Sets the gel colour of the dimmer.</summary>
    public void ModifierColor(Color c) => throw null;
}

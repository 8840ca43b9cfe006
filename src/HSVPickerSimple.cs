using System.Collections.Generic;
using UnityEngine;

/// <summary>Simple HSV colour picker panel (may come from an asset; no namespace visible).</summary>
public class HSVPickerSimple : MonoBehaviour
{
    /// <summary>Initialises the picker with a start colour; second argument is 1 in the only call (int assumed; maybe alpha or mode).</summary>
    public void Init(Color couleur, int mode) => throw null;
}

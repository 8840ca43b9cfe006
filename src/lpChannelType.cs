using System.Collections.Generic;
using UnityEngine;

/// <summary>DMX channel types (enum; name follows a C "LP_" naming, probably mirrored from the DMX library).</summary>
public enum lpChannelType
{
    /// <summary>Dimmer (intensity) channel.</summary>
    LP_CH_DIMMER
}

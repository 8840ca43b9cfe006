using System.Collections.Generic;
using UnityEngine;

/// <summary>Global rendering coefficients for lights (read by the options panel).</summary>
public static class TextureManager
{
    /// <summary>When false, slider listeners must not push values to the shaders (cleared while the options panel restores saved values).</summary>
    public static bool refreshValueGraphique;
    /// <summary>Ambient light intensity (shown as-is on its slider).</summary>
    public static float coefAmbiantIntensity;
    /// <summary>Global light intensity factor, a fraction (slider shows x100).</summary>
    public static float coefGlobalIntensity;
    /// <summary>Intensity factor for spot fixtures, fraction (x100 on slider).</summary>
    public static float coefGlobalIntensitySpot;
    /// <summary>Intensity factor for wash fixtures, fraction (x100 on slider).</summary>
    public static float coefGlobalIntensityWash;
    /// <summary>Intensity factor for LED fixtures, fraction (x100 on slider).</summary>
    public static float coefGlobalIntensityLed;
    /// <summary>Intensity factor for lasers, fraction (x100 on slider).</summary>
    public static float coefGlobalIntensityLaser;
    /// <summary>Beam length factor for spots.</summary>
    public static float coefGlobalLongSpot;
    /// <summary>Beam length factor for washes.</summary>
    public static float coefGlobalLongWash;
    /// <summary>Beam length factor for LEDs (slider shows x1000).</summary>
    public static float coefGlobalLongLed;
    /// <summary>Beam length factor for lasers.</summary>
    public static float coefGlobalLongLaser;
}

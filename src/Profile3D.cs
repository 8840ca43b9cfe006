using System.Collections.Generic;
using UnityEngine;

/// <summary>3D profile of a fixture (plain data class; also stored in Transfo saves).</summary>
public class Profile3D
{
    /// <summary>Lamp power (intensity), int.</summary>
    public int puissanceLampe;
    /// <summary>Beam opening angle, int.</summary>
    public int BeamOpening;
    /// <summary>Pan amplitude in degrees.</summary>
    public int GetAmpliPan() => throw null;
    /// <summary>Pan travel time (ms: callers divide by 1000).</summary>
    public int TimePan;
    /// <summary>Tilt amplitude in degrees.</summary>
    public int GetAmpliTilt() => throw null;
    /// <summary>Tilt travel time (ms).</summary>
    public int TimeTilt;
    /// <summary>Type of 3D object of the fixture (shown in the light tree).</summary>
    public string typeObjet3D;
    /// <summary>Profile name shown in the light tree.</summary>
    public string nomProfile;
}

using System.Collections.Generic;
using UnityEngine;

/// <summary>One saved camera viewpoint (plain data class, cf. Transfo).</summary>
public class TransfoCam
{
    /// <summary>Transition time to this point (only ToString() used; float assumed).</summary>
    public float TempsTransition;
    /// <summary>Wait time at this point (only ToString() used; float assumed).</summary>
    public float TempsAttente;
    /// <summary>Camera position.</summary>
    public Vector3 position;
    /// <summary>Camera rotation.</summary>
    public Quaternion rotation;
    /// <summary>Index of the point in the animator.</summary>
    public int indice;
}

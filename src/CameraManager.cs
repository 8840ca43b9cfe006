using System.Collections.Generic;
using UnityEngine;

/// <summary>Orthographic camera handling.</summary>
public class CameraManager : MonoBehaviour
{
    /// <summary>Current orthographic zoom (kept equal to Camera.main.orthographicSize; wheel adds to it).</summary>
    public float zoomOrtho;
}

using System.Collections.Generic;
using UnityEngine;

/// <summary>Rotation-around-X handle of an object (see triggerForRotationX).</summary>
public class RotationXobjet : MonoBehaviour
{
    /// <summary>Object whose Selectionnable flag is toggled while the handle is hovered (type assumed GizmoSelect: it has Selectionnable).</summary>
    public GizmoSelect selectionPanel;
    /// <summary>Rotation in progress; prevents re-enabling selection on mouse exit.</summary>
    public bool actif;
    /// <summary>Starts the rotation (mouse down on the handle).</summary>
    public void selection() => throw null;
}

using System.Collections.Generic;
using UnityEngine;

/// <summary>A group of scene objects.</summary>
public class GroupeManager : MonoBehaviour
{
    /// <summary>Children of the group ("fils" = children), as GizmoSelect.</summary>
    public List<GizmoSelect> listeFils;
}

using System.Collections.Generic;
using UnityEngine;

/// <summary>Layers window (show/hide/wireframe per layer, cf. StructLayer).</summary>
public class LayerManager : MonoBehaviour
{
    /// <summary>Opens the layers window (from the right-click context menu).</summary>
    public void afficherFenetreLayer() => throw null;
}

using System.Collections.Generic;
using UnityEngine;

/// <summary>App tooltip component on texture thumbnails.</summary>
public class Tooltip : MonoBehaviour
{
    /// <summary>When true the text is computed dynamically; set false to use texte.</summary>
    public bool dynamique;
    /// <summary>Tooltip text (the file name).</summary>
    public string texte;
}

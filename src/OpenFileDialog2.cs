using System.Collections.Generic;
using UnityEngine;

/// <summary>In-app file dialog used to import textures/videos.</summary>
public class OpenFileDialog2 : MonoBehaviour
{
    /// <summary>Restricts the dialog to the given file extensions (".png", ".mp4", ...).</summary>
    public void initExtension(string[] extensions) => throw null;
}

using System.Collections.Generic;
using UnityEngine;

/// <summary>Records the frames of a video capture to disk.</summary>
public class ScreenshotMovie : MonoBehaviour
{
    /// <summary>Folder holding the captured PNG frames; deleted recursively after ffmpeg encoding.</summary>
    public string folder;
}

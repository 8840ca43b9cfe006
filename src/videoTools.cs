using System.Collections.Generic;
using UnityEngine;

/// <summary>Video thumbnail helper on a texture-list item.</summary>
public class videoTools : MonoBehaviour
{
    /// <summary>Media player rendering the thumbnail.</summary>
    public UniversalMediaPlayer ump;
    /// <summary>Absolute path of the video file.</summary>
    public string nom;
    /// <summary>Initialises the thumbnail/player.</summary>
    public void init() => throw null;
}

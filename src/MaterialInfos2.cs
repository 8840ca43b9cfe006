using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>Material info panel (texture/video of a material).</summary>
public class MaterialInfos2 : MonoBehaviour
{
    /// <summary>Preview image of the surface's texture.</summary>
    public RawImage textur;
    /// <summary>Changes the material's texture ("modifier texture").</summary>
    public void modifierTex(Texture t) => throw null;
    /// <summary>Tells the panel whether the texture is a video.</summary>
    public void SetVideo(bool isVideo) => throw null;
}

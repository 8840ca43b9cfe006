using System.IO;
using UnityEngine;

/// <summary>Images d'une capture vidéo, encodées ensuite par FFMpeg.</summary>
public class ScreenshotMovie : MonoBehaviour
{
    // Dossier des images img_0001.png..., supprimé après l'encodage
    public string folder;

    void Awake()
    {
        string ajoutChemin = Application.platform == RuntimePlatform.OSXPlayer ? "/../.." : "/..";
        folder = Application.dataPath + ajoutChemin + "/Temp";
        Directory.CreateDirectory(folder);
    }
}

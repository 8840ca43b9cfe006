using System.IO;
using UnityEngine;

/// <summary>Images d'une capture vidéo, encodées ensuite par FFMpeg.</summary>
public class ScreenshotMovie : MonoBehaviour
{
    // Dossier des images img_0001.png..., supprimé après l'encodage
    public string folder;
    private int image;

    void Awake()
    {
        string ajoutChemin = Application.platform == RuntimePlatform.OSXPlayer ? "/../.." : "/..";
        folder = Application.dataPath + ajoutChemin + "/Temp";
    }

    // Chaque enregistrement repart de img_0001 dans un dossier recréé
    void OnEnable()
    {
        Directory.CreateDirectory(folder);
        image = 0;
    }

    // Tant que le composant est actif : une image de l'écran par frame
    void Update()
    {
        image++;
        Application.CaptureScreenshot(folder + "/img_" + image.ToString("0000") + ".png");
    }
}

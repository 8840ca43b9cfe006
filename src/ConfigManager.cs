using System.Collections.Generic;
using UnityEngine;

/// <summary>Configuration globale, scène modifiée et fermeture demandée par le logiciel.</summary>
public class ConfigManager : MonoBehaviour
{
    // Réglages clé/valeur (ex. "captureX", "captureY")
    public static Dictionary<string, string> infoGlobal = new Dictionary<string, string>();
    public static bool sceneModifiee;
    public SceneManager sceneManager;
    public GameObject sliderQualite;

    public static void modifierScene()
    {
        sceneModifiee = true;
    }

    public void afficherSliderQualite(bool afficher)
    {
        sliderQualite.SetActive(afficher);
    }

    // CLOSE reçu du logiciel de contrôle
    public void quitterViaSoft()
    {
        Application.Quit();
    }
}

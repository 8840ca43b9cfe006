using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>Barre de menu du haut.</summary>
public class MenuBarController : MonoBehaviour
{
    // Barre verrouillée : la capture d'écran ne la cache pas
    public bool VerrousBarre;
    public GameObject panelMenuBar;
    // Boutons des outils du plan feu
    public List<Selectable> boutonsPlanFeu = new List<Selectable>();

    // Version limitée : plus d'accès au plan feu
    public void desactiverPlanFeu()
    {
        foreach (Selectable b in boutonsPlanFeu)
            b.interactable = false;
    }
}

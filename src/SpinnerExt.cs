/*
 * Toggles which of two UI Text elements is visible, keeping exactly one enabled after each change.
 */
using UIWidgets;
using UnityEngine;
using UnityEngine.UI;

public class SpinnerExt : MonoBehaviour {

    public Text texte;
    public Text spaceholder;
    public SpinnerFloat spinner;
    public bool etatTexte = true;

    public void SetEtat(bool etat)
    {
        // Changes apply only when the requested state differs, so etatTexte must match the texts'
        // initial visibility.
        if (etatTexte != etat)
        {
            texte.enabled = etat;
            spaceholder.enabled = !etat;
            etatTexte = etat;
        }
    }
}

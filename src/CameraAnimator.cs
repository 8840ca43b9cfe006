using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>Camera path animator on "Main Camera": list of saved viewpoints (TransfoCam) with transition/wait times.</summary>
public class CameraAnimator : MonoBehaviour
{
    /// <summary>Text field for the transition duration of the selected point ("durée"). InputField assumed from the name; only .text is written, so a Text would also do.</summary>
    public InputField inputDuree;
    /// <summary>Text field for the wait time at the selected point ("attente"). InputField assumed, as inputDuree.</summary>
    public InputField inputAttente;
    /// <summary>Index of the selected viewpoint.</summary>
    public int indiceSelected;
    /// <summary>Removes viewpoint number indice ("retirer points").</summary>
    public void RetirerPoints(int indice) => throw null;
    /// <summary>Highlights viewpoint number indice in the list.</summary>
    public void activerSelection(int indice) => throw null;
    /// <summary>Reorders a viewpoint: dragged from screen position pos and dropped at dest ("déplacer").</summary>
    public void Deplacer(Vector2 pos, Vector2 dest) => throw null;
}

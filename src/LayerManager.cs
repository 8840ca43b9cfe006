using UnityEngine;

/// <summary>Fenêtre des calques (lignes StructLayer).</summary>
public class LayerManager : MonoBehaviour
{
    public GameObject fenetreLayer;

    // Ouverte depuis le menu contextuel
    public void afficherFenetreLayer()
    {
        fenetreLayer.SetActive(true);
    }
}

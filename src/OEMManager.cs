using System.Collections.Generic;
using UnityEngine;

/// <summary>Habillage selon l'OEM : seul le logo de l'OEM courant est affiché.</summary>
public class OEMManager : MonoBehaviour
{
    public IdOEM oemCourant;
    // Logos dans l'ordre de IdOEM
    public List<GameObject> logosOem = new List<GameObject>();

    public void changeSkin(IdOEM oem)
    {
        oemCourant = oem;
        for (int i = 0; i < logosOem.Count; i++)
            logosOem[i].SetActive(i == (int)oem);
    }
}

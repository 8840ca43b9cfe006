using System.Linq;
using UnityEngine;

/// <summary>Etat global de la scène (trouvé sur le GameObject "Managers").</summary>
public class SceneManager : MonoBehaviour
{
    // Raccourcis clavier de la vue 3D actifs (faux au-dessus d'un panneau ou d'un champ de saisie)
    public bool clavierActif = true;

    // Vrai si Application.version ("x.y.z") est au moins major.minor.patch
    public bool isSuperieur(int major, int minor, int patch)
    {
        int[] v = new int[3];
        string[] tab = Application.version.Split('.');
        for (int i = 0; i < 3 && i < tab.Length; i++)
            int.TryParse(new string(tab[i].TakeWhile(char.IsDigit).ToArray()), out v[i]);
        if (v[0] != major) return v[0] > major;
        if (v[1] != minor) return v[1] > minor;
        return v[2] >= patch;
    }
}

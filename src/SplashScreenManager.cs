using UnityEngine;
using UnityEngine.UI;

/// <summary>Ecran de démarrage : état de la liaison et mode 3D (niveau de licence).</summary>
public class SplashScreenManager : MonoBehaviour
{
    public bool connecte;
    public int mode;
    public Text texteConnexion;
    public Text texteMode;

    public void Connexion(bool connecte)
    {
        this.connecte = connecte;
        texteConnexion.text = LangueManager.get(connecte ? "splash_connecte" : "splash_deconnecte");
    }

    // 0 démo, 1 limité, 2 complet
    public void Mode3D(int niveau)
    {
        mode = niveau;
        texteMode.text = LangueManager.get("splash_mode_" + niveau);
    }
}

using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>Traductions : fichiers System/Langues/&lt;langue&gt;.txt du dossier du player, lignes "cle=valeur".</summary>
public class LangueManager : MonoBehaviour
{
    public static Langue langueCourante = Langue.FR;
    static Dictionary<string, string> textes = new Dictionary<string, string>();

    // Texte de la clé dans la langue courante, la clé elle-même si elle manque
    public static string get(string key)
    {
        string s;
        return key != null && textes.TryGetValue(key, out s) ? s : key;
    }

    // Langue par défaut chargée au démarrage, si le logiciel de contrôle n'en a pas déjà imposé une
    void Start()
    {
        if (textes.Count == 0)
            ChangeLangue(langueCourante);
    }

    public void ChangeLangue(Langue langue)
    {
        string ajoutChemin = Application.platform == RuntimePlatform.OSXPlayer ? "/../.." : "/..";
        string chemin = Application.dataPath + ajoutChemin + "/System/Langues/" + langue + ".txt";
        if (!File.Exists(chemin))
        {
            Debug.LogError("fichier de langue absent : " + chemin);
            return;
        }
        langueCourante = langue;
        textes = new Dictionary<string, string>();
        foreach (string ligne in File.ReadAllLines(chemin))
        {
            int i = ligne.IndexOf('=');
            if (i > 0)
                textes[ligne.Substring(0, i).Trim()] = ligne.Substring(i + 1);
        }
        foreach (MyLocalization loc in FindObjectsOfType<MyLocalization>())
            loc.ReInit();
    }

    // Code du logiciel de contrôle -> langue ; un code inconnu donne l'anglais
    public Langue getType(int code)
    {
        return System.Enum.IsDefined(typeof(Langue), code) ? (Langue)code : Langue.EN;
    }
}

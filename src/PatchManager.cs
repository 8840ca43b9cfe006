using System.Collections.Generic;
using System.Xml;
using UnityEngine;

/// <summary>Patch reçu du logiciel de contrôle (XML &lt;Patch3D&gt;), relu au prochain Update.</summary>
public class PatchManager : MonoBehaviour
{
    // Malgré le nom : le texte XML complet du patch, vide quand il n'y a pas de patch
    public string fichierName = string.Empty;
    public List<Projecteur> listeProjecteur = new List<Projecteur>();
    // Appareils du dernier patch : nom de l'élément suivi de ses attributs "nom=valeur"
    public List<string> listeAppareils = new List<string>();
    public bool necessiteUpdatePatch;

    void Update()
    {
        if (!necessiteUpdatePatch)
            return;
        necessiteUpdatePatch = false;
        // Les projecteurs 3D viennent des prefabs de la bibliothèque : ici la liste est seulement vidée
        listeProjecteur.Clear();
        listeAppareils.Clear();
        if (string.IsNullOrEmpty(fichierName))
            return;
        XmlDocument doc = new XmlDocument();
        try
        {
            doc.LoadXml(fichierName);
        }
        catch (XmlException e)
        {
            Debug.LogError("patch illisible : " + e.Message);
            return;
        }
        foreach (XmlNode n in doc.DocumentElement.ChildNodes)
        {
            if (n.NodeType != XmlNodeType.Element)
                continue;
            string s = n.Name;
            foreach (XmlAttribute a in n.Attributes)
                s += " " + a.Name + "=" + a.Value;
            listeAppareils.Add(s);
        }
        Debug.Log("patch : " + listeAppareils.Count + " appareil(s)");
    }
}

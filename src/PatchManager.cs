using System.Collections.Generic;
using System.Xml;
using UnityEngine;

/// <summary>Patch reçu du logiciel de contrôle (XML &lt;Patch3D&gt;), relu au prochain Update.</summary>
public class PatchManager : MonoBehaviour
{
    // Malgré le nom : le texte XML complet du patch, vide quand il n'y a pas de patch
    public string fichierName = string.Empty;
    // Projecteurs construits depuis le dernier patch
    public List<Projecteur> listeProjecteur = new List<Projecteur>();
    public bool necessiteUpdatePatch;

    void Update()
    {
        if (!necessiteUpdatePatch)
            return;
        necessiteUpdatePatch = false;
        // Les projecteurs du patch précédent sont détruits
        foreach (Projecteur p in listeProjecteur)
            if (p)
                Destroy(p.gameObject);
        listeProjecteur.Clear();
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
            // Un projecteur par appareil, nommé d'après lui, sélectionnable comme tout objet de la scène
            GameObject g = new GameObject(n.Attributes["Name"]?.Value ?? n.Name);
            g.tag = "LIGHT";
            g.AddComponent<GizmoSelect>();
            Projecteur proj = g.AddComponent<Projecteur>();
            int.TryParse(n.Attributes["Address"]?.Value, out proj.adresseDmxDepart);
            listeProjecteur.Add(proj);
        }
        Debug.Log("patch : " + listeProjecteur.Count + " projecteur(s)");
    }
}

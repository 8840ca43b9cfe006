using UnityEngine;

/// <summary>Projecteur gradué (un seul canal), coloré par une gélatine.</summary>
public class Dimmer : MonoBehaviour
{
	// Couleur de la gélatine : teinte le faisceau (enfants "cone", voir Projecteur) en gardant sa transparence
	public void ModifierColor(Color c)
	{
		foreach (Renderer r in GetComponentsInChildren<Renderer>(true))
			if (r.name == "cone")
				r.material.color = new Color(c.r, c.g, c.b, r.material.color.a);
	}
}

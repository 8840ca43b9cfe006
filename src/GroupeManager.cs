using System.Collections.Generic;
using UnityEngine;

/// <summary>Groupe d'objets de la scène.</summary>
public class GroupeManager : MonoBehaviour
{
	public List<GizmoSelect> listeFils = new List<GizmoSelect>();
}

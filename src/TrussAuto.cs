using UnityEngine;

/// <summary>Marque les truss automatiques (cotation automatique de leur longueur, GizmoSelect.dimActuel.z).</summary>
public class TrussAuto : MonoBehaviour { }

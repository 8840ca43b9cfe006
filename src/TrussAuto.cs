using System.Collections.Generic;
using UnityEngine;

/// <summary>Automatic truss object; only its presence (GetComponent) and its gameObject are used.</summary>
public class TrussAuto : MonoBehaviour { }

using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>Focus helper for an input field (static reference kept by DeselectionnerAll).</summary>
public class InputFieldEvent : MonoBehaviour
{
    /// <summary>The field has focus (and the scroll wheel is locked for it).</summary>
    public bool focus;
}

using System.Collections.Generic;
using UnityEngine;

/// <summary>Undoable action record (plain class, built with an object initializer).</summary>
public class Actions
{
    /// <summary>Kind of undoable action.</summary>
    public enum TypeAction
    {
        /// <summary>A comment was added.</summary>
        _Commenter,
        /// <summary>A dimension line was added.</summary>
        _Coter
    }
    /// <summary>Component the action applies to (a Commentaire or Cotation).</summary>
    public Component comp;
    /// <summary>Kind of action.</summary>
    public TypeAction typeAction;
}

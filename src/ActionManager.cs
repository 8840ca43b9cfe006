using System.Collections.Generic;
using UnityEngine;

/// <summary>Undo/redo history.</summary>
public static class ActionManager
{
    /// <summary>Records an undoable action (pushes it on the undo stack).</summary>
    public static void Actionner(Actions action) => throw null;
}

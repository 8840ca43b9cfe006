/*
 * Makes graphic raycasts always miss this object, so pointer events reach what lies beneath.
 */
using UnityEngine;

public class IgnoreRaycast : MonoBehaviour, ICanvasRaycastFilter {

    #region ICanvasRaycastFilter implementation

    public bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera)
    {
        return false;
    }

    #endregion
}

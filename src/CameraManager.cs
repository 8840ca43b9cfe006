using UnityEngine;

/// <summary>Caméra orthographique.</summary>
public class CameraManager : MonoBehaviour
{
    // Zoom orthographique courant, égal à Camera.main.orthographicSize (la molette y ajoute)
    public float zoomOrtho = 5f;

    void Start()
    {
        if (Camera.main != null)
            zoomOrtho = Camera.main.orthographicSize;
    }
}

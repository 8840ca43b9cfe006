/*
 * Serializable material record holding texture and name strings and a diffuse colour.
 */
using UnityEngine;

[System.Serializable]
public class stockageMat  {

    public string texture;
    public string name;
    public Color diffuse;

}

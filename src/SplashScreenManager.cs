using System.Collections.Generic;
using UnityEngine;

/// <summary>Start-up splash screen.</summary>
public class SplashScreenManager : MonoBehaviour
{
    /// <summary>Shows whether the link with the DMX software is established.</summary>
    public void Connexion(bool connecte) => throw null;
    /// <summary>Shows the 3D mode / licence level ("limited" value, 2 = full).</summary>
    public void Mode3D(int niveau) => throw null;
}

using System.Collections.Generic;
using UnityEngine;

/// <summary>Localisation: language switching and string lookup.</summary>
public class LangueManager : MonoBehaviour
{
    /// <summary>Returns the translated string for a key in the current language.</summary>
    public static string get(string key) => throw null;
    /// <summary>Switches the UI language.</summary>
    public void ChangeLangue(Langue langue) => throw null;
    /// <summary>Converts the integer language code received from the DMX software (command line or UDP) into the language value ChangeLangue takes.</summary>
    public Langue getType(int code) => throw null;
}

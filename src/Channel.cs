using System.Collections.Generic;
using UnityEngine;

/// <summary>PLACEHOLDER: element type of Projecteur.listeChannel (a DMX channel).</summary>
public class Channel
{
    /// <summary>Channel type.</summary>
    public lpChannelType type;
}

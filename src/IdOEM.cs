using System.Collections.Generic;
using UnityEngine;

/// <summary>OEM identifiers (enum; cast from/to int, used as index into SocketClient.imagesOem).</summary>
public enum IdOEM
{
    /// <summary>OEM "Vallatra" (special-cased skin).</summary>
    OEM_VALLATRA
}

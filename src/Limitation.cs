using System.Collections.Generic;
using UnityEngine;

/// <summary>Licence limitation info; instantiated with `new Limitation()` into static SocketClient.Limit (plain class). No member is used.</summary>
public class Limitation
{
    public Limitation() => throw null;
}

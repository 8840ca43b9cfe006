using System.Collections.Generic;
using UnityEngine;

/// <summary>Language of the UI, as LangueManager.getType returns it from the control program's code.</summary>
public enum Langue { FR, EN }

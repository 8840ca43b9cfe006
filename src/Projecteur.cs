using System.Collections.Generic;
using UnityEngine;

/// <summary>A lighting fixture ("projecteur") component on a scene object tagged "LIGHT".</summary>
public class Projecteur : MonoBehaviour
{
    /// <summary>Fixture profile description (library entry); may be null. a Profile3D.</summary>
    public Profile3D profile;
    /// <summary>3D behaviour profile: lamp power, beam, pan/tilt amplitudes and times.</summary>
    public Profile3D prof3D;
    /// <summary>Output (lens) diameter of the beam; set by MultibeamLyre from the lamp grid size.</summary>
    public float diametreSortie;
    /// <summary>Moves the light source/beam origin to match diametreSortie ("déplacer la source").</summary>
    public void DeplacerSource() => throw null;
    /// <summary>The fixture's GizmoSelect (selection/highlight component).</summary>
    public GizmoSelect selectG;
    /// <summary>The fixture casts shadows.</summary>
    public bool ShadowOn;
    /// <summary>First DMX address of the fixture.</summary>
    public int adresseDmxDepart;
    /// <summary>Turns shadow generation on/off ("modifier générer ombre").</summary>
    public void modifierGenererShadow(bool b) => throw null;
    /// <summary>Shows/hides the visible beam cone.</summary>
    public void ActiverCone(bool b) => throw null;
    /// <summary>DMX channels of the fixture; a single LP_CH_DIMMER channel means a plain dimmer (gel colour applies). Element type not named (placeholder Channel).</summary>
    public List<Channel> listeChannel;
}

using System.Collections.Generic;
using UnityEngine;

/// <summary>Scene (room) settings: the six room surfaces, their info panels, scene scale.</summary>
public class ReglageScene : MonoBehaviour
{
    /// <summary>Hides the number/label shown on the surface whose material is named nom ("cacher chiffre").</summary>
    public void cacherChiffre(string nom) => throw null;
    /// <summary>Scene scale factor; multiplies keyboard pan speed.</summary>
    public float coefScale;
    /// <summary>Info panel of the floor ("sol"; surface index 0 of chargerVideo/PlayPlusTard0); its textur receives the video.</summary>
    public MaterialInfos2 infosSol;
    /// <summary>Info panel of the ceiling ("plafond"; surface index 1 of chargerVideo/PlayPlusTard1); its textur receives the video.</summary>
    public MaterialInfos2 infosPlafond;
    /// <summary>Info panel of the left wall ("gauche"; surface index 2 of chargerVideo/PlayPlusTard2); its textur receives the video.</summary>
    public MaterialInfos2 infosGauche;
    /// <summary>Info panel of the right wall ("droit"; surface index 3 of chargerVideo/PlayPlusTard3); its textur receives the video.</summary>
    public MaterialInfos2 infosDroit;
    /// <summary>Info panel of the back wall ("fond"; surface index 4 of chargerVideo/PlayPlusTard4); its textur receives the video.</summary>
    public MaterialInfos2 infosFond;
    /// <summary>Info panel of the front wall ("face"; surface index 5 of chargerVideo/PlayPlusTard5); its textur receives the video.</summary>
    public MaterialInfos2 infosFace;
    /// <summary>Material of the floor; gets the video texture, its mainTexture.name is set to the video path (so a save can find it).</summary>
    public Material sol;
    /// <summary>Material of the ceiling; gets the video texture, its mainTexture.name is set to the video path (so a save can find it).</summary>
    public Material plafond;
    /// <summary>Material of the left wall; gets the video texture, its mainTexture.name is set to the video path (so a save can find it).</summary>
    public Material murGauche;
    /// <summary>Material of the right wall; gets the video texture, its mainTexture.name is set to the video path (so a save can find it).</summary>
    public Material murDroit;
    /// <summary>Material of the back wall; gets the video texture, its mainTexture.name is set to the video path (so a save can find it).</summary>
    public Material fond;
    /// <summary>Material of the front wall; gets the video texture, its mainTexture.name is set to the video path (so a save can find it).</summary>
    public Material face;
}

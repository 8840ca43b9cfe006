/*
 * Accepts drops of UI objects that carry a RawImage. The dragged texture is shown in
 * receivingImage, given to the MaterialInfos2 with a video flag and set as the material's main
 * texture, and then ConfigManager.modifierScene runs. Hovering highlights the container only when
 * the dragged object has a RawImage texture. Leaving and dropping restore the colour captured in
 * OnEnable.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.IO;

public class DropTexture : MonoBehaviour, IDropHandler, IPointerEnterHandler, IPointerExitHandler
{

    public Color highlightColor = Color.yellow;
    #region Variables

    public RawImage containerImage;
    public RawImage receivingImage;
    private Color normalColor;

    public Material mat;
    public ReglageScene sceneEnv;
    public MaterialInfos2 matinfos;
    #endregion

    #region MonoBehaviour Functions

    public void Start()
    {

    }

    public void OnEnable()
    {
        if (mat != null && mat.mainTexture != null)
        {
            // Each time it is enabled, the preview shows the material's current texture.
            receivingImage.texture = mat.mainTexture;
        }
        if (containerImage != null)
        {
            normalColor = containerImage.color;
        }

    }

    #endregion
    #region IDropHandler implementation

    public void OnDrop(PointerEventData data)
    {
        // The colour is reset before any check, so the highlight clears even when the drop carries
        // no texture.
        if (containerImage != null)
            containerImage.color = normalColor;

        if (receivingImage == null)
            return;

        Texture dropTexture = GetDropTexture(data);
        if (dropTexture != null)
        {
            receivingImage.texture = dropTexture;
            
            if (matinfos != null)
            {
                matinfos.modifierTex(dropTexture);
                // Video is detected from the texture name's extension, in any case. The comparison
                // includes the dot, so a name with no extension is never treated as video.
                bool isVid = isVideo(Path.GetExtension(dropTexture.name).ToLowerInvariant());
                matinfos.SetVideo(isVid);
            }
            if (mat != null)
            {
                mat.mainTexture = dropTexture;

                if (sceneEnv != null)
                {
                    sceneEnv.cacherChiffre(mat.name);
                }

                // This is reached only when a material is assigned; a texture dropped without one
                // changes the preview and matinfos only.
                ConfigManager.modifierScene();

            }
        }
    }
    bool isVideo(string ext)
    {
        // The match is exact against lowercase extensions that include the dot: "clip.MP4" gives
        // ".mp4" and returns true, and "photo.png" returns false.
        if (ext.Equals(".3gp") || ext.Equals(".avi") || ext.Equals(".flv") || ext.Equals(".swf") || ext.Equals(".m4v") || ext.Equals(".mkv") || ext.Equals(".ogg") || ext.Equals(".mov") || ext.Equals(".qt") || ext.Equals(".webm") || ext.Equals(".wmv") || ext.Equals(".mp4"))
        {
            return true;
        }
        return false;
    }
    #endregion

    #region IPointerEnter/Exit implementation

    public void OnPointerEnter(PointerEventData data)
    {
        if (containerImage == null)
            return;

        Texture dropTexture = GetDropTexture(data);
        if (dropTexture != null)
        {
            containerImage.color = highlightColor;
        }
    }

    public void OnPointerExit(PointerEventData data)
    {
        if (containerImage == null)
            return;
        containerImage.color = normalColor;
    }

    #endregion

    private Texture GetDropTexture(PointerEventData data)
    {
        // pointerDrag is the object where the drag began; it is null when nothing is being
        // dragged. Null is also returned when that object has no RawImage.
        GameObject go = data.pointerDrag;
        if (go == null)
            return null;

        RawImage ri = go.GetComponent<RawImage>();
        if (ri == null)
            return null;

        return ri.texture;
    }
}

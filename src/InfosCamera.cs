/*
 * A clickable UI entry for one stored camera point tr. A click marks tr.indice as selected in the
 * CameraAnimator and copies the point's transition and wait times into the animator's input
 * fields. It then moves the main camera to the stored position and rotation.
 */
using UnityEngine;

using UnityEngine.EventSystems;
using UnityEngine.UI;

public class InfosCamera : MonoBehaviour, IEventSystemHandler, IPointerClickHandler
{
    public TransfoCam tr;
    public CameraAnimator camAnimator;
    public RawImage image;

    public void Awake()
    {
        if (camAnimator == null)
        {
            // Uses the CameraAnimator on the object named Main Camera when none was set in the
            // inspector.
            camAnimator = GameObject.Find("Main Camera").GetComponent<CameraAnimator>();
        }
    }

    public void afficherInfos()
    {
        camAnimator.inputDuree.text = tr.TempsTransition.ToString();
        camAnimator.inputAttente.text = tr.TempsAttente.ToString();
        Camera.main.transform.position = tr.position;
        Camera.main.transform.rotation = tr.rotation;
    }

    public void supprimer()
    {
        // Removal is done by the animator, by index.
        camAnimator.RetirerPoints(tr.indice);
    }

    public void OnPointerClick(PointerEventData data)
    {
        camAnimator.indiceSelected = tr.indice;
        camAnimator.activerSelection(camAnimator.indiceSelected);
        afficherInfos();
    }
}

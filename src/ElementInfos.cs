using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds an element's UI references; renommer copies the input field's text into the name of the
/// target object.
/// </summary>
public class ElementInfos : MonoBehaviour {
    public Text nomObjet;
    public GameObject target;
    public InputField inputNameGroupe;
    public Button boutonDegrouper;
    
    public void renommer()
    {
        target.name = inputNameGroupe.text.ToString();
    }

}

/*
 * Sets a Text to LangueManager.get(key) each time the object is enabled and again at Start. Awake
 * takes the Text from the same object when none was assigned.
 */
using UnityEngine;

using UnityEngine.UI;
public class MyLocalization : MonoBehaviour {

    public string key;
    public Text texte;

    private void Awake()
    {
        if (texte == null)
            texte = GetComponent<Text>();
    }
    public void OnEnable()
    {
        ReInit();
    }
    // Use this for initialization
    void Start () {
        texte.text = LangueManager.get(key);
	}
	public  void ReInit()
    {
        // Logs the object's name when no Text is found before the assignment.
        if(texte==null)
            Debug.Log("reinit null sur :"+gameObject.name);
        texte.text = LangueManager.get(key);
    }
}

/*
 * Keeps this object alive across scene loads, from its first frame onward.
 */
using UnityEngine;

public class MakePersistent : MonoBehaviour {

    private void Start()
    {
        DontDestroyOnLoad(this);
    }
}

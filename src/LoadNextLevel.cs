/*
 * On start, loads levelToLoad when it is positive and more than one level exists; OnClickEvent
 * steps through levels by incrementOnClick, wrapping.
 */
using UnityEngine;

public class LoadNextLevel : MonoBehaviour
{

    public int levelToLoad;

    public int incrementOnClick = 1;

    void Start()
    {
        if (levelToLoad > 0 && Application.levelCount > 1)
        {
            Application.LoadLevel(levelToLoad);
        }
    }

    void OnClickEvent()
    {
        // The result is loadedLevel plus incrementOnClick, wrapping. For example, with level 2,
        // increment 1 and three levels, index becomes 3 and level 1 loads.
        int index = Application.loadedLevel - 1 + incrementOnClick;
        if (index < 0)
        {
            Application.LoadLevel(Application.levelCount - 1);
        }
        else
        {        
            index++;
            if (index >= Application.levelCount)
            {
                Application.LoadLevel(1);
            }
            else
            {
                Application.LoadLevel(index);
            }
        }
    }


}

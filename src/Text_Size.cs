/*
 * Sets the text's font size once, to 4% of screen width.
 */
using UnityEngine;

public class Text_Size : MonoBehaviour {

    void Start()
    {
        guiText.fontSize = (int)(Screen.width * 0.04f);
    }
}

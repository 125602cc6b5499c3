/*
 * Each frame shows yourScore, with font size 4.5% of screen width.
 */
using UnityEngine;

public class GUI_Score : MonoBehaviour {

	void Update () {
		guiText.text = string.Empty + GameManager.yourScore;
        guiText.fontSize = (int)(Screen.width * 0.045f);
    }
}

/*
 * Each frame shows the current yourScore as text.
 */
using UnityEngine;

public class Score_Num : MonoBehaviour {

void Update () {
	    guiText.text = string.Empty + GameManager.yourScore;
	}
}

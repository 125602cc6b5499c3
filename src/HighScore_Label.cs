/*
 * Each frame loads the stored best score into GameManager.highScore and shows it.
 */
using UnityEngine;

public class HighScore_Label : MonoBehaviour {


	void Update () {
		
		GameManager.highScore = PlayerPrefs.GetInt("scoreStore");
		guiText.text = string.Empty + GameManager.highScore;
	}
}

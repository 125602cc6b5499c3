/*
 * On click, loads GameScene and sets yourScore back to zero.
 */
using UnityEngine;

public class Restart : MonoBehaviour {

   
	void OnMouseDown()
    {
		Application.LoadLevel("GameScene");
        GameManager.yourScore = 0;
    }
}

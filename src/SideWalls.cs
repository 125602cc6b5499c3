/*
 * When Bouncy_Ball enters this trigger, a score above the stored best replaces it under
 * scoreStore, which reads as 0 when unset. ScoreScene then loads.
 */
using UnityEngine;

public class SideWalls : MonoBehaviour {
	public GameObject Ball;
	
	
	void OnTriggerEnter2D (Collider2D hitInfo) {

        if(hitInfo.name == "Bouncy_Ball")
        {
            if (GameManager.yourScore > PlayerPrefs.GetInt("scoreStore"))
            {
			    PlayerPrefs.SetInt("scoreStore",GameManager.yourScore);
                Debug.Log("You are awesome man");
            }
			Application.LoadLevel("ScoreScene");   	
		}
	}

}

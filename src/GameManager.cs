/*
 * Holds the shared static scores; a positive yourScore is zeroed at scene start, and each
 * Bouncy_Ball hit adds one to both scores.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {
    static public int yourScore;
    static public int highScore;

	void Start () {
    if (yourScore > 0) { yourScore = 0; }
	}
	
void  OnCollisionEnter2D ( Collision2D colinfo  ){
    if (colinfo.collider.name == "Bouncy_Ball"){
        yourScore++;
        highScore++;
        }
}
}

using UnityEngine;

public class GameSetup : MonoBehaviour {

public Camera mainCam; //reference from our main camera in our scene, we use this camera to convert screen-space values to world-space values

public BoxCollider2D topWall; //store references to our box collider and transform for all 4 walls
public BoxCollider2D bottomWall;
public BoxCollider2D leftWall;
public BoxCollider2D rightWall;

	// Use this for initialization
	void Start () {
	
		// Twice the screen width makes the wall span past both screen edges.
		topWall.size = new Vector2(mainCam.ScreenToWorldPoint(new Vector3(Screen.width*2,0,0)).x, 2f); //horizontal size is the same on all walls
		// The top wall sits half a unit above the top edge of the screen.
		topWall.transform.position = new Vector2(2f, mainCam.ScreenToWorldPoint(new Vector3(0,Screen.height,0)).y + 0.5f); //for the top wall, 0.5 gives it an extra padding on the top (move it up slightly)
		
		bottomWall.size = new Vector2(mainCam.ScreenToWorldPoint(new Vector3(Screen.width*2, 0, 0)).x, 2f);
		// The bottom wall sits half a unit below the bottom edge of the screen.
		bottomWall.transform.position = new Vector2(2f, mainCam.ScreenToWorldPoint(new Vector3(0, 0, 0)).y - 0.5f); //for the bottom wall, 0.5 gives it an extra padding going off the bottom of the screen (move it down slightly)
		
		// Twice the screen height makes the side walls span top to bottom.
		leftWall.size = new Vector2(2f, mainCam.ScreenToWorldPoint(new Vector3(0, Screen.height*2, 0)).y); //vertical size is the same on either side walls
		// The left wall is placed on the left screen edge at y 0.
		leftWall.transform.position = new Vector2(mainCam.ScreenToWorldPoint(new Vector3(0, 0, 0)).x, 0); // the horizontal position of the left wall is it's same on the extreme left (the ScreenToWorld conversion), the y is 0 as it spans from the bottom to the top
		
		rightWall.size = new Vector2(2f, mainCam.ScreenToWorldPoint(new Vector3(0, Screen.height*2, 0)).y); //same as above: vertical size is the same on either side walls
		// The right wall is placed half a unit beyond the right screen edge.
		rightWall.transform.position = new Vector2(mainCam.ScreenToWorldPoint (new Vector3(Screen.width, 0, 0)).x +0.5f, 0); // again, the horizontal position takes the extreme right side's world - space values

	}
}

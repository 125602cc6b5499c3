/*
 * Each frame sets the paddle's y to the pointer's world y and keeps x fixed 5 units left of
 * rightWall. The pointer is the first touch on Android when one exists, and the mouse otherwise.
 * The z of 1 gives a point one unit in front of the camera.
 */
using UnityEngine;

public class RightPaddle : MonoBehaviour {	
	
	public Transform rightWall;
	
	private Vector3 pos;

	
	void Update ()
	{
		MoveUpdate();
	}
	
	void MoveUpdate() 
	{
	
		if (Application.platform == RuntimePlatform.Android && Input.touchCount > 0)
		{
			pos = Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, 1));
		}
		else
		{
			pos = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 1));
		}
		
		transform.position = new Vector3(rightWall.position.x - 5, pos.y, pos.z);
	}
	
}

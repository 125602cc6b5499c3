/*
 * Drives the ball's Rigidbody2D. After a 1.5 s delay it launches diagonally at InitSpeed on both
 * axes. Each frame Update holds the horizontal speed at InitSpeed or more and, in most directions,
 * makes |y| equal to |x|. Every 600th frame a boost adds Speed to each moving axis. Touching an
 * object named leftWall or rightWall loads ScoreScene.
 */
using UnityEngine;
using System.Collections;

public class BallControl : MonoBehaviour
{
	public float xForce = 0.1f, yForce = 0.1f;
	/// <summary>
	/// Speed is the amount added per axis at each boost; InitSpeed is both the launch speed and the
	/// lowest |x| that Update allows.
	/// </summary>
	public int Speed = 5,InitSpeed=20;
	/// <summary>
	/// Counts frames, since IncreaseSpeed runs once per Update; starting at 0 means a boost check
	/// also runs on the first frame.
	/// </summary>
	public int count=0;
	IEnumerator Start()
	{
		yield return new WaitForSeconds(1.5f);
	 	BallStart();
	}
	
	/// <summary>
	/// Neither branch matches when x is zero, or when moving right with y strictly between 0 and
	/// InitSpeed, or moving left with y strictly between -InitSpeed and 0, e.g. (25, 10) is left as
	/// is.
	/// </summary>
	void Update()
	{
		// A ball moving right or left keeps at least InitSpeed on x, and y as fast as x in its own
		// direction, e.g. (3, -4) becomes (20, -20).
		if( ((rigidbody2D.velocity.x >= InitSpeed) || (rigidbody2D.velocity.x>0)) && ( (rigidbody2D.velocity.y >= InitSpeed) || (rigidbody2D.velocity.y<=0) ))
		{
			rigidbody2D.velocity = new Vector2(System.Math.Max(rigidbody2D.velocity.x, InitSpeed), rigidbody2D.velocity.y);
			rigidbody2D.velocity = new Vector2(rigidbody2D.velocity.x, rigidbody2D.velocity.y < 0 ? -rigidbody2D.velocity.x : rigidbody2D.velocity.x);
		}
		else if( ((rigidbody2D.velocity.x <= -InitSpeed) || (rigidbody2D.velocity.x<0)) && ( (rigidbody2D.velocity.y <= -InitSpeed) || (rigidbody2D.velocity.y>=0) ))
		{
			// Mirror of the branch above: (-3, 5) becomes (-20, 20).
			rigidbody2D.velocity = new Vector2(System.Math.Min(rigidbody2D.velocity.x, -InitSpeed), rigidbody2D.velocity.y);
			rigidbody2D.velocity = new Vector2(rigidbody2D.velocity.x, rigidbody2D.velocity.y > 0 ? -rigidbody2D.velocity.x : rigidbody2D.velocity.x);
		}
		IncreaseSpeed();
	}
	
	void IncreaseSpeed()
	{
		// Each moving axis gains Speed away from zero, e.g. (20, -20) becomes (25, -25); an axis
		// at zero matches no branch.
		if( (count % 600) == 0)
		{
				//both +ve
				if( (rigidbody2D.velocity.x > 0) && (rigidbody2D.velocity.y > 0))
				{
					rigidbody2D.velocity = new Vector2(rigidbody2D.velocity.x + Speed, rigidbody2D.velocity.y);
					rigidbody2D.velocity = new Vector2(rigidbody2D.velocity.x, rigidbody2D.velocity.y + Speed);
				}
				//both -ve
				else if( (rigidbody2D.velocity.x < 0) && (rigidbody2D.velocity.y <0) )
				{
					rigidbody2D.velocity = new Vector2(rigidbody2D.velocity.x - Speed, rigidbody2D.velocity.y);
					rigidbody2D.velocity = new Vector2(rigidbody2D.velocity.x, rigidbody2D.velocity.y - Speed);
				}
				//x +ve y -ve
				else if( (rigidbody2D.velocity.x > 0) && (rigidbody2D.velocity.y <0) )
				{
					rigidbody2D.velocity = new Vector2(rigidbody2D.velocity.x + Speed, rigidbody2D.velocity.y);
					rigidbody2D.velocity = new Vector2(rigidbody2D.velocity.x, rigidbody2D.velocity.y - Speed);
				}
				//x -ve y +ve
				else if( (rigidbody2D.velocity.x < 0) && (rigidbody2D.velocity.y >0) )
				{
					rigidbody2D.velocity = new Vector2(rigidbody2D.velocity.x - Speed, rigidbody2D.velocity.y);
					rigidbody2D.velocity = new Vector2(rigidbody2D.velocity.x, rigidbody2D.velocity.y + Speed);
				}
		}
		count++;
	}
	void BallStart()
	{
		// With int bounds Random.Range returns 0 or 1, so 0 launches up-right and 1 launches
		// down-left.
		float r = Random.Range(0,2);
		if(r<=0.5f)
		{
			rigidbody2D.velocity = new Vector2(InitSpeed, rigidbody2D.velocity.y);
			rigidbody2D.velocity = new Vector2(rigidbody2D.velocity.x, InitSpeed);
		}
		else
		{
			rigidbody2D.velocity = new Vector2(-1 * InitSpeed, rigidbody2D.velocity.y);
			rigidbody2D.velocity = new Vector2(rigidbody2D.velocity.x, -1 * InitSpeed);
		}
	}
	
	IEnumerator BallReset()
	{
		// Stops the ball, moves it to x 0, y 0 keeping z, and relaunches after 0.8 s.
		rigidbody2D.velocity = new Vector2(0, rigidbody2D.velocity.y);
		rigidbody2D.velocity = new Vector2(rigidbody2D.velocity.x, 0);
		transform.position = new Vector3(0, transform.position.y, transform.position.z);
		transform.position = new Vector3(transform.position.x, 0, transform.position.z);
		yield return new WaitForSeconds(0.8f);
		BallStart();
	}

   void OnCollisionEnter2D(Collision2D colInfo) { 
   if(colInfo.gameObject.name=="leftWall" || colInfo.gameObject.name=="rightWall")
   		Application.LoadLevel("ScoreScene");
	}

} 

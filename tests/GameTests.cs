/*
 * Builds lone game objects by hand, gives each the scripts under test, sends them engine messages
 * directly and checks the fields, texts, level name and static scores that result. No frame loop
 * runs, so each test decides exactly which messages arrive and in what order, and steps coroutines
 * itself. The worked numbers rest on Screen's 1000 by 500 size and a camera at the origin with
 * orthographicSize 5, whose view spans x from -10 to 10 and y from -5 to 5.
 */
using System;
using System.Collections;
using System.IO;
using UnityEngine;
using Xunit;

// The scripts share static state, so the tests stay in one class, which xunit runs one at a time.
public class GameTests
{
	/// <summary>
	/// xunit makes a new instance for each test, so this runs before every one; the new Camera.main
	/// sits at the origin with the default orthographicSize 5.
	/// </summary>
	public GameTests()
	{
		GameManager.yourScore = 0;
		GameManager.highScore = 0;
		PlayerPrefs.SetInt("scoreStore", 0);
		Application.loadedLevelName = "GameScene";
		Camera.main = new GameObject("Main Camera").AddComponent<Camera>();
	}

	/// <summary>
	/// A bare ball with body, collider and BallControl; tests that need sound add AudioSource and
	/// AudioPlay themselves.
	/// </summary>
	static GameObject Ball()
	{
		GameObject ball = new GameObject("Bouncy_Ball");
		ball.AddComponent<Rigidbody2D>();
		ball.AddComponent<Collider2D>();
		ball.AddComponent<BallControl>();
		return ball;
	}

	/// <summary>
	/// Wall and Text make objects that no scene list holds, so only the messages a test sends reach
	/// them.
	/// </summary>
	static BoxCollider2D Wall(string name)
	{
		return new GameObject(name).AddComponent<BoxCollider2D>();
	}

	static GUIText Text(string name)
	{
		return new GameObject(name).AddComponent<GUIText>();
	}

	[Fact]
	public void BallLaunchesDiagonallyEitherWayAfterOneAndAHalfSeconds()
	{
		GameObject ball = Ball();
		IEnumerator start = ball.SendMessage("Start");
		Assert.True(start.MoveNext());
		Assert.Equal(1.5f, ((WaitForSeconds)start.Current).seconds);
		// This second step runs Start past its wait, after which the loop expects a launch
		// velocity on each BallStart.
		start.MoveNext();
		int rightward = 0;
		for (int i = 0; i < 64; i++)
		{
			Vector2 velocity = ball.GetComponent<Rigidbody2D>().velocity;
			Assert.Contains(velocity.ToString(), new string[] { "(20, 20)", "(-20, -20)" });
			if (velocity.x > 0) rightward++;
			ball.SendMessage("BallStart");
		}
		// Both directions must turn up among the 64 launches.
		Assert.InRange(rightward, 1, 63);
	}

	[Fact]
	public void BallIsClampedEachFrameAndBoostedEverySixHundredFrames()
	{
		GameObject ball = Ball();
		Rigidbody2D body = ball.GetComponent<Rigidbody2D>();
		body.velocity = new Vector2(-20, -20);
		ball.SendMessage("Update");
		Assert.Equal(new Vector2(-25, -25), body.velocity);
		ball.SendMessage("Update");
		Assert.Equal(new Vector2(-25, -25), body.velocity);
		body.velocity = new Vector2(3, -4);
		ball.SendMessage("Update");
		Assert.Equal(new Vector2(20, -20), body.velocity);
		// Not clamped when y is between 0 and InitSpeed; frame 600 boosts it.
		ball.GetComponent<BallControl>().count = 600;
		body.velocity = new Vector2(5, 10);
		ball.SendMessage("Update");
		Assert.Equal(new Vector2(10, 15), body.velocity);
	}

	[Fact]
	public void PaddleScoresOnlyTheBallsHits()
	{
		GameObject paddle = new GameObject("rightPaddle");
		paddle.AddComponent<GameManager>();
		GameManager.yourScore = 7;
		// Start is expected to reset the shared score, here from 7 to 0; only the contact from the
		// ball then counts, leaving both scores at 1.
		paddle.SendMessage("Start");
		Assert.Equal(0, GameManager.yourScore);
		paddle.SendMessage("OnCollisionEnter2D", new Collision2D(Ball()));
		paddle.SendMessage("OnCollisionEnter2D", new Collision2D(Wall("topWall").gameObject));
		Assert.Equal(1, GameManager.yourScore);
		Assert.Equal(1, GameManager.highScore);
	}

	[Fact]
	public void BallPlaysItsHitClipOnEveryCollision()
	{
		GameObject ball = Ball();
		ball.AddComponent<AudioSource>();
		ball.AddComponent<AudioPlay>().hit = new AudioClip();
		ball.GetComponent<AudioPlay>().hit.name = "hit";
		StringWriter log = new StringWriter();
		// Redirecting Console output captures what Debug.Log prints for PlayOneShot: the object's
		// name, the clip's name and the volume.
		Console.SetOut(log);
		ball.SendMessage("OnCollisionEnter2D", new Collision2D(Wall("topWall").gameObject));
		Assert.Equal("Bouncy_Ball plays hit at volume 1" + Environment.NewLine, log.ToString());
	}

	[Fact]
	public void PaddlesFollowThePointerHeightFiveUnitsInsideTheirWalls()
	{
		LeftPaddle left = new GameObject("leftPaddle").AddComponent<LeftPaddle>();
		left.leftWall = Wall("leftWall").transform;
		left.leftWall.position = new Vector3(-10, 0, 0);
		RightPaddle right = new GameObject("rightPaddle").AddComponent<RightPaddle>();
		right.rightWall = Wall("rightWall").transform;
		right.rightWall.position = new Vector3(10.5f, 0, 0);
		// Screen point (300, 375) maps to world (-4, 2.5): halfWidth is 5 * 1000 / 500 = 10, so x
		// = (0.6 - 1) * 10 and y = (0.75 * 2 - 1) * 5; the paddles take only the height, and their
		// x is the wall's moved five units inward, -10 to -5 and 10.5 to 5.5.
		Input.mousePosition = new Vector3(300, 375, 0);
		left.gameObject.SendMessage("Update");
		right.gameObject.SendMessage("Update");
		Assert.Equal(new Vector3(-5, 2.5f, 1), left.transform.position);
		Assert.Equal(new Vector3(5.5f, 2.5f, 1), right.transform.position);
		// On Android the mouse leads until a touch is down.
		Application.platform = RuntimePlatform.Android;
		// (0, 125) gives y = (0.25 * 2 - 1) * 5 = -2.5.
		Input.mousePosition = new Vector3(0, 125, 0);
		left.gameObject.SendMessage("Update");
		Assert.Equal(new Vector3(-5, -2.5f, 1), left.transform.position);
		Touch touch = new Touch();
		touch.position = new Vector2(0, 500);
		// The expected y of 5 comes from the first touch at screen height 500; the second, at (0,
		// 0), would give -5.
		Input.touches = new Touch[] { touch, new Touch() };
		left.gameObject.SendMessage("Update");
		Assert.Equal(new Vector3(-5, 5, 1), left.transform.position);
	}

	[Fact]
	public void GameSetupSizesAndPlacesTheWallsFromTheScreen()
	{
		GameSetup setup = new GameObject("GameSetup").AddComponent<GameSetup>();
		setup.mainCam = Camera.main;
		setup.topWall = Wall("topWall");
		setup.bottomWall = Wall("bottomWall");
		setup.leftWall = Wall("leftWall");
		setup.rightWall = Wall("rightWall");
		// Against the view of -10 to 10 across and -5 to 5 up, the expected walls sit on the left
		// edge, half a unit past the right edge, and half a unit beyond the top and bottom.
		setup.gameObject.SendMessage("Start");
		Assert.Equal(new Vector2(30, 2), setup.topWall.size);
		Assert.Equal(new Vector3(2, 5.5f, 0), setup.topWall.transform.position);
		Assert.Equal(new Vector2(30, 2), setup.bottomWall.size);
		Assert.Equal(new Vector3(2, -5.5f, 0), setup.bottomWall.transform.position);
		Assert.Equal(new Vector2(2, 15), setup.leftWall.size);
		Assert.Equal(new Vector3(-10, 0, 0), setup.leftWall.transform.position);
		Assert.Equal(new Vector2(2, 15), setup.rightWall.size);
		Assert.Equal(new Vector3(10.5f, 0, 0), setup.rightWall.transform.position);
	}

	[Fact]
	public void ScoreTextsShowTheScoreSizedByTheScreenWidth()
	{
		GameManager.yourScore = 3;
		GUIText gameScore = Text("Score");
		gameScore.gameObject.AddComponent<GUI_Score>();
		GUIText score = Text("Score");
		score.gameObject.AddComponent<Score_Num>();
		score.gameObject.AddComponent<Text_Size>();
		gameScore.gameObject.SendMessage("Update");
		// Score_Num gets Start before Update; both texts are expected to show the shared yourScore
		// of 3, with font sizes 45 and 40 from a screen 1000 wide.
		score.gameObject.SendMessage("Start");
		score.gameObject.SendMessage("Update");
		Assert.Equal("3", gameScore.text);
		Assert.Equal(45, gameScore.fontSize);
		Assert.Equal("3", score.text);
		Assert.Equal(40, score.fontSize);
	}

	[Fact]
	public void BallInASideWallStoresOnlyABetterScoreAndEndsTheRound()
	{
		GameObject wall = Wall("leftWall").gameObject;
		wall.AddComponent<SideWalls>();
		Collider2D ball = Ball().GetComponent<Collider2D>();
		// A top wall's collider entering is expected to leave the level unchanged.
		wall.SendMessage("OnTriggerEnter2D", Wall("topWall"));
		Assert.Equal("GameScene", Application.loadedLevelName);
		// A stored best of 2 is beaten by 4, which is saved and ends the round; a later score of 1
		// leaves the 4 in place.
		PlayerPrefs.SetInt("scoreStore", 2);
		GameManager.yourScore = 4;
		wall.SendMessage("OnTriggerEnter2D", ball);
		Assert.Equal(4, PlayerPrefs.GetInt("scoreStore"));
		Assert.Equal("ScoreScene", Application.loadedLevelName);
		GameManager.yourScore = 1;
		wall.SendMessage("OnTriggerEnter2D", ball);
		Assert.Equal(4, PlayerPrefs.GetInt("scoreStore"));
	}

	[Fact]
	public void BallMeetingASideWallByNameEndsTheRound()
	{
		GameObject ball = Ball();
		ball.SendMessage("OnCollisionEnter2D", new Collision2D(Wall("topWall").gameObject));
		Assert.Equal("GameScene", Application.loadedLevelName);
		ball.SendMessage("OnCollisionEnter2D", new Collision2D(Wall("rightWall").gameObject));
		Assert.Equal("ScoreScene", Application.loadedLevelName);
	}

	[Fact]
	public void HighScoreLabelShowsAndCopiesTheStoredBest()
	{
		GUIText label = Text("HighScore");
		label.gameObject.AddComponent<HighScore_Label>();
		GameManager.highScore = 9;
		// The label follows the stored best, not GameManager.highScore: 0 while nothing is stored,
		// then 6, which also overwrites the 9 in highScore.
		label.gameObject.SendMessage("Update");
		Assert.Equal("0", label.text);
		PlayerPrefs.SetInt("scoreStore", 6);
		label.gameObject.SendMessage("Update");
		Assert.Equal("6", label.text);
		Assert.Equal(6, GameManager.highScore);
	}

	[Fact]
	public void PauseClicksSwapTheIconsAndFreezeTime()
	{
		Renderer play = new GameObject("Play").AddComponent<Renderer>();
		play.gameObject.AddComponent<Play>();
		Renderer pause = new GameObject("Pause").AddComponent<Renderer>();
		pause.gameObject.AddComponent<Pause>().play = play;
		// Only Pause's object holds a reference to the other icon here, and the second click
		// returns timeScale to 1, which the constructor does not reset.
		play.gameObject.SendMessage("Start");
		Assert.False(play.enabled);
		pause.gameObject.SendMessage("OnMouseDown");
		Assert.False(pause.enabled);
		Assert.True(play.enabled);
		Assert.Equal(0, Time.timeScale);
		pause.gameObject.SendMessage("OnMouseDown");
		Assert.True(pause.enabled);
		Assert.False(play.enabled);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void RestartLoadsTheGameWithTheScoreAtZero()
	{
		GameObject restart = Text("Restart").gameObject;
		restart.AddComponent<Restart>();
		// Starting from ScoreScene shows that the click itself sets GameScene.
		Application.loadedLevelName = "ScoreScene";
		GameManager.yourScore = 5;
		restart.SendMessage("OnMouseDown");
		Assert.Equal("GameScene", Application.loadedLevelName);
		Assert.Equal(0, GameManager.yourScore);
	}
}

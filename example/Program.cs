// Plays the engine's part for the game's scripts: builds each scene's objects in code, sends their
// messages at 60 frames a second and turns typed lines into the player's input and the ball's hits.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Program
{
	/// <summary>
	/// The scene the host last built; Frame compares it with Application.loadedLevelName to notice
	/// a LoadLevel call made by a script.
	/// </summary>
	static string sceneName;
	static List<GameObject> scene = new List<GameObject>();
	/// <summary>
	/// Paired lists: waits[i] is the time left, in seconds, before routines[i] is stepped again, so
	/// every add and remove touches both at the same index.
	/// </summary>
	static List<IEnumerator> routines = new List<IEnumerator>();
	static List<float> waits = new List<float>();

	/// <summary>
	/// Every object Program makes goes through here, so Load's Start, Frame's Update, Show and Find
	/// all reach it.
	/// </summary>
	static GameObject Add(string name)
	{
		GameObject o = new GameObject(name);
		scene.Add(o);
		return o;
	}

	static GameObject Find(string name)
	{
		// Gives the first object with that name, or null when none has it, which is how Main turns
		// away commands naming an object that is not in the current scene.
		return scene.Find(o => o.name == name);
	}

	/// <summary>
	/// Side walls are triggers, so Hit sends them OnTriggerEnter2D, and their SideWalls gets the
	/// ball from Find, which gives null unless Bouncy_Ball is already in the scene; BuildGameScene
	/// adds the ball before any wall.
	/// </summary>
	static BoxCollider2D Wall(string name, bool side)
	{
		BoxCollider2D wall = Add(name).AddComponent<BoxCollider2D>();
		wall.isTrigger = side;
		if (side) wall.gameObject.AddComponent<SideWalls>().Ball = Find("Bouncy_Ball");
		return wall;
	}

	static GameObject Text(string name, string text)
	{
		GameObject label = Add(name);
		label.AddComponent<GUIText>().text = text;
		label.AddComponent<Text_Size>();
		return label;
	}

	static void BuildGameScene()
	{
		// Camera.main is set before GameSetup is handed it; at z -10, ScreenToWorldPoint gives z
		// -10 for a screen point with z 0.
		Camera.main = Add("Main Camera").AddComponent<Camera>();
		Camera.main.transform.position = new Vector3(0, 0, -10);
		GameObject ball = Add("Bouncy_Ball");
		ball.AddComponent<Rigidbody2D>();
		ball.AddComponent<Collider2D>();
		ball.AddComponent<BallControl>();
		ball.AddComponent<AudioSource>();
		ball.AddComponent<AudioPlay>().hit = new AudioClip();
		ball.GetComponent<AudioPlay>().hit.name = "hit";
		GameSetup setup = Add("GameSetup").AddComponent<GameSetup>();
		setup.mainCam = Camera.main;
		setup.topWall = Wall("topWall", false);
		setup.bottomWall = Wall("bottomWall", false);
		setup.leftWall = Wall("leftWall", true);
		setup.rightWall = Wall("rightWall", true);
		GameObject left = Add("leftPaddle");
		left.AddComponent<LeftPaddle>().leftWall = setup.leftWall.transform;
		GameObject right = Add("rightPaddle");
		right.AddComponent<RightPaddle>().rightWall = setup.rightWall.transform;
		// With a Collider2D on each paddle, a hit command naming either paddle passes Main's
		// collider check.
		foreach (GameObject paddle in new GameObject[] { left, right })
		{
			paddle.AddComponent<Collider2D>();
			paddle.AddComponent<GameManager>();
		}
		// AddComponent returns the GUIText, and its gameObject leads back to the Score object,
		// which then gets GUI_Score.
		Add("Score").AddComponent<GUIText>().gameObject.AddComponent<GUI_Score>();
		Renderer pause = Add("Pause").AddComponent<Renderer>();
		Renderer play = Add("Play").AddComponent<Renderer>();
		pause.gameObject.AddComponent<Pause>().play = play;
		play.gameObject.AddComponent<Play>().pause = pause;
	}

	static void BuildScoreScene()
	{
		Text("Score", "").AddComponent<Score_Num>();
		Text("HighScore", "").AddComponent<HighScore_Label>();
		Text("Restart", "Restart").AddComponent<Restart>();
	}

	static void Load(string name)
	{
		// Setting both names together leaves Frame nothing to reload, and clearing the coroutine
		// lists keeps the old scene's routines from running on in the new one.
		sceneName = Application.loadedLevelName = name;
		scene.Clear();
		routines.Clear();
		waits.Clear();
		if (name == "GameScene") BuildGameScene(); else BuildScoreScene();
		// A Start that is a coroutine is stepped to its first wait by Run and queued; any other
		// Start returns null and Run drops it.
		foreach (GameObject o in scene.ToArray()) Run(o.SendMessage("Start"));
		// Walls are listed after every Start has run, so the printed sizes and positions are the
		// ones GameSetup's Start gave them.
		foreach (GameObject o in scene)
		{
			BoxCollider2D wall = o.GetComponent<BoxCollider2D>();
			if (wall != null) Console.WriteLine(o.name + " size " + wall.size + " at " + wall.transform.position);
		}
	}

	// Steps a coroutine to its next WaitForSeconds.
	static void Run(IEnumerator routine)
	{
		// A null routine, or one that finishes without yielding, is not queued.
		if (routine == null || !routine.MoveNext()) return;
		routines.Add(routine);
		// Whatever is yielded must be a WaitForSeconds or this line throws; its seconds become the
		// routine's countdown.
		waits.Add(((WaitForSeconds)routine.Current).seconds);
	}

	static void Frame()
	{
		// Walking backwards keeps earlier indexes valid after RemoveAt, and a routine that Run
		// queues again lands at the end, past i, so it is not stepped twice in one frame.
		for (int i = routines.Count - 1; i >= 0; i--)
		{
			// Each frame counts as 1/60 of a second scaled by Time.timeScale, so a timeScale of 0
			// holds every wait; at scale 1 a 1.5 second wait runs out after about 90 frames.
			waits[i] -= Time.timeScale / 60f;
			if (waits[i] > 0) continue;
			IEnumerator routine = routines[i];
			routines.RemoveAt(i);
			waits.RemoveAt(i);
			Run(routine);
		}
		foreach (GameObject o in scene.ToArray()) o.SendMessage("Update");
		if (Application.loadedLevelName == sceneName) return;
		// The new scene's first frame runs before it is shown.
		Load(Application.loadedLevelName);
		Frame();
	}

	/// <summary>
	/// The other object's collider decides the kind of contact: a trigger gets OnTriggerEnter2D on
	/// both sides with each other's collider, anything else gets OnCollisionEnter2D with a
	/// Collision2D naming the other object.
	/// </summary>
	static void Hit(GameObject ball, GameObject other)
	{
		Collider2D ballCollider = ball.GetComponent<Collider2D>(), otherCollider = other.GetComponent<Collider2D>();
		if (otherCollider.isTrigger)
		{
			ball.SendMessage("OnTriggerEnter2D", otherCollider);
			other.SendMessage("OnTriggerEnter2D", ballCollider);
			return;
		}
		ball.SendMessage("OnCollisionEnter2D", new Collision2D(other));
		other.SendMessage("OnCollisionEnter2D", new Collision2D(ball));
	}

	/// <summary>
	/// Prints one line per call: the scene name, then a part after each " | " for each velocity,
	/// paddle position, text with its font size, and enabled Renderer.
	/// </summary>
	static void Show()
	{
		string line = sceneName;
		foreach (GameObject o in scene)
		{
			Rigidbody2D body = o.GetComponent<Rigidbody2D>();
			GUIText text = o.GetComponent<GUIText>();
			Renderer icon = o.GetComponent<Renderer>();
			if (body != null) line += " | " + o.name + " velocity " + body.velocity;
			if (o.name.EndsWith("Paddle")) line += " | " + o.name + " at " + o.GetComponent<Transform>().position;
			if (text != null) line += " | " + o.name + " \"" + text.text + "\" size " + text.fontSize;
			if (icon != null && icon.enabled) line += " | " + o.name + " shown";
		}
		Console.WriteLine(line);
	}

	public static void Main()
	{
		Load("GameScene");
		Frame();
		Show();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			string verb = words.Length > 0 ? words[0] : "";
			// target is looked up only for two-word lines, and ball is null in ScoreScene, so hit
			// is turned away there.
			GameObject target = words.Length == 2 ? Find(words[1]) : null, ball = Find("Bouncy_Ball");
			float x, y;
			// Mouse coordinates are screen pixels; on Screen's 1000 by 500 size, "mouse 500 250"
			// is the centre of the camera's view.
			if (verb == "mouse" && words.Length == 3 && float.TryParse(words[1], out x) && float.TryParse(words[2], out y))
				Input.mousePosition = new Vector3(x, y, 0);
			else if (verb == "wait" && words.Length == 2 && float.TryParse(words[1], out x))
				for (int i = 1; i < x * 60; i++) Frame();
			else if (verb == "click" && target != null)
				target.SendMessage("OnMouseDown");
			else if (verb == "hit" && target != null && ball != null && target.GetComponent<Collider2D>() != null)
				Hit(ball, target);
			else
			{
				Console.WriteLine("skipped: " + line + " (mouse X Y, wait S, click NAME or hit NAME, a NAME in " + sceneName + ")");
				continue;
			}
			// Every accepted command ends with one more frame, so "wait 1" runs 59 frames in its
			// loop plus this one, 60 in all, and "wait 0.5" runs 30; a skipped line runs no frame.
			Frame();
			Show();
		}
	}
}

// The start: does the host's part of Unity for one level. It registers the level and "Game_Over"
// scenes, built from the game's own components, holds the mouse over the play field, runs frames
// and prints what the game shows.
using System;
using System.Linq;
using UnityEngine;

static class Program
{
	/// <summary>
	/// Creates a tagged GameObject with the given component types and places it. Report and the
	/// game's scripts look objects up by these tags.
	/// </summary>
	static GameObject Make(string name, string tag, Vector3 position, params Type[] components)
	{
		GameObject go = new GameObject(name, components) { tag = tag };
		go.transform.position = position;
		return go;
	}

	/// <summary>
	/// Makes a TextMesh child tagged and named after its label, so "Score" gives a ScoreDisplay
	/// object. ScoreManager's Update writes into it by tag, and Text reads it back the same way.
	/// </summary>
	static TextMesh Display(string tag, Transform parent)
	{
		GameObject go = Make(tag + "Display", tag, Vector3.zero, typeof(TextMesh));
		go.transform.parent = parent;
		return go.GetComponent<TextMesh>();
	}

	static void BuildLevel()
	{
		Make("Main Camera", "MainCamera", new Vector3(0, 0, -10), typeof(Camera), typeof(DetectClicksAndTouches));
		Make("LevelManager", "Untagged", Vector3.zero, typeof(LevelManager)).GetComponent<LevelManager>().levelNames = new[] { "Level01" };
		Make("LivesManager", "Untagged", Vector3.zero, typeof(LivesManager));
		Make("ScoreManager", "Untagged", Vector3.zero, typeof(ScoreManager));
		Make("TimeManager", "Untagged", Vector3.zero, typeof(TimeManager));
		Make("BonusManager", "Untagged", Vector3.zero, typeof(BonusManager));

		GameObject hud = Make("HUD", "Untagged", Vector3.zero);
		Display("Score", hud.transform);
		Display("Lives", hud.transform);
		Display("TimeDisplay", hud.transform);
		GameObject endScreen = Make("EndScreen", "Untagged", Vector3.zero);
		Display("Time", endScreen.transform);
		Display("LivesLost", endScreen.transform);
		// The end screen starts inactive, and GameObject.Find skips inactive objects, so Report
		// and Main see "EndScreen" only once it is switched on.
		endScreen.SetActive(false);
		LevelComplete levelComplete = Make("LevelComplete", "Untagged", Vector3.zero, typeof(LevelComplete)).GetComponent<LevelComplete>();
		levelComplete.endLevelScreen = endScreen;
		levelComplete.pauseScreen = Make("PauseButton", "Untagged", Vector3.zero);

		Make("BallSpawner", "BallSpawner", Vector3.zero);
		GameObject ball = Make("Ball", "Ball", Vector3.zero, typeof(BallScript), typeof(Rigidbody), typeof(SphereCollider));
		ball.transform.localScale = Vector3.one * 0.5f;
		// Along z the field runs Goal1 at -5, the paddle at -4, the blocks at 2, 3.5 and 5, and
		// Goal2 at 6.
		GameObject paddle = Make("Paddle", "Player1", new Vector3(0, -2, -4), typeof(FollowMouseOrTouch), typeof(BoxCollider));
		paddle.GetComponent<BoxCollider>().size = new Vector3(1.5f, 1.5f, 0.3f);
		Make("Goal1", "Goal1", new Vector3(0, 0, -5), typeof(BoxCollider)).GetComponent<BoxCollider>().size = new Vector3(10, 10, 0.2f);
		Make("Goal2", "Goal2", new Vector3(0, 0, 6), typeof(BoxCollider)).GetComponent<BoxCollider>().size = new Vector3(10, 10, 0.2f);
		// Block i sits at z = 2 + 1.5 i and is worth 100 (i + 1), so the blocks give 100, 200 and
		// 300 points, with "Ball" as their only valid tag.
		for (int i = 0; i < 3; i++)
		{
			GibPointsOnCollide block = Make("Block" + i, "Block", new Vector3(0, 0, 2 + 1.5f * i), typeof(BoxCollider), typeof(GibPointsOnCollide)).GetComponent<GibPointsOnCollide>();
			block.validTags = new[] { "Ball" };
			block.physicsGiblets = new GameObject[0];
			block.staticGiblets = new GameObject[0];
			block.pointValue = 100 * (i + 1);
		}
	}

	static string Text(string tag)
	{
		GameObject go = GameObject.FindGameObjectWithTag(tag);
		// Gives "-" when no active object has the tag, as for the end screen's displays while it
		// is hidden.
		return go ? go.GetComponent<TextMesh>().text : "-";
	}

	static void Report()
	{
		GameObject ball = GameObject.FindGameObjectWithTag("Ball");
		// {0,5:0.00} right-aligns the time in five characters with two decimals, so 3.5 prints as
		// " 3.50".
		Console.WriteLine("t={0,5:0.00}s level {1} score {2} lives {3} time left {4} blocks left {5} paddle {6} ball {7}",
			Time.time, Application.loadedLevelName, ScoreManager.GetScore(), LivesManager.GetLives(), TimeManager.GetTime(),
			GameObject.FindGameObjectsWithTag("Block").Length, GameObject.FindGameObjectWithTag("Player1").transform.position,
			ball ? ball.transform.position + " moving " + ball.rigidbody.velocity : "cleared");
		if (GameObject.Find("EndScreen")) Console.WriteLine("        end screen: time bonus {0} lives bonus {1}", Text("Time"), Text("LivesLost"));
	}

	static void Main()
	{
		Engine.Reset();
		Engine.RegisterScene("Level01", BuildLevel);
		// Game_Over is registered with an empty builder, so loading it gives an empty scene.
		Engine.RegisterScene("Game_Over", () => { });
		Engine.Load("Level01");
		Engine.MoveMouse(new Vector3(Screen.width / 2f, Screen.height / 2f, 0));
		Engine.Frame();
		Report();

		int score = 0;
		// ballDirection is the sign of the ball's last seen z speed and starts at -1. endShown
		// stays -1 until the end screen first appears, then holds that game time.
		float ballDirection = -1, endShown = -1;
		// Runs at most 60 * 40 = 2400 frames, which is 40 seconds at the default 1/60 s step. It
		// stops 12 seconds of game time after the end screen first shows.
		for (int frame = 1; frame <= 60 * 40 && (endShown < 0 || Time.time < endShown + 12); frame++)
		{
			Engine.Frame();
			GameObject ball = GameObject.FindGameObjectWithTag("Ball");
			// A z velocity of the opposite sign to ballDirection makes the product negative:
			// heading -1 with a z speed of 3 gives -3, so the turn is logged and the heading
			// becomes +1.
			if (ball && ball.rigidbody.velocity.z * ballDirection < 0)
			{
				ballDirection = -ballDirection;
				Console.WriteLine("t={0,5:0.00}s the ball turns, now moving {1}", Time.time, ball.rigidbody.velocity);
			}
			if (ScoreManager.GetScore() != score)
			{
				Console.WriteLine("t={0,5:0.00}s score +{1} = {2}, blocks left {3}", Time.time, ScoreManager.GetScore() - score,
					ScoreManager.GetScore(), GameObject.FindGameObjectsWithTag("Block").Length);
				score = ScoreManager.GetScore();
			}
			if (endShown < 0 && GameObject.Find("EndScreen"))
			{
				endShown = Time.time;
				Console.WriteLine("t={0,5:0.00}s end screen up", Time.time);
			}
			if (frame % 60 == 0) Report();
		}
		// The cast uses UnityEngine.Object's bool conversion, which is false when Find gives null.
		Console.WriteLine("End screen up: {0}", (bool)GameObject.Find("EndScreen"));
		foreach (string tag in new[] { "Score", "Lives", "TimeDisplay", "Time", "LivesLost" })
			Console.WriteLine("{0,-11} display shows {1}", tag, Text(tag));
	}
}

/*
 * Covers the end of a level: the bonus paid when the last block goes, the unlocked level count,
 * the level index, the demo end screen, the level clock, and the stats screen. Level builds a
 * standard scene, and the tests then destroy blocks or run time forward before reading the static
 * managers, PlayerPrefs and text meshes.
 */
using UnityEngine;
using Xunit;

public class LevelEndTests
{
	GameObject endScreen, pauseScreen, block;

	/// <summary>
	/// Sets up two listed levels, a clock of 100 s, the given number of lives, one ball of each
	/// kind, and a single block. The end screen starts hidden, and its Time and LivesLost texts are
	/// its children.
	/// </summary>
	void Level(string name = "L2", int lives = 2)
	{
		H.Scene(() =>
		{
			H.Add<LevelManager>().levelNames = new[] { "L1", "L2" };
			H.Add<LivesManager>().initialLives = lives;
			H.Add<TimeManager>().levelTime = 100;
			H.Add<BonusManager>();
			H.Add<SlowTimeWhenClicked>();
			endScreen = H.Go("EndScreen");
			H.Add<TextMesh>("Time").transform.parent = endScreen.transform;
			H.Add<TextMesh>("LivesLost").transform.parent = endScreen.transform;
			endScreen.SetActive(false);
			pauseScreen = H.Go("Pause");
			LevelComplete complete = H.Add<LevelComplete>();
			complete.endLevelScreen = endScreen;
			complete.pauseScreen = pauseScreen;
			H.Go("Ball");
			H.Go("MetalBall");
			block = H.Go("Block");
		}, name);
	}

	[Fact]
	public void The_last_block_gone_pays_the_bonus_and_shows_the_end_screen()
	{
		Level();
		Engine.Run(2);
		Assert.False(endScreen.activeSelf);
		Engine.Press(KeyCode.Space);
		Engine.Frame();
		// Space with SlowTimeWhenClicked present is expected to slow the game to a quarter of
		// normal speed.
		Assert.Equal(0.25f, Time.timeScale);
		UnityEngine.Object.Destroy(block);
		for (int i = 0; i < 300 && !endScreen.activeSelf; i++) Engine.Frame();
		Assert.True(endScreen.activeSelf);
		Assert.True(pauseScreen == null);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(0, H.Count("Ball") + H.Count("MetalBall"));
		// L2 has index 1 in the level list, so finishing it should unlock 2 levels.
		Assert.Equal(2, PlayerPrefs.GetInt("UnlockedLevels"));
		Engine.Frame();
		int secondsLeft = TimeManager.GetTime();
		Assert.InRange(secondsLeft, 97, 98);
		Assert.Equal((100 * secondsLeft).ToString("D8"), H.Text("Time"));
		// With 2 lives the lives bonus starts at 20000. The mouse-played level with 1 life pays
		// 10000, which puts each life at 10000.
		Assert.Equal("00020000", H.Text("LivesLost"));
		Engine.Run(0.1f);
		Assert.Equal(100 * secondsLeft + 20000, ScoreManager.GetScore());
		Engine.Run(1);
		Assert.Equal(secondsLeft, TimeManager.GetTime());
		Assert.Equal(1f, Time.timeScale);
		Assert.True(int.Parse(H.Text("LivesLost")) < 20000);
		for (int i = 0; i < 180; i++)
		{
			Engine.Frame();
			// The two figures count down toward zero without ever going negative, while the score
			// already holds the full bonus.
			Assert.DoesNotContain("-", H.Text("Time") + H.Text("LivesLost"));
		}
		Assert.Equal("00000000", H.Text("Time"));
		Assert.Equal("00000000", H.Text("LivesLost"));
		Assert.Equal(100 * secondsLeft + 20000, ScoreManager.GetScore());
	}

	[Fact]
	public void A_level_played_with_the_mouse_breaks_every_block_and_ends_with_the_bonus()
	{
		GameObject end = null;
		H.Scene(() =>
		{
			H.Add<Camera>("MainCamera", 0, 0, -10);
			H.Add<LevelManager>().levelNames = new[] { "L1" };
			H.Add<LivesManager>().initialLives = 1;
			H.Add<BonusManager>();
			(end = H.Go("End")).SetActive(false);
			H.Add<LevelComplete>().endLevelScreen = end;
			H.Go("BallSpawner");
			H.Body("Ball", 0, 0, 0).AddComponent<BallScript>();
			H.Box("Player1", 2, 2, -4).AddComponent<FollowMouseOrTouch>();
			H.Wall("Goal1", -5);
			H.Wall("Goal2", 6);
			for (int i = 0; i < 2; i++)
			{
				GibPointsOnCollide block = H.Box("Block", 0, 0, 2 + 2 * i).AddComponent<GibPointsOnCollide>();
				block.validTags = new[] { "Ball" };
				block.pointValue = 100;
			}
		}, "L1");
		Engine.MoveMouse(new Vector3(512, 384, 0));
		Engine.Run(10);
		Assert.True(end.activeSelf);
		Assert.Equal(200 + 100 * TimeManager.GetTime() + 10000, ScoreManager.GetScore());
	}

	[Fact]
	public void The_unlocked_count_only_rises_and_an_unlisted_level_has_index_minus_one()
	{
		Level("L1");
		PlayerPrefs.SetInt("UnlockedLevels", 5);
		UnityEngine.Object.Destroy(block);
		Engine.Run(1);
		// The stored count of 5 is above what finishing L1 would give, so it is expected to stay
		// at 5.
		Assert.Equal(5, PlayerPrefs.GetInt("UnlockedLevels"));
		Assert.Equal(0, LevelManager.GetLevelIndex());
		Level("Bonus");
		Assert.Equal(-1, LevelManager.GetLevelIndex());
	}

	[Fact]
	public void DemoComplete_clears_the_balls_and_shows_its_end_screen()
	{
		GameObject demoEnd = null;
		H.Scene(() =>
		{
			demoEnd = H.Go("DemoEnd");
			demoEnd.SetActive(false);
			H.Add<DemoComplete>().endLevelScreen = demoEnd;
			H.Go("Ball");
		});
		Engine.Run(1);
		Assert.True(demoEnd.activeSelf);
		Assert.Equal(0, H.Count("Ball"));
	}

	[Fact]
	public void The_level_clock_counts_scaled_time_down_to_zero_and_pauses()
	{
		H.Scene(() => { H.Add<TimeManager>().levelTime = 3; H.Add<TimerPause>(); });
		Engine.Run(2);
		Assert.Equal(3, TimeManager.GetTime());
		TimeManager.UnpauseTimer();
		Time.timeScale = 0.5f;
		Engine.Run(1.1f);
		// The clock holds 3 while paused. Over 1.1 s at half speed it loses 0.55 s, and 2.45 is
		// shown as 2.
		Assert.Equal(2, TimeManager.GetTime());
		Time.timeScale = 1;
		Engine.Run(5);
		Assert.Equal(0, TimeManager.GetTime());
		TimeManager.ResetTime();
		Assert.Equal(3, TimeManager.GetTime());
		// Paused time does not count toward the total: 0.55 s plus the 5 s run gives about 5.55 s.
		Assert.InRange(TimeManager.GetTotalTimeElapsed(), 5.5f, 5.6f);
		Engine.RegisterScene("Resume", () => H.Add<TimerUnpause>());
		TimeManager.PauseTimer();
		Application.LoadLevel("Resume");
		Engine.Run(1.1f);
		// The timer was paused before the load, and TimerUnpause in the new scene restarts it: 3 −
		// 1.1 = 1.9, shown as 1.
		Assert.Equal(1, TimeManager.GetTime());
	}

	[Fact]
	public void Stats_show_lives_lost_and_time_played_and_keep_the_best_score()
	{
		H.Scene(() => { H.Add<TimeManager>(); H.Add<LivesManager>(); });
		// 3725 s is 1 hour, 2 minutes and 5 seconds, which appears below as "01:02:05".
		Engine.Run(3725, 5);
		LivesManager.RemoveLife();
		LivesManager.RemoveLife();
		ScoreManager.AddPoints(500);
		PlayerPrefs.SetInt("HighScore", 800);
		Engine.RegisterScene("Stats", () => { H.Add<TextMesh>("LivesLost"); H.Add<TextMesh>("Time"); H.Add<StatsManager>(); });
		Application.LoadLevel("Stats");
		Engine.Frame(0.1f);
		Engine.Frame();
		Assert.Equal("00000002", H.Text("LivesLost"));
		Assert.Equal("01:02:05", H.Text("Time"));
		// A score of 500 is below the stored 800, so the high score stays at 800. Once the score
		// reaches 1000, ReportScore raises it.
		Assert.Equal(800, PlayerPrefs.GetInt("HighScore"));
		ScoreManager.AddPoints(500);
		ScoreManager.ReportScore();
		Assert.Equal(1000, PlayerPrefs.GetInt("HighScore"));
	}
}

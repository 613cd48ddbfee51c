/*
 * Exercises the level-navigation components by building scenes from setup lambdas, driving time,
 * input and messages through Engine, and then reading Application.loadedLevelName. Most tests
 * register each scene they expect to reach with Engine.RegisterScene before they trigger a load.
 * Several tests share the Levels action, so every scene registered that way carries a LevelManager
 * that lists L1, L2 and L3. Global state set between steps, such as the UnlockedLevels preference
 * and Time.timeScale, is asserted on directly, so the order of calls inside each test matters.
 */
using System;
using UnityEngine;
using Xunit;

public class NavigationTests
{
	/// <summary>
	/// Shared scene builder: each scene built with it gets a LevelManager whose list is L1, L2, L3,
	/// so every loaded level sees the same three-level order.
	/// </summary>
	static readonly Action Levels = () => H.Add<LevelManager>().levelNames = new[] { "L1", "L2", "L3" };

	static void Register(params string[] names)
	{
		foreach (string name in names) Engine.RegisterScene(name, Levels);
	}

	[Fact]
	public void Level_buttons_load_the_next_level_or_the_level_at_their_index_and_locked_ones_hide()
	{
		GameObject next = null, second = null, third = null;
		H.Scene(() =>
		{
			Levels();
			(second = H.Go()).AddComponent<LoadLevelByIndexOnClicked>().index = 1;
			(third = H.Go()).AddComponent<LoadLevelByIndexOnClicked>().index = 2;
		}, "L1");
		Register("L2", "L3");
		// UnlockedLevels is set to 1 before the first frame, and the asserts then expect the
		// index-1 button shown and the index-2 button hidden: with this value, index 1 counts as
		// unlocked and index 2 as locked.
		PlayerPrefs.SetInt("UnlockedLevels", 1);
		Engine.Frame();
		Assert.True(second.activeSelf);
		Assert.False(third.activeSelf);
		// Clicked arrives through SendMessage rather than mouse input, and the level change only
		// shows up after the following Engine.Frame.
		second.SendMessage("Clicked");
		Engine.Frame();
		Assert.Equal("L2", Application.loadedLevelName);
		H.Scene(() => { Levels(); next = H.Add<LoadNextLevelOnClicked>().gameObject; }, "L2");
		Register("L3");
		next.SendMessage("Clicked");
		Engine.Frame();
		Assert.Equal("L3", Application.loadedLevelName);
		// L3 is the last name in the list, so LoadNextLevel called from it leaves L3 loaded, which
		// the next assert checks.
		LevelManager.LoadNextLevel();
		Engine.Frame();
		Assert.Equal("L3", Application.loadedLevelName);
	}

	[Fact]
	public void A_target_touched_then_clicked_shows_its_effect_and_loads_half_a_second_later()
	{
		GameObject indicator = null;
		LoadLevelOnCollideWithDelay target = null;
		H.Scene(() =>
		{
			H.Add<TimeManager>().levelTime = 50;
			target = H.Box("Target", 0, 0, 0).AddComponent<LoadLevelOnCollideWithDelay>();
			target.validTags = new[] { "Player1" };
			target.level = "Exit";
			(target.clickedEffect = H.Prefab("Sparks")).tag = "Sparks";
			target.delayIndicator = indicator = H.Go("Indicator");
			indicator.SetActive(false);
		});
		Engine.RegisterScene("Exit", () => { });
		// A click before any Player1 body touches the target must not load Exit; after one second
		// the unnamed scene, reported as Test, is still loaded.
		H.MouseClick();
		Engine.Run(1);
		Assert.Equal("Test", Application.loadedLevelName);
		H.Body("Player1", 0, 0, 0);
		H.Frames(3);
		Assert.True(indicator.activeSelf);
		// With levelTime 50 the timer reads 38 after ten seconds and 49 right after the click on
		// the touched target, so both values pin what the click does to the timer.
		Engine.Run(10);
		Assert.Equal(38, TimeManager.GetTime());
		H.MouseClick();
		Assert.NotNull(GameObject.Find("Sparks(Clone)"));
		Assert.Equal(49, TimeManager.GetTime());
		// Pressing Space during the delay is followed, 0.4 s after the click, by two objects
		// tagged Sparks and no level change yet; by 0.5 s Exit is loaded.
		Engine.Press(KeyCode.Space);
		Engine.Run(0.4f);
		Assert.Equal(2, H.Count("Sparks"));
		Assert.Equal("Test", Application.loadedLevelName);
		Engine.Run(0.1f);
		Assert.Equal("Exit", Application.loadedLevelName);
	}

	[Fact]
	public void The_exit_target_without_an_indicator_loads_the_next_level_when_the_mouse_is_released_on_it()
	{
		H.Scene(() =>
		{
			Levels();
			ExitGameOnCollideWithDelay exit = H.Box("Exit", 0, 0, 0).AddComponent<ExitGameOnCollideWithDelay>();
			exit.validTags = new[] { "Player1" };
			exit.loadNextLevel = true;
			exit.clickedEffect = H.Prefab("Sparks");
			H.Body("Player1", 0, 0, 0);
		}, "L1");
		Register("L2");
		H.Frames(3);
		// Holding mouse button 0 for a second leaves L1 loaded; only the release starts the
		// delayed load, which finishes within 0.6 s, and because loadNextLevel is set the target
		// is L2 from the list rather than a named level.
		Engine.PressMouse(0);
		Engine.Run(1);
		Assert.Equal("L1", Application.loadedLevelName);
		Engine.ReleaseMouse(0);
		Engine.Run(0.6f);
		Assert.Equal("L2", Application.loadedLevelName);
	}

	[Fact]
	public void Keys_taps_activation_and_the_start_again_button_load_their_levels()
	{
		H.Scene(() => H.Add<LoadLevelOnEscape>().levelName = "Menu", "Play");
		Engine.RegisterScene("Menu", () => H.Add<LoadLevelOnTap>().levelName = "Play");
		H.Key(KeyCode.Escape);
		Assert.Equal("Menu", Application.loadedLevelName);
		// Tap loading is checked with the platform set to Android, where one touch at (100,100)
		// and one frame reach Play.
		Engine.SetPlatform(RuntimePlatform.Android);
		Engine.Touch(new Vector2(100, 100));
		Engine.Frame();
		Assert.Equal("Play", Application.loadedLevelName);
		Engine.Lift();
		Engine.RegisterScene("Again", () => { H.Add<ResetScene>(); H.Add<StartOver>(); });
		Application.LoadLevel("Again");
		H.Frames(2);
		GameObject before = GameObject.Find("Untagged");
		H.Key(KeyCode.R);
		Assert.Equal("Again", Application.loadedLevelName);
		Assert.True(before == null);
		// Clicking the GUI button labelled Start Again reaches Play within two frames.
		Engine.Click("Start Again");
		H.Frames(2);
		Assert.Equal("Play", Application.loadedLevelName);
		GameObject loader = null;
		H.Scene(() => { (loader = H.Go()).SetActive(false); loader.AddComponent<LoadLevelOnActive>().levelName = "Menu"; });
		// Menu is registered again with an empty builder before the LoadLevelOnActive part begins.
		Engine.RegisterScene("Menu", () => { });
		// The loader starts inactive, so a frame keeps Test loaded; the load comes only in the
		// frame after SetActive(true).
		Engine.Frame();
		Assert.Equal("Test", Application.loadedLevelName);
		loader.SetActive(true);
		Engine.Frame();
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void Camera_fades_come_after_their_time_and_the_fading_level_change_two_seconds_later()
	{
		H.Scene(() =>
		{
			H.Add<CameraFadeOutAfterTime>().timeBeforeFade = 1;
			CameraFadeOutAndChangeLevelAfterTime change = H.Add<CameraFadeOutAndChangeLevelAfterTime>();
			change.timeBeforeFade = 2;
			change.levelName = "Credits";
		});
		Engine.RegisterScene("Credits", () => { });
		// With timeBeforeFade 1 there is no PFX_FadeOut clone at 0.9 s; destroying the clone at
		// 1.1 s and finding none at 1.6 s shows that the fade is spawned once, not every frame.
		Engine.Run(0.9f);
		Assert.Null(GameObject.Find("PFX_FadeOut(Clone)"));
		Engine.Run(0.2f);
		UnityEngine.Object.Destroy(GameObject.Find("PFX_FadeOut(Clone)"));
		Engine.Run(0.5f);
		Assert.Null(GameObject.Find("PFX_FadeOut(Clone)"));
		// The level-changing fade has timeBeforeFade 2 plus a further two seconds: at 0.9 + 0.2 +
		// 0.5 + 2.3 = 3.9 s Test is still loaded, and at 4.1 s Credits is.
		Engine.Run(2.3f);
		Assert.Equal("Test", Application.loadedLevelName);
		Engine.Run(0.2f);
		Assert.Equal("Credits", Application.loadedLevelName);
	}

	[Fact]
	public void The_level_display_shows_the_number_and_the_managers_go_at_the_game_end()
	{
		H.Scene(() =>
		{
			H.Add<SetLevelDisplay>("Level");
			H.Go("DestroyOnGameEnd");
			H.Add<DestroyManagers>();
		}, "Level03");
		H.Frames(2);
		// The scene name Level03 shows as LEVEL 3 and Level10 as LEVEL 10, so leading zeros of the
		// number are dropped.
		Assert.Equal("LEVEL 3", H.Text("Level"));
		Assert.Equal(0, H.Count("DestroyOnGameEnd"));
		Engine.RegisterScene("Level10", () => H.Add<SetLevelDisplay>("Level"));
		Engine.Load("Level10");
		H.Frames(2);
		Assert.Equal("LEVEL 10", H.Text("Level"));
	}

	[Fact]
	public void Scored_levels_go_to_the_purchase_screen_while_the_game_is_unpaid()
	{
		LoadLevelOnClicked scored = null, free = null;
		H.Scene(() =>
		{
			H.Add<SlowTimeWhenClicked>();
			(scored = H.Add<LoadLevelOnClicked>()).levelName = "Level01";
			scored.scoreLevel = true;
			(free = H.Add<LoadLevelOnClicked>()).levelName = "Tutorial";
			free.delay = 1;
		});
		// Space is pressed while SlowTimeWhenClicked is in the scene; after the scored button
		// sends the game to BUY_GAME, the asserts expect timeScale 1 and fixedDeltaTime 0.02.
		H.Key(KeyCode.Space);
		scored.SendMessage("Clicked");
		Engine.Frame();
		Assert.Equal("BUY_GAME", Application.loadedLevelName);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(0.02f, Time.fixedDeltaTime, 5);
		// A fresh scene is needed because BUY_GAME replaced the first one; with delay 1, Test is
		// still loaded at 0.9 s and Tutorial is loaded at 1.1 s.
		H.Scene(() => { (free = H.Add<LoadLevelOnClicked>()).levelName = "Tutorial"; free.delay = 1; });
		free.SendMessage("Clicked");
		Engine.Run(0.9f);
		Assert.Equal("Test", Application.loadedLevelName);
		Engine.Run(0.2f);
		Assert.Equal("Tutorial", Application.loadedLevelName);
	}

	[Fact]
	public void Purchase_messages_update_the_status_and_remove_the_buy_button()
	{
		GameObject buy = null;
		H.Scene(() => { H.Add<TextMesh>("Status").gameObject.AddComponent<PurchaseStatus>(); (buy = H.Go()).AddComponent<DestroyOnPurchased>(); });
		GameObject status = GameObject.FindWithTag("Status");
		H.Frames(2);
		Assert.True(buy != null);
		// PurchaseFailed passes its text straight to the Status TextMesh, while Purchased replaces
		// it with the fixed thank-you text and removes the object holding DestroyOnPurchased.
		status.SendMessage("PurchaseFailed", "Payment declined");
		Assert.Equal("Payment declined", H.Text("Status"));
		status.SendMessage("Purchased");
		buy.SendMessage("Purchased");
		Engine.Frame();
		Assert.Equal("Thank you for buying our game!", H.Text("Status"));
		Assert.True(buy == null);
	}
}

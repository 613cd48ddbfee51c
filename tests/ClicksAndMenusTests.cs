/*
 * Checks that clicks and touches reach Clicked handlers through colliders, and what those handlers
 * do. The handlers covered destroy tagged objects, toggle the finger offset, quit, open links,
 * play sounds and animations, pause behind a menu, and queue menu animations. Input is fed through
 * the engine's mouse, touch and key calls, and each step is followed by one or more frames so that
 * the components see it.
 */
using UnityEngine;
using Xunit;

public class ClicksAndMenusTests
{
	/// <summary>
	/// This is the screen point that the test camera at z -10 sees at the world origin, where the
	/// buttons are placed.
	/// </summary>
	static readonly Vector3 Centre = new Vector3(512, 384, 0);

	[Fact]
	public void A_click_or_a_touch_on_a_collider_reaches_its_Clicked_handlers()
	{
		GameObject button = null;
		H.Scene(() =>
		{
			H.Add<Camera>("MainCamera", 0, 0, -10).gameObject.AddComponent<DetectClicksAndTouches>();
			button = H.Box("Button", 0, 0, 0);
			button.AddComponent<Renderer>();
			button.AddComponent<GUI_Clicked>();
			button.AddComponent<DestroyTaggedObjectsOnClicked>().tag = "Enemy";
			H.Go("Enemy");
		});
		// The mouse has not yet been moved over the button, so this click has to miss and the
		// Enemy must still be there afterwards.
		H.MouseClick();
		Assert.Equal(1, H.Count("Enemy"));
		Engine.MoveMouse(Centre);
		H.MouseClick();
		Assert.Equal(Color.red, button.renderer.material.GetColor("_Color"));
		Assert.Equal(0, H.Count("Enemy"));
		// The colour is reset to white first, so red afterwards can only come from the touch that
		// follows.
		button.renderer.material.SetColor("_Color", Color.white);
		Engine.Touch(Centre);
		Engine.Frame();
		Assert.Equal(Color.red, button.renderer.material.GetColor("_Color"));
		Engine.Lift();
		// Two buttons share one spot with On hidden, so only the visible one is hit. Each tap
		// should flip FingerOffset, which is checked against tap % 2: 1 after the first tap and 0
		// after the second.
		Engine.SetPlatform(RuntimePlatform.Android);
		Object.Destroy(button);
		GameObject on = H.Box("On", 0, 0, 0), off = H.Box("Off", 0, 0, 0);
		ToggleOffsetOnClicked turnOn = off.AddComponent<ToggleOffsetOnClicked>(), turnOff = on.AddComponent<ToggleOffsetOnClicked>();
		turnOn.onButton = turnOff.onButton = on;
		turnOn.offButton = turnOff.offButton = off;
		turnOff.isOnButton = false;
		on.SetActive(false);
		Engine.Frame();
		for (int tap = 1; tap <= 2; tap++)
		{
			Engine.Touch(Centre);
			Engine.Frame();
			Engine.Lift();
			Engine.Frame();
			Assert.Equal(tap % 2, PlayerPrefs.GetInt("FingerOffset"));
		}
	}

	[Fact]
	public void Clicked_handlers_quit_open_links_and_play_sounds_and_animations()
	{
		GameObject quit = null, link = null, sound = null, anim = null, once = null, target = null;
		H.Scene(() =>
		{
			H.Add<ExitGameOnStart>();
			quit = H.Add<ExitGameOnClicked>().gameObject;
			(link = H.Go()).AddComponent<OpenLinkOnClicked>().url = "https://example.org";
			(sound = H.Go()).AddComponent<AudioSource>().clip = AudioClip.Create("click", 44100, 1, 44100, false);
			sound.AddComponent<PlaySoundOnClicked>();
			(target = H.Go()).AddComponent<Animation>();
			PlayAnimationOnClicked play = (anim = H.Go()).AddComponent<PlayAnimationOnClicked>();
			play.objects = new[] { target };
			play.animationName = "open";
			PlayAnimationOnClickedThenDie die = (once = H.Go()).AddComponent<PlayAnimationOnClickedThenDie>();
			die.objects = new[] { target };
			die.animationName = "close";
		});
		// Full screen is switched on first, so finding it false afterwards shows that one of the
		// Clicked handlers turned it off.
		Screen.fullScreen = true;
		Engine.Frame();
		Assert.False(Engine.QuitCalled);
		foreach (GameObject go in new[] { link, sound, anim }) go.SendMessage("Clicked");
		Assert.False(Screen.fullScreen);
		Assert.True(sound.audio.isPlaying);
		Assert.Equal("open", target.animation.Playing);
		// The link is expected only after 0.1 s of running, not at the moment Clicked is sent.
		Engine.Run(0.1f);
		Assert.Equal("https://example.org", Engine.OpenedUrl);
		// With a camera fade-out already started, the self-destroying handler should still play
		// "close" and remove its own object, and no PFX_FadeOut clone should appear.
		CameraFade.FadeOutMain();
		once.SendMessage("Clicked");
		Engine.Frame();
		Assert.Equal("close", target.animation.Playing);
		Assert.True(once == null);
		Assert.Null(GameObject.Find("PFX_FadeOut(Clone)"));
		quit.SendMessage("Clicked");
		Assert.True(Engine.QuitCalled);
		// A fresh scene in which ExitGameOnStart has its flag set should quit on its first frame,
		// unlike the default instance above.
		H.Scene(() => H.Add<ExitGameOnStart>().exitGameForRealz = true);
		Engine.Frame();
		Assert.True(Engine.QuitCalled);
	}

	GameObject menu, gui;

	/// <summary>
	/// Builds a hidden menu, a visible gui object and a trigger box that only counts objects tagged
	/// Ball. The two tests below share the menu and gui fields filled in here.
	/// </summary>
	void PauseScene()
	{
		H.Scene(() =>
		{
			menu = H.Go("Menu");
			menu.SetActive(false);
			gui = H.Go("Gui");
			GameObject pauser = H.Box("Pauser", 0, 0, 0);
			pauser.GetComponent<BoxCollider>().isTrigger = true;
			PauseAndDisplayMenuOnClicked pause = pauser.AddComponent<PauseAndDisplayMenuOnClicked>();
			pause.pauseMenuObject = menu;
			pause.guiObject = gui;
			pause.validTags = new[] { "Ball" };
		});
	}

	[Fact]
	public void Escape_pauses_behind_the_menu_and_a_click_resumes_the_game()
	{
		PauseScene();
		Time.timeScale = 0.5f;
		Engine.Frame();
		// The timeScale of 0.5 set before the first frame comes back as 1, so starting the scene
		// resets it.
		Assert.Equal(1f, Time.timeScale);
		H.Key(KeyCode.Escape);
		Assert.True(menu.activeSelf);
		Assert.False(gui.activeSelf);
		// Pausing sets timeScale to float.Epsilon, the smallest positive float, rather than zero.
		Assert.Equal(float.Epsilon, Time.timeScale);
		CardboardHead.Recenter = false;
		H.MouseClick();
		Assert.False(menu.activeSelf);
		Assert.Equal(1f, Time.timeScale);
		Assert.True(CardboardHead.Recenter);
		// Resuming hides the menu at once, but the gui object returns only after a short delay,
		// checked after a 0.1 s run.
		Assert.False(gui.activeSelf);
		Engine.Run(0.1f);
		Assert.True(gui.activeSelf);
		H.Key(KeyCode.Escape);
		// After pausing again, loading another scene should restore a timeScale of 1 and a fixed
		// step of 0.02 s.
		Application.LoadLevel("Quick_Exit");
		Engine.Frame();
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(0.02f, Time.fixedDeltaTime);
	}

	[Fact]
	public void The_pause_trigger_is_ignored_in_the_first_second_and_Clicked_toggles_the_menu()
	{
		PauseScene();
		GameObject ball = H.Body("Ball", 0, 0, 0);
		H.Frames(3);
		Assert.False(menu.activeSelf);
		Object.Destroy(ball);
		// A ball that sits in the trigger during the first frames does not open the menu. After
		// one second of running, a new ball does.
		Engine.Run(1);
		H.Body("Ball", 0, 0, 0);
		H.Frames(3);
		Assert.True(menu.activeSelf);
		GameObject.Find("Pauser").SendMessage("Clicked");
		Assert.False(menu.activeSelf);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void Menu_layers_queue_their_animations_down_to_layer_zero()
	{
		GameObject target = null, back = null;
		H.Scene(() =>
		{
			(target = H.Go()).AddComponent<Animation>();
			BackManager manager = H.Add<BackManager>();
			manager.animTarget = target;
			manager.animationList = new[] { "main", "options", "audio" };
			(back = H.Go()).AddComponent<SetMenuLayerOnClicked>().layer = 2;
		});
		back.SendMessage("Clicked");
		H.Frames(5);
		Assert.Equal("audio", target.animation.Playing);
		// Sending layer 2 to the list "main", "options", "audio" should play "audio" with
		// "options" queued behind it.
		Assert.Equal(new[] { "options" }, target.animation.Queued);
	}

	[Fact]
	public void Options_toggle_the_finger_offset_and_the_cursor_and_time_helpers_do_their_part()
	{
		GameObject on = null, off = null, toggle = null, cursor = null, pauseMenu = null;
		H.Scene(() =>
		{
			on = H.Go("On"); off = H.Go("Off");
			OptionsManager options = H.Add<OptionsManager>();
			options.onButton = on; options.offButton = off;
			ToggleOffsetOnClicked t = (toggle = H.Go()).AddComponent<ToggleOffsetOnClicked>();
			t.onButton = on; t.offButton = off;
			(cursor = H.Go()).AddComponent<EnableCursorWhenActive>();
			cursor.SetActive(false);
			H.Add<LockCursor>();
			H.Add<ResetTimeScale>();
			(pauseMenu = H.Go()).AddComponent<UnpauseAndDisableMenuOnClicked>().pauseMenuObject = pauseMenu;
		});
		// Both time values are changed before the first frame, so the reset that ResetTimeScale
		// makes on start can be seen.
		Time.timeScale = 0.1f;
		Time.fixedDeltaTime = 0.001f;
		Engine.Frame();
		// FingerOffset has not been set and reads as 0, so OptionsManager shows the Off button and
		// hides On.
		Assert.False(on.activeSelf);
		Assert.True(off.activeSelf);
		Assert.True(Screen.lockCursor);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(0.02f, Time.fixedDeltaTime);
		toggle.SendMessage("Clicked");
		Assert.Equal(1, PlayerPrefs.GetInt("FingerOffset"));
		Assert.True(on.activeSelf && !off.activeSelf);
		cursor.SetActive(true);
		// The cursor follows the active state of the EnableCursorWhenActive object, shown while it
		// is active and hidden when it is off.
		Assert.True(Screen.showCursor);
		cursor.SetActive(false);
		Assert.False(Screen.showCursor);
		Time.timeScale = 0;
		pauseMenu.SendMessage("Clicked");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(pauseMenu.activeSelf);
		H.Scene(() => H.Add<DestroyMouseCursor>());
		Engine.Frame();
		Assert.False(Screen.showCursor);
	}
}

/*
 * Checks components that act after a delay, on destruction, on contact, on a key, on visibility or
 * on a scene load. It also covers objects that switch each other, tap detection from acceleration,
 * splash and orientation handling, the enemy spawner and lasers, and the table-based maths
 * helpers. Each test builds a scene with H.Scene and then drives time, input or loads through the
 * engine.
 */
using UnityEngine;
using Xunit;

public class LifetimeAndDeviceTests
{
	[Fact]
	public void Delays_run_on_scaled_time_so_a_paused_game_holds_them()
	{
		GameObject self = null, other = null, shown = null, shownActive = null, hidden = null;
		EnableAfterDelay once = null;
		H.Scene(() =>
		{
			(self = H.Go()).AddComponent<DestroyAfterDelay>();
			H.Add<DestroyObjAfterDelay>().ObjectToDestroy = other = H.Go();
			(shown = H.Go()).SetActive(false);
			(once = H.Add<EnableAfterDelay>()).enableObjects = shown;
			(shownActive = H.Go()).SetActive(false);
			H.Add<EnableAfterDelayActive>().enableObjects = shownActive;
			H.Add<DisableAfterDelay>().enableObjects = hidden = H.Go();
		});
		// With timeScale at 0, five seconds of running must leave every delayed action undone.
		Time.timeScale = 0;
		Engine.Run(5);
		Assert.True(self != null && other != null && !shown.activeSelf && !shownActive.activeSelf && hidden.activeSelf);
		Time.timeScale = 1;
		Engine.Run(1.1f);
		// At normal speed, 1.1 s is enough for every delayed action to have happened.
		Assert.True(self == null && other == null && shown.activeSelf && shownActive.activeSelf && !hidden.activeSelf);
		shown.SetActive(false);
		shownActive.SetActive(false);
		Engine.Run(1.1f);
		Assert.False(shown.activeSelf);
		// After both objects are switched off again, only the one watched by
		// EnableAfterDelayActive comes back on. EnableAfterDelay acts once.
		Assert.True(shownActive.activeSelf);
	}

	[Fact]
	public void Destroys_and_enables_chain_through_OnDestroy_contact_keys_and_visibility()
	{
		GameObject chain = null, victim = null, spawned = null, blob = null, onKey = null, offScreen = null, sticky = null;
		H.Scene(() =>
		{
			H.Add<Camera>("MainCamera", 0, 0, -10);
			(chain = H.Go()).AddComponent<DestroyAfterDestroy>().killObjects = new[] { victim = H.Go() };
			(spawned = H.Go()).SetActive(false);
			chain.AddComponent<EnableAfterDestroy>().spawnObjects = new[] { spawned };
			H.Add<DestroyOnAndroid>("Gone");
			H.Go("Enemy");
			H.Add<DestroyTaggedObjectsOnEscape>().tag = "Enemy";
			DestroyOnCollideWithDelay c = (blob = H.Box("Blob", 0, 0, 0)).AddComponent<DestroyOnCollideWithDelay>();
			c.validTags = new[] { "Ball" };
			c.delayIndicator = H.Go("Indicator");
			(onKey = H.Go()).AddComponent<DestroyOnKey>();
			(offScreen = H.Go()).AddComponent<Renderer>();
			offScreen.AddComponent<DestroyOnInvisible>();
			(sticky = H.Go()).AddComponent<DontDestroyRecursive>();
			H.Go().transform.parent = sticky.transform;
		});
		H.Frames(2);
		// The object tagged Gone is expected to be removed within the first two frames.
		Assert.Equal(0, H.Count("Gone"));
		UnityEngine.Object.Destroy(chain);
		H.Key(KeyCode.Escape);
		Assert.True(victim == null && spawned.activeSelf);
		Assert.Equal(0, H.Count("Enemy"));
		GameObject ball = H.Body("Ball", 0, 0, 0);
		// A ball that stays only 0.5 s and then leaves should not destroy the blob, though the
		// delay indicator is removed.
		Engine.Run(0.5f);
		ball.transform.position = new Vector3(50, 0, 0);
		Engine.Run(1);
		Assert.True(blob != null);
		Assert.False(GameObject.Find("Indicator") != null);
		H.Body("Ball", 0, 0, 0);
		Engine.Run(1.1f);
		// A ball that stays 1.1 s should destroy the blob.
		Assert.True(blob == null);
		Cardboard.SDK.PullTrigger();
		Engine.Frame();
		Assert.True(onKey == null);
		offScreen.transform.position = new Vector3(0, 100, 0);
		Engine.Frame();
		// Moving the object to y 100 takes it out of the camera's view, which is expected to
		// destroy it.
		Assert.True(offScreen == null);
		Application.LoadLevel("Next");
		Engine.Frame();
		Assert.True(sticky != null);
		// The object kept across the load keeps its child as well.
		Assert.Equal(1, sticky.transform.childCount);
	}

	[Fact]
	public void Objects_switch_each_other_on_and_off_and_persist_when_asked()
	{
		GameObject disabled = null, mirror = null, switcher = null, quality = null, kept = null;
		H.Scene(() =>
		{
			H.Add<DisableObjectsOnStart>().objectsToDisable = new[] { disabled = H.Go() };
			(switcher = H.Go()).AddComponent<EnableDisabler>().switchObject = mirror = H.Go();
			(quality = H.Go()).AddComponent<DisableQuality>();
			(kept = H.Go()).AddComponent<MakeObjectPersistent>();
		});
		Engine.Frame();
		Assert.False(disabled.activeSelf);
		Assert.False(mirror.activeSelf);
		Assert.False(quality.activeSelf);
		switcher.SetActive(false);
		// EnableDisabler turns its switch object off while active and on again when it is switched
		// off.
		Assert.True(mirror.activeSelf);
		Application.LoadLevel("Next");
		Engine.Frame();
		// After the load only the persistent object remains. The mirror object is gone.
		Assert.True(kept != null && mirror == null);
	}

	[Fact]
	public void A_strong_tap_spawns_copies_a_weak_one_does_not_and_the_mode_button_wraps()
	{
		GameObject panel = null, dismiss = null;
		H.Scene(() =>
		{
			(panel = H.Go()).AddComponent<OVR_Tap>().tap = H.Prefab("Churro", typeof(Tap)).GetComponent<Tap>();
			H.Add<OVR_TapAction>().TapSpawn = H.Prefab("Spark");
			H.Add<OVR_TapCenter>();
			(dismiss = H.Go()).AddComponent<DestroyOnKeyOrTap>();
		});
		Engine.Frame();
		Assert.Contains("Label: Amplification: 10, Mode: Magnitude", Engine.GuiLines);
		Engine.Accelerate(new Vector3(0, 0, 5));
		Engine.Frame();
		// An acceleration of 5 is expected to be too weak to count as a tap. The tap at -10 below
		// should spawn a copy scaled by the amplification of 10 and also remove the dismiss
		// object.
		Assert.Null(GameObject.Find("Churro(Clone)"));
		Assert.True(dismiss != null);
		Engine.Accelerate(new Vector3(0, 0, -10));
		Engine.Frame();
		Assert.Equal("(10.0, 10.0, 10.0)", GameObject.Find("Churro(Clone)").transform.localScale.ToString());
		Assert.NotNull(GameObject.Find("Spark(Clone)"));
		Assert.True(dismiss == null);
		// Substring(7) strips "Label: " to find the slider label, and the slider sets the
		// amplification to 20.
		Engine.Slide("Label: Amplification: 10, Mode: Magnitude".Substring(7), 20);
		// After three presses, the mode button is expected to wrap back around to Magnitude.
		for (int i = 0; i < 3; i++) { Engine.Click(GuiButton()); H.Frames(2); }
		Assert.Equal(AccelerationUtility.Algorithms.Magnitude, BaseGenericManager<AccelerationUtility>.Instance.Algorithm);
		Assert.Equal(20f, BaseGenericManager<AccelerationUtility>.Instance.Amplification);
	}

	/// <summary>
	/// Strips the eight characters of "Button: " to get the first button's label.
	/// </summary>
	static string GuiButton() { return Engine.GuiLines.Find(l => l.StartsWith("Button: ")).Substring(8); }

	[Fact]
	public void A_key_or_mouse_dismisses_the_splash_portrait_devices_turn_landscape_and_the_path_shows()
	{
		GameObject splash = null;
		Engine.Reset();
		Engine.Orient(DeviceOrientation.Portrait);
		Engine.RegisterScene("Start", () => { (splash = H.Go()).AddComponent<DestroyOnKeyOrTap>(); H.Add<RotationHAX>(); H.Add<TextMesh>("Path").gameObject.AddComponent<PrintPath>(); });
		Engine.Load("Start");
		Engine.Frame();
		// A device held in portrait is turned to landscape on the first frame, and after 0.5 s
		// orientation is handed back to auto-rotation.
		Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);
		Assert.Equal(Application.streamingAssetsPath, H.Text("Path"));
		H.Key(KeyCode.Space);
		Assert.True(splash == null);
		Engine.Run(0.5f);
		Assert.Equal(ScreenOrientation.AutoRotation, Screen.orientation);
	}

	[Fact]
	public void Enemies_fall_from_the_spawner_lasers_hit_only_enemy_clones_and_the_player_returns()
	{
		GameObject enemy = null, player = null;
		H.Scene(() =>
		{
			enemy = H.Prefab("Enemy", typeof(BoxCollider), typeof(MA_EnemyOne));
			enemy.GetComponent<MA_EnemyOne>().ExplosionParticlePrefab = H.Prefab("Boom");
			H.Go("Spawner", 0, 0, 0).AddComponent<MA_EnemySpawner>().Enemy = enemy;
			(player = H.Go("Player")).SetActive(false);
			H.Add<MA_PlayerSpawnerControl>().Player = player;
		});
		Engine.Run(0.8f);
		GameObject first = GameObject.Find("Enemy(Clone)");
		Assert.NotNull(first);
		Assert.True(first.transform.position.y < 0);
		Assert.False(player.activeSelf);
		Engine.Run(1);
		Assert.True(player.activeSelf);
		GameObject laser = H.Body("Laser", 30, -4, 0), wall = H.Box("Wall", 30, -2, 0);
		laser.AddComponent<MA_Laser>();
		// The wall's name contains "Enemy" but it is not a clone of the enemy prefab, so the laser
		// should destroy the clone and leave the wall.
		wall.name = "Enemy wall";
		GameObject target = UnityEngine.Object.Instantiate(enemy, new Vector3(30, 3, 0), Quaternion.identity) as GameObject;
		// The enlarged collider reaches down to the laser's path.
		target.GetComponent<BoxCollider>().size = Vector3.one * 4;
		Engine.Run(0.5f);
		Assert.True(laser == null && target == null && wall != null);
		Assert.NotNull(GameObject.Find("Boom(Clone)"));
		Engine.Run(10);
		Assert.True(first == null);
	}

	[Fact]
	public void Table_sine_cosine_and_root_match_the_real_ones_in_every_range_and_smooth_noise_stays_bounded()
	{
		H.Scene(() => H.Add<PushyMath>().debug = false);
		Engine.Frame();
		foreach (float angle in new[] { 1f, -1f, 7f, -7f, 20f, -20f })
		{
			// The angles include values past ±2π, and the table results must match the library
			// values to one decimal place.
			Assert.Equal(Mathf.Sin(angle), PushyMath.Sin(angle), 1);
			Assert.Equal(Mathf.Cos(angle), PushyMath.Cos(angle), 1);
		}
		Assert.Equal(0.5f, PushyMath.Sqrt(0.25f), 2);
		float last = SmoothRandom.Get(1);
		for (int i = 0; i < 200; i++)
		{
			Engine.Frame();
			Vector3 v = SmoothRandom.GetVector3(100);
			float f = SmoothRandom.Get(1);
			// Between frames, the smooth value changes by no more than 0.01, and the vector's
			// magnitude stays within 10.
			Assert.InRange(Mathf.Abs(f - last), 0, 0.01f);
			Assert.InRange(v.magnitude, 0, 10);
			last = f;
		}
		// Two reads in the same frame give the same value.
		Assert.Equal(SmoothRandom.Get(1), SmoothRandom.Get(1));
	}
}

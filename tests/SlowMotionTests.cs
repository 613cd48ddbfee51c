/*
 * Covers the time-slowing components through Time.timeScale and Time.fixedDeltaTime, which these
 * tests expect to move together at 0.02 fixed step per unit of timeScale. A right click, a ball
 * heading for the layer-11 player plane, and a full burst meter each slow time. Each test then
 * checks the return to timeScale 1 or that time was left alone. Because timeScale is global, a
 * slowdown in progress is ended with SlowTimeWhenClicked.Kill.
 */
using UnityEngine;
using Xunit;

public class SlowMotionTests
{
	[Fact]
	public void A_click_slows_time_for_its_duration_then_needs_its_recovery_and_Kill_stops_it()
	{
		GameObject slow = null;
		H.Scene(() =>
		{
			slow = H.Go();
			slow.AddComponent<Renderer>();
			slow.AddComponent<SlowTimeWhenClicked>();
			ChangeColorOnClicked color = slow.AddComponent<ChangeColorOnClicked>();
			color.initialColor = Color.black;
			color.clickedColor = Color.white;
			slow.AddComponent<ChangePitchToTimeScale>();
		});
		Engine.Frame();
		// A press and release of mouse button 1 gives timeScale 0.25 and fixedDeltaTime 0.02 ×
		// 0.25 = 0.005; the audio pitch follows at 0.25, and the renderer takes clickedColor.
		Engine.PressMouse(1);
		Engine.Frame();
		Engine.ReleaseMouse(1);
		Engine.Frame();
		Assert.Equal(0.25f, Time.timeScale);
		Assert.Equal(0.005f, Time.fixedDeltaTime, 5);
		Assert.Equal(0.25f, slow.audio.pitch);
		Assert.Equal(Color.white, slow.renderer.material.GetColor("_Color"));
		// The clip has 10000 samples at 1000 Hz, so it lasts 10 s; at pitch 0.25 it advances 0.25
		// s in one second.
		slow.audio.clip = AudioClip.Create("hum", 10000, 1, 1000, false);
		slow.audio.Play();
		Engine.Run(1);
		Assert.Equal(0.25f, slow.audio.time, 2);
		// By 5.1 s time is back to normal, and a Space press right away leaves timeScale at 1.
		Engine.Run(4.1f);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(0.02f, Time.fixedDeltaTime, 5);
		H.Key(KeyCode.Space);
		Assert.Equal(1f, Time.timeScale);
		// Ten seconds later the colour is back to initialColor, and a Clicked message slows time
		// to 0.25 again.
		Engine.Run(10);
		Assert.Equal(Color.black, slow.renderer.material.GetColor("_Color"));
		slow.SendMessage("Clicked");
		Assert.Equal(0.25f, Time.timeScale);
		// timeScale is restored by hand and Kill is called; twenty seconds later Space still
		// leaves timeScale at 1.
		Time.timeScale = 1;
		SlowTimeWhenClicked.Kill();
		Engine.Run(20);
		H.Key(KeyCode.Space);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void Time_slows_as_the_ball_heads_for_the_player_plane_and_recovers_once_it_is_past()
	{
		GameObject ball = null;
		H.Scene(() =>
		{
			GameObject plane = H.Wall("PlayerPlane", 0);
			plane.layer = 11;
			ball = H.Body("Ball", 0, 0, 6, new Vector3(0, 0, -2));
			ball.AddComponent<MissTimeSlow>();
		});
		Engine.Run(0.5f);
		Assert.Equal(1f, Time.timeScale);
		// The ball starts at z=6 moving -2 toward the plane at z=0; once it passes z=1 timeScale
		// is below 0.5 and fixedDeltaTime equals 0.02 × timeScale, and the 600-frame bound keeps
		// the loop finite.
		for (int i = 0; i < 600 && ball.transform.position.z > 1; i++) Engine.Frame();
		Assert.True(Time.timeScale < 0.5f, "slowed: " + Time.timeScale);
		Assert.Equal(Time.timeScale * 0.02f, Time.fixedDeltaTime, 4);
		// After the ball passes z=-1 and three more seconds run, timeScale has recovered above
		// 0.95.
		for (int i = 0; i < 2000 && ball.transform.position.z > -1; i++) Engine.Frame();
		Engine.Run(3);
		Assert.True(Time.timeScale > 0.95f, "recovered: " + Time.timeScale);
	}

	[Fact]
	public void A_path_that_misses_the_player_plane_or_only_grazes_its_edge_leaves_time_alone()
	{
		H.Scene(() =>
		{
			H.Box("Block", 0, 0, 0).layer = 10;
			H.Body("Ball", 0, 0, 3, new Vector3(0, 0, -2)).AddComponent<MissTimeSlow>();
			H.Box("PlayerPlane", 13, 0, 0).layer = 11;
			H.Body("Ball", 13, 0, 2, new Vector3(-1, 0, -2)).AddComponent<MissTimeSlow>();
		});
		// One ball heads for a layer-10 block, and the other moves diagonally past the plane box;
		// neither may log an error or change timeScale.
		Engine.Run(0.5f);
		Assert.DoesNotContain(Engine.Logs, line => line.StartsWith("Error"));
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void A_full_burst_meter_ramps_time_down_clears_the_balls_and_its_screen_restores_time()
	{
		GameObject meter = null, target = null, screen = null, paddle = null;
		H.Scene(() =>
		{
			(meter = H.Go("Meter")).AddComponent<Renderer>();
			paddle = H.Go("Player1", 2, 0, 0);
			H.Go("Ball");
			screen = H.Go("BurstScreen");
			burst_button button = screen.AddComponent<burst_button>();
			button.replacePaddle = H.Prefab("BurstPaddle");
			button.replaceBall = H.Prefab("BurstBall");
			screen.SetActive(false);
			target = H.Box("Burst", 0, 0, 0);
			target.AddComponent<ParticleSystem>();
			burst b = target.AddComponent<burst>();
			b.indicatorName = "Meter";
			b.hpToBurst = 3;
			b.timeSlowEndValue = 0.2f;
			b.burstGUI = screen;
		});
		H.Hit(target, "Ball");
		// Right after the first hit the meter is white, and 0.4 s later it shows Lerp(green,
		// yellow, 1/1.5).
		Assert.Equal(Color.white, meter.renderer.material.GetColor("_TintColor"));
		Engine.Run(0.4f);
		Assert.Equal(Color.Lerp(Color.green, Color.yellow, 1 / 1.5f), meter.renderer.material.GetColor("_TintColor"));
		H.Hit(target, "Box");
		H.Hit(target, "Ball");
		H.Hit(target, "MetalBall");
		// 0.5 s after the remaining hits timeScale lies between 0.3 and 0.9, so it ramps toward
		// timeSlowEndValue 0.2 rather than jumping there; 0.6 s later the burst screen is active
		// and no Ball remains.
		Engine.Run(0.5f);
		Assert.InRange(Time.timeScale, 0.3f, 0.9f);
		Engine.Run(0.6f);
		Assert.True(screen.activeSelf);
		Assert.Equal(0, H.Count("Ball"));
		// One frame later time is normal again, the paddle is replaced by a BurstPaddle at its old
		// (2,0,0), and a BurstBall exists.
		Engine.Frame();
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(0.02f, Time.fixedDeltaTime, 5);
		Assert.True(paddle == null);
		Assert.Equal(new Vector3(2, 0, 0).ToString(), GameObject.Find("BurstPaddle(Clone)").transform.position.ToString());
		Assert.NotNull(GameObject.Find("BurstBall(Clone)"));
	}
}

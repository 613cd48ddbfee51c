/*
 * Runs a ball, a paddle and two goal walls through whole frames. The tests check the launch speed,
 * the paddle deflection, the speed rules applied on each step, what each goal does, and how lives
 * are counted, shown and kept across scene loads. Most tests build their scene with BallScene and
 * then read velocities and lives after a set number of 1/60 s frames.
 */
using UnityEngine;
using Xunit;

public class BallAndLivesTests
{
	BallScript ball;
	GameObject paddle;

	/// <summary>
	/// The spawner is at z 2, the paddle at z -2, the Goal1 wall at z -4 behind it and the Goal2
	/// wall at z 6. The ball starts at (5, 5, 5), away from all of them, so its first movement has
	/// to come from being launched at the spawner. A paddleX of 50 moves the paddle out of the
	/// ball's path.
	/// </summary>
	void BallScene(int lives, float paddleX = 0)
	{
		H.Scene(() =>
		{
			H.Add<LivesManager>().initialLives = lives;
			H.Go("BallSpawner", 0, 0, 2);
			ball = H.Body("Ball", 5, 5, 5).AddComponent<BallScript>();
			ball.important = true;
			paddle = H.Box("Player1", paddleX, 0, -2, 1.5f);
			H.Wall("Goal1", -4);
			H.Wall("Goal2", 6);
		});
	}

	[Fact]
	public void Ball_launches_from_spawner_and_a_paddle_hit_speeds_it_up_and_deflects_it()
	{
		BallScene(3, 0.3f);
		Engine.Frame();
		Assert.Equal(-1.5f, ball.rigidbody.velocity.z, 3);
		H.Frames(150);
		Vector3 v = ball.rigidbody.velocity;
		Assert.Equal(1.6f, v.z, 3);
		// The paddle centre is at x 0.3, so a ball travelling along x 0 strikes 0.3 to the left of
		// it and should leave with a small negative x. The z speed goes from 1.5 in to 1.6 out.
		Assert.True(v.x < -0.2f && v.x > -0.4f, "deflected by the offset from the paddle centre: " + v.x);
	}

	[Fact]
	public void Fixed_steps_hold_the_z_speed_and_cap_x_and_y_at_maxSpeed()
	{
		BallScene(3);
		Engine.Frame();
		ball.rigidbody.velocity = new Vector3(20, -20, -0.5f);
		H.Frames(2);
		// An x of 20 and a y of -20 are cut to 8 and -8, keeping their signs. A z of -0.5 comes
		// back as -1.5, yet -1.55 below is kept, so 1.5 acts as a floor on the z speed rather than
		// a fixed value.
		Assert.Equal(new Vector3(8, -8, -1.5f).ToString(), ball.rigidbody.velocity.ToString());
		ball.rigidbody.velocity = new Vector3(0, 0, -1.55f);
		H.Frames(2);
		Assert.Equal(-1.55f, ball.rigidbody.velocity.z, 3);
	}

	[Fact]
	public void Goal2_sends_the_ball_back_to_the_spawner_at_its_initial_speed()
	{
		BallScene(3);
		Engine.Frame();
		ball.rigidbody.velocity = new Vector3(0, 0, 3);
		H.Frames(200);
		// A ball at z speed 3 reaches the Goal2 wall at z 6. It is then expected back at or before
		// the spawner's z of 2, moving toward the paddle again.
		Assert.True(ball.transform.position.z < 2.1f);
		Assert.Equal(-1.5f, ball.rigidbody.velocity.z, 3);
	}

	[Fact]
	public void Goal1_with_lives_left_hides_the_ball_and_brings_it_back_after_resetDelay()
	{
		BallScene(3, 50);
		H.Frames(240);
		Assert.False(ball.gameObject.activeSelf);
		H.Frames(60);
		Assert.True(ball.gameObject.activeSelf);
		Assert.Equal(-1.5f, ball.rigidbody.velocity.z, 3);
		// After the ball misses and comes back, the lives count in this scene is still the
		// starting 3.
		Assert.Equal(3, LivesManager.GetLives());
	}

	[Fact]
	public void Goal1_with_no_lives_left_on_an_important_ball_ends_the_game()
	{
		BallScene(0, 50);
		Engine.RegisterScene("Game_Over", () => { });
		Engine.RegisterResource("Death", H.Prefab("Skull"));
		H.Frames(240);
		Assert.Equal(0.25f, Time.timeScale);
		// The "Death" resource is registered as the Skull prefab, so the clone's name shows that
		// the object was loaded by that resource name.
		Assert.Equal("Skull(Clone)", BallScript.Death.name);
		Engine.Run(4.2f);
		Assert.Equal("Game_Over", Application.loadedLevelName);
	}

	[Fact]
	public void Lives_show_D3_and_the_first_LivesManager_lasts_across_loads()
	{
		H.Scene(() =>
		{
			H.Add<LivesManager>("Manager").initialLives = 5;
			H.Add<TextMesh>("Lives");
			H.Add<LoseLifeOnStart>();
		});
		Engine.RegisterScene("Next", () => { H.Add<LivesManager>("Manager").initialLives = 9; H.Add<TextMesh>("Lives"); H.Add<LoseLifeOnStart>(); });
		H.Frames(2);
		// Five starting lives minus the one taken by LoseLifeOnStart gives 4, shown with three
		// digits as "004".
		Assert.Equal("004", H.Text("Lives"));
		LivesManager first = LivesManager.Instance;
		Application.LoadLevel("Next");
		H.Frames(3);
		Assert.Same(first, LivesManager.Instance);
		// The second scene's manager, with 9 lives, does not survive beside the first. The kept
		// manager loses one more life, giving "003" and 2 lives lost in total.
		Assert.Equal(1, H.Count("Manager"));
		Assert.Equal("003", H.Text("Lives"));
		Assert.Equal(2, LivesManager.GetLostLives());
	}

	[Fact]
	public void LoseLifeOnStart_with_no_lives_fades_out_and_loads_Game_Over()
	{
		H.Scene(() => { H.Add<LivesManager>().initialLives = 0; H.Add<LoseLifeOnStart>(); });
		Engine.RegisterScene("Game_Over", () => { });
		Engine.Frame();
		Assert.Equal(0.25f, Time.timeScale);
		Assert.Equal("Death(Clone)", LoseLifeOnStart.Death.name);
		Engine.Run(4.1f);
		Assert.Equal("Game_Over", Application.loadedLevelName);
	}
}

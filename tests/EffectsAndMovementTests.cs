/*
 * Covers screen effects, pointer-following paddles, followers, forces and shots, and credit
 * movers. Each test builds a scene, runs it for measured spans of time, and compares positions,
 * velocities or counts with values worked out from the setup. The Pointer and Camera helpers turn
 * world points into screen points for a camera at z -10 looking at the origin.
 */
using UnityEngine;
using Xunit;

public class EffectsAndMovementTests
{
	/// <summary>The screen point that a camera at z -10 sees at world (x, y, 0).</summary>
	static Vector3 Pointer(float x, float y)
	{
		// The half-height of 384 pixels, divided by tan 30° and by the distance of 10, gives about
		// 66.5 pixels per world unit. For example, Pointer(2, 1) is about (645.0, 450.5, 0).
		float pixels = 384 / (float)System.Math.Tan(30 * Mathf.Deg2Rad) / 10;
		return new Vector3(512 + x * pixels, 384 + y * pixels, 0);
	}

	/// <summary>
	/// Wraps a scene so that it always has a main camera at z -10, which Pointer assumes.
	/// </summary>
	static void Camera(System.Action build)
	{
		H.Scene(() => { H.Add<Camera>("MainCamera", 0, 0, -10); build(); });
	}

	[Fact]
	public void Pixelation_scale_colour_and_spin_effects_run_their_course()
	{
		SimplePixelizer pixels = null;
		GameObject grow = null, shrink = null, spin = null, anim = null;
		Material shared = new Material();
		H.Scene(() =>
		{
			(pixels = H.Add<SimplePixelizer>("CameraShake")).enabled = false;
			PixelizeForDuration pixelize = H.Add<PixelizeForDuration>();
			pixelize.loopNumber = 2;
			(grow = H.Go()).AddComponent<ScaleOverTime>().finalScale = 3;
			grow.GetComponent<ScaleOverTime>().scaleTime = 1;
			(shrink = H.Go()).AddComponent<ScaleOverTimeAndDestroy>().scaleTime = 1;
			(spin = H.Go()).AddComponent<triforceRotation>().degreesPerSecondY = 90;
			H.Add<MaterialSetColor>().materials = new[] { shared };
			(anim = H.Go()).AddComponent<Animation>();
			AnimateAfterTime after = anim.AddComponent<AnimateAfterTime>();
			after.animationName = "wave";
			after.delay = 0.5f;
		});
		// The animation has a delay of 0.5 s, so it has not started after 0.25 s but is playing
		// after 0.75 s.
		Engine.Run(0.25f);
		Assert.True(pixels.enabled);
		Assert.InRange(pixels.pixelize, 13, 15);
		Assert.Null(anim.animation.Playing);
		Engine.Run(0.5f);
		Assert.InRange(pixels.pixelize, 13, 16);
		Assert.Equal("wave", anim.animation.Playing);
		Engine.Run(0.3f);
		Assert.True(pixels.enabled);
		// The scale and spin checks come after 0.25 + 0.5 + 0.3 = 1.05 s in total, past the scale
		// time of 1 s of both scalers.
		Assert.Equal(3f, grow.transform.localScale.y, 3);
		Assert.True(shrink == null);
		// At 90° per second, 1.05 s gives 94.5°.
		Assert.Equal(94.5f, spin.transform.eulerAngles.y, 1);
		Assert.Equal(Color.red, shared.GetColor("_Color"));
		Engine.Run(1.1f);
		// After 2.15 s in total, the pixelizer should be switched off and back at a pixel size of
		// 1.
		Assert.False(pixels.enabled);
		Assert.Equal(1, pixels.pixelize);
	}

	[Fact]
	public void Finished_particles_remove_their_objects_and_flares_update_before_each_render()
	{
		GameObject slow = null, quick = null, looping = null;
		ProFlareBatch batch = null;
		H.Scene(() =>
		{
			(slow = H.Go()).AddComponent<ParticleSystem>().duration = 1.5f;
			slow.AddComponent<KillParticleEmitter>();
			(quick = H.Go()).AddComponent<ParticleSystem>().duration = 0.5f;
			quick.AddComponent<MA_DestroyFinishedParticle>();
			(looping = H.Go()).AddComponent<ParticleSystem>().loop = true;
			looping.AddComponent<MA_DestroyFinishedParticle>();
			ProFlareOnPreRenderUpdater updater = H.Add<Camera>().gameObject.AddComponent<ProFlareOnPreRenderUpdater>();
			updater.batch = batch = H.Add<ProFlareBatch>();
			H.Add<ProFlareOnPreRenderUpdater>();
		});
		Engine.Run(0.6f);
		Assert.True(quick == null);
		Engine.Run(0.5f);
		Assert.True(slow != null);
		Engine.Run(1);
		Assert.True(slow == null);
		Assert.True(looping != null);
		// 126 is 2.1 s of running times 60 frames a second, so the batch is expected to be updated
		// once per frame. The second updater has no batch assigned.
		Assert.Equal(126, batch.Updates);
	}

	[Fact]
	public void The_frame_counter_shows_after_F_and_the_demo_panels_draw_their_controls()
	{
		H.Scene(() =>
		{
			H.Add<FramerateCounter>();
			H.Add<CameraShaker>().shakeTime = 1.9f;
			H.Add<VibTest>();
			H.Add<DemoScript>().guiSkin = new GUISkin();
			H.Add<MA_TestUI>();
		});
		Engine.Run(1);
		Assert.Equal(1, WSVibrator.Requests[WSVibrator.Requests.Count - 1]);
		Assert.Contains("Button: Vibrate!", Engine.GuiLines);
		Assert.Contains("TextArea: Click Here", Engine.GuiLines);
		// Exactly three GUI lines are expected before F is pressed: the two demo controls checked
		// above and one more. The frame rate label is not among them.
		Assert.Equal(3, Engine.GuiLines.Count);
		H.Key(KeyCode.F);
		Engine.Run(1);
		Assert.Contains("Label: 60.00", Engine.GuiLines);
	}

	[Fact]
	public void The_paddle_follows_the_mouse_at_its_speed_or_at_once_and_the_touch_on_phones()
	{
		FollowMouseOrTouch paddle = null, instant = null;
		Camera(() => { paddle = H.Add<FollowMouseOrTouch>(); (instant = H.Add<FollowMouseOrTouch>()).instantMove = true; });
		Engine.MoveMouse(Pointer(2, 1));
		Engine.Frame();
		Assert.Equal(new Vector3(2, 1, 0).ToString(), instant.transform.position.ToString());
		// One frame at an expected speed of 5 units per second covers 5/60 of a unit. The instant
		// paddle, by contrast, is already at (2, 1, 0).
		Assert.Equal(5 / 60f, paddle.transform.position.magnitude, 3);
		Engine.Run(1);
		Assert.Equal(new Vector3(2, 1, 0).ToString(), paddle.transform.position.ToString());
		Engine.SetPlatform(RuntimePlatform.Android);
		Engine.MoveMouse(Pointer(0, 0));
		Engine.Touch(Pointer(-1, 0));
		Engine.Frame();
		// On Android the touch at x -1 wins over the mouse at the origin.
		Assert.Equal(new Vector3(-1, 0, 0).ToString(), instant.transform.position.ToString());
	}

	[Fact]
	public void The_networked_paddle_follows_the_pointer_with_the_finger_offset_inside_its_bounds()
	{
		foreach (int offset in new[] { 1, 0 })
		{
			NetworkedMoveToMouseOrTouch paddle = null;
			Camera(() => (paddle = H.Add<NetworkedMoveToMouseOrTouch>()).bounds = new Vector3(3, 3, 3));
			PlayerPrefs.SetInt("FingerOffset", offset);
			Engine.MoveMouse(Pointer(1, 0));
			H.Frames(2);
			// A finger offset of 1 raises the paddle by 0.5 above the pointer; an offset of 0
			// leaves it on the pointer.
			Assert.Equal(new Vector3(1, 0.5f * offset, 0).ToString(), paddle.transform.position.ToString());
		}
		// H.Go names each object after its tag, so this finds the paddle built in the last loop
		// pass, which used offset 0.
		NetworkedMoveToMouseOrTouch bounded = GameObject.Find("Untagged").GetComponent<NetworkedMoveToMouseOrTouch>();
		Engine.MoveMouse(Pointer(5, 0));
		H.Frames(2);
		// A pointer at x 5 lies outside bounds of 3, so the paddle is expected to stay at x 1,
		// where it already was.
		Assert.Equal(new Vector3(1, 0, 0).ToString(), bounded.transform.position.ToString());
		GameObject camera = GameObject.FindWithTag("MainCamera");
		camera.AddComponent<ServerClientCamera>();
		camera.SendMessage("SetPlayerNumber", 2);
		// Player 2's camera is expected to move to z +10, mirroring the starting z of -10, and to
		// turn 180° to face back.
		Assert.Equal(new Vector3(0, 0, 10).ToString(), camera.transform.position.ToString());
		Assert.Equal(180f, camera.transform.eulerAngles.y, 2);
	}

	[Fact]
	public void Followers_copy_their_flagged_or_scaled_axes_and_go_home_when_the_tagged_object_goes()
	{
		GameObject leader = null;
		FollowPosition copy = null;
		FollowPositionOfTaggedObject tagged = null;
		FollowScaledPosition scaled = null;
		FollowScaledPositionOfTaggedObject scaledTagged = null;
		FollowScaledPositionOfTaggedObjectXY xy = null;
		FollowScaledPositionXYZ xyz = null;
		Vector3 scalars = new Vector3(0.5f, 0, 2);
		H.Scene(() =>
		{
			leader = H.Go("Leader", 2, 3, 4);
			copy = H.Add<FollowPosition>(); copy.followObject = leader.transform; copy.x = copy.z = true;
			(tagged = H.Add<FollowPositionOfTaggedObject>("Untagged", 1, 1, 1)).objectTag = "Leader"; tagged.y = true;
			(scaled = H.Add<FollowScaledPosition>("Untagged", 1, 1, 1)).followObject = leader.transform; scaled.followScalars = scalars;
			(scaledTagged = H.Add<FollowScaledPositionOfTaggedObject>("Untagged", 1, 1, 1)).objectTag = "Leader"; scaledTagged.followScalars = scalars;
			(xy = H.Add<FollowScaledPositionOfTaggedObjectXY>("Untagged", 1, 1, 1)).objectTag = "Leader"; xy.followScalars = scalars;
			(xyz = H.Add<FollowScaledPositionXYZ>("Untagged", 1, 1, 1)).followObject = leader.transform; xyz.followScalars = scalars; xyz.z = true;
		});
		H.Frames(2);
		// The leader is at (2, 3, 4). The plain follower copies only the flagged x and z, and the
		// tagged follower, starting at (1, 1, 1), takes only y.
		Assert.Equal("(2.0, 0.0, 4.0)", copy.transform.position.ToString());
		Assert.Equal("(1.0, 3.0, 1.0)", tagged.transform.position.ToString());
		// The scaled followers start at (1, 1, 1) and add the leader's position times (0.5, 0, 2):
		// x is 1 + 2·0.5 = 2, y is 1 + 3·0 = 1, z is 1 + 4·2 = 9.
		Assert.Equal("(2.0, 1.0, 9.0)", scaled.transform.position.ToString());
		Assert.Equal("(2.0, 1.0, 9.0)", scaledTagged.transform.position.ToString());
		// The XY follower leaves z at 1. The XYZ follower with z set takes z 4, the leader's own
		// z, and keeps the scaled x and y.
		Assert.Equal("(2.0, 1.0, 1.0)", xy.transform.position.ToString());
		Assert.Equal("(2.0, 1.0, 4.0)", xyz.transform.position.ToString());
		Object.Destroy(leader);
		H.Frames(2);
		// Once the leader is destroyed, the three followers that search by tag should return to
		// their start point of (1, 1, 1).
		foreach (Component c in new Component[] { tagged, scaledTagged, xy })
			Assert.Equal("(1.0, 1.0, 1.0)", c.transform.position.ToString());
	}

	[Fact]
	public void Forces_push_along_world_or_own_axes_and_shots_leave_at_their_speed()
	{
		GameObject seeker = null, up = null, turned = null, gun = null;
		H.Scene(() =>
		{
			H.Go("Goal", 0, 0, 10);
			ApplyForceTowardTaggedObject toward = (seeker = H.Body("Seeker", 0, 0, 0)).AddComponent<ApplyForceTowardTaggedObject>();
			toward.tag = "Goal"; toward.force = 5; toward.forceMode = ForceMode.VelocityChange;
			(up = H.Body("Up", 0, -20, 0)).AddComponent<ApplyVectorForce>().initialForce = new Vector3(0, 100, 0);
			(turned = H.Body("Turned", 0, 20, 0)).AddComponent<ApplyVectorForceRelative>().initialForce = new Vector3(0, 0, 100);
			turned.transform.rotation = Quaternion.Euler(0, 90, 0);
			Rigidbody bullet = H.Prefab("Bullet", typeof(Rigidbody)).GetComponent<Rigidbody>();
			(gun = H.Go("Gun", 0, 50, 0)).AddComponent<LaserShot>().objectToShoot = bullet;
			gun.AddComponent<LaserShotTap>().objectToShoot = bullet;
			gun.AddComponent<ShootOnButton>().objectToShoot = bullet;
			gun.transform.rotation = Quaternion.Euler(-90, 0, 0);
		});
		Engine.Frame();
		// The goal lies straight ahead along z, so a velocity change of 5 gives (0, 0, 5).
		Assert.Equal("(0.0, 0.0, 5.0)", seeker.rigidbody.velocity.ToString());
		Assert.Equal("(0.0, 2.0, 0.0)", up.rigidbody.velocity.ToString());
		// The force of 100 shows up as a velocity of 2 after one frame. Turning the body 90° about
		// y maps its own z axis onto world x.
		Assert.Equal("(2.0, 0.0, 0.0)", turned.rigidbody.velocity.ToString());
		Engine.Run(0.5f);
		// Rotating the gun -90° about x points its forward axis up world y, so shots leave along
		// +y at a speed of 100.
		Assert.Equal("(0.0, 100.0, 0.0)", GameObject.Find("Bullet(Clone)").rigidbody.velocity.ToString());
		Engine.PressMouse(0);
		Engine.Frame();
		// Every object built in this scene has a tag of its own, so the three Untagged objects
		// counted here are shots.
		Assert.Equal(3, H.Count("Untagged"));
		H.Box("Wall", 0.5f, 0, 2.5f);
		H.Frames(30);
		Assert.Equal("(-1.0, 0.0, 3.0)", seeker.rigidbody.velocity.ToString());
	}

	[Fact]
	public void Credits_visit_their_targets_in_order_then_stop_and_a_touched_target_moves_on_a_key()
	{
		LerpCredit credit = null;
		LerpCreditNoRotation plain = null;
		LerpCredit_Vis vis = null;
		GameObject moved = null;
		H.Scene(() =>
		{
			Transform a = H.Go("A", 0, 0, 10).transform, b = H.Go("B", 10, 0, 10).transform;
			a.rotation = Quaternion.Euler(0, 90, 0);
			(credit = H.Add<LerpCredit>()).targetPosition = new[] { a, b };
			(plain = H.Add<LerpCreditNoRotation>()).targetPosition = new[] { a, b };
			(vis = H.Add<LerpCredit_Vis>()).targetPosition = new[] { a, b };
			vis.gameObject.AddComponent<Renderer>().enabled = false;
			LerpOnCollideWithDelay lerp = H.Box("Door", 20, 0, 0).AddComponent<LerpOnCollideWithDelay>();
			lerp.GetComponent<BoxCollider>().isTrigger = true;
			lerp.validTags = new[] { "Player1" };
			lerp.lerpTarget = (moved = H.Go("Moved")).transform;
			lerp.targetPosition = b;
			lerp.transitionTime = 1;
		});
		Engine.Run(1.1f);
		// The invisible credit's renderer should be switched back on after 1.1 s.
		Assert.True(vis.renderer.enabled);
		Engine.Run(5);
		foreach (MonoBehaviour m in new MonoBehaviour[] { credit, plain, vis })
			Assert.Equal("(0.0, 0.0, 10.0)", m.transform.position.ToString());
		// All three credits are at target A after 6.1 s, but only LerpCredit has taken A's 90°
		// turn.
		Assert.Equal(90f, credit.transform.eulerAngles.y, 1);
		Assert.Equal(0f, plain.transform.eulerAngles.y, 1);
		Engine.Run(6);
		Assert.Equal("(10.0, 0.0, 10.0)", credit.transform.position.ToString());
		H.Key(KeyCode.Space);
		Engine.Run(2);
		// Space does nothing while no Player1 is inside the door trigger, so the moved object
		// stays at the origin.
		Assert.Equal("(0.0, 0.0, 0.0)", moved.transform.position.ToString());
		H.Body("Player1", 20, 0, 0);
		H.Frames(2);
		Engine.Press(KeyCode.Space);
		Engine.Run(1.1f);
		// With a Player1 inside the trigger, Space should move the object to B within its
		// transition time of 1 s.
		Assert.Equal("(10.0, 0.0, 10.0)", moved.transform.position.ToString());
	}
}

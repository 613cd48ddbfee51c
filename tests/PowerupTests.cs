/*
 * Drives the power-up, spawner and boss-helper components by building scenes, advancing time
 * through Engine and sending hits or messages, then checking clones, tags, animation names and
 * velocities. Spawned objects are found with GameObject.Find on the (Clone) suffix, so renaming a
 * prefab in a setup also changes these lookups. Several asserts compare Vector3 values through
 * their ToString text rather than as floats. The magnet test presets the static
 * Moai_Magnet.activeMagnets before its scene and expects the scene to bring it to a known count.
 */
using UnityEngine;
using Xunit;

public class PowerupTests
{
	[Fact]
	public void A_seeker_ball_hunts_a_target_then_turns_back_into_the_ball()
	{
		GameObject ball = null, boltEnd = null;
		H.Scene(() =>
		{
			GameObject seeker = H.Prefab("Seeker", typeof(Rigidbody), typeof(SphereCollider), typeof(SeekerBall));
			SeekerBall s = seeker.GetComponent<SeekerBall>();
			s.seekRadius = 10;
			s.seekSpeed = 3;
			s.boltEnd = boltEnd = H.Go("BoltEnd");
			H.Box("Powerup", 0, 0, 0).AddComponent<SeekerBallPowerup>().seekerBallPrefab = seeker;
			ball = H.Body("Ball", 0, 0, -1.5f, new Vector3(0, 0, 2));
			H.Box("Block", 0, 0, 20);
			// The ball starts at z=-1.5 moving +z at 2 toward the Powerup box at the origin, and
			// the Target box at x=4 on layer 9 lies inside the seeker's seekRadius of 10.
			H.Box("Target", 4, 0, 0).layer = 9;
		});
		// Within 0.5 s the ball has reached the power-up and is only deactivated, not destroyed,
		// while a Seeker clone appears.
		Engine.Run(0.5f);
		Assert.False(ball.activeSelf);
		GameObject seekerBall = GameObject.Find("Seeker(Clone)");
		Engine.Frame();
		// One frame later the bolt end sits on the target at (4,0,0), and with seekSpeed 3 the
		// seeker moves in +x faster than 2.5.
		Assert.Equal(new Vector3(4, 0, 0).ToString(), boltEnd.transform.position.ToString());
		Assert.True(seekerBall.rigidbody.velocity.x > 2.5f);
		// After another second the seeker is gone, and an active Ball clone keeps a +x velocity
		// above 2.5.
		Engine.Run(1);
		Assert.True(seekerBall == null);
		GameObject back = GameObject.Find("Ball(Clone)");
		Assert.True(back.activeSelf);
		Assert.True(back.rigidbody.velocity.x > 2.5f);
	}

	[Fact]
	public void Contacts_replace_spawn_and_play_only_for_their_tags()
	{
		GameObject replace = null, tagged = null, random = null, field = null, anim = null, led = null, trigger = null;
		H.Scene(() =>
		{
			GameObject spark = H.Prefab("Spark", typeof(Rigidbody));
			spark.tag = "Spark";
			(replace = H.Box("Wall", 0, 0, 0)).AddComponent<ReplaceCollidedObject>().replacementObject = spark;
			ReplaceCollidedObjectWithTags withTags = (tagged = H.Box("Wall", 10, 0, 0)).AddComponent<ReplaceCollidedObjectWithTags>();
			withTags.replacementObject = spark;
			withTags.collideWithTags = new[] { "Ball" };
			RandomSpawnOnCollisionWithTags spawn = (random = H.Box("Wall", 20, 0, 0)).AddComponent<RandomSpawnOnCollisionWithTags>();
			spawn.objects = new[] { H.Prefab("Gem") };
			spawn.collideWithTags = new[] { "Ball" };
			PlayOnCollisionWithTags play = (anim = H.Box("Wall", 30, 0, 0)).AddComponent<PlayOnCollisionWithTags>();
			anim.AddComponent<Animation>();
			play.collideWithTags = new[] { "Ball" };
			play.animationName = "wobble";
			Trigger_Field t = (field = H.Box("Field", 40, 0, 0)).AddComponent<Trigger_Field>();
			t.spawnObject = H.Prefab("Shield");
			t.spawnObject.tag = "Shield";
			t.objectTags = new[] { "Ball" };
			t.triggerOnColor = Color.green;
			t.triggerOffColor = Color.red;
			(t.triggerObject = trigger = H.Go()).AddComponent<Renderer>();
			(t.triggerObjectLED = led = H.Go()).AddComponent<Renderer>();
			led.AddComponent<ParticleSystem>();
		});
		Engine.Frame();
		// Before any hit, the trigger's _TintColor shows triggerOffColor, red.
		Assert.Equal(Color.red, trigger.renderer.material.GetColor("_TintColor"));
		// No tags are set on ReplaceCollidedObject, so the Rock body starting inside it is
		// replaced, and the Spark clone carries the rock's x velocity of 1.
		GameObject rock = H.Body("Rock", 0, 0, 0, new Vector3(1, 0, 0));
		H.Frames(3);
		Assert.True(rock == null);
		Assert.Equal(1, GameObject.Find("Spark(Clone)").rigidbody.velocity.x, 3);
		// Rock hits on the four tag-filtered walls must do nothing, so no Gem clone exists and no
		// animation is playing.
		foreach (GameObject wall in new[] { tagged, random, anim, field }) H.Hit(wall, "Rock");
		Assert.Null(GameObject.Find("Gem(Clone)"));
		Assert.Null(anim.animation.Playing);
		// The field is hit twice by Ball, yet the Shield count stays at 1, and the trigger and LED
		// both switch to triggerOnColor, green.
		foreach (GameObject wall in new[] { tagged, random, anim, field, field }) H.Hit(wall, "Ball");
		Assert.Equal(2, H.Count("Spark"));
		Assert.NotNull(GameObject.Find("Gem(Clone)"));
		Assert.Equal("wobble", anim.animation.Playing);
		Assert.Equal(Color.green, trigger.renderer.material.GetColor("_TintColor"));
		Assert.Equal(Color.green, led.particleSystem.startColor);
		Assert.Equal(1, H.Count("Shield"));
	}

	[Fact]
	public void Timed_spawners_spawn_on_their_schedule_and_a_metal_ball_holds_the_boss_spawner()
	{
		GameObject old = null, spawner = null, shell = null, holder = null;
		H.Scene(() =>
		{
			GameObject gem = H.Prefab("Gem");
			gem.tag = "Gem";
			ReplaceAfterTime after = (old = H.Body("Egg", 1, 0, 0, new Vector3(0, 2, 0))).AddComponent<ReplaceAfterTime>();
			after.time = 1;
			after.replacementObject = H.Prefab("Chick", typeof(Rigidbody));
			after.replacementObject.SetActive(false);
			RandomSpawner random = H.Add<RandomSpawner>("Spawner", 0, 5, 0);
			random.spawnObjects = new[] { gem };
			random.minTimeBetweenSpawns = random.maxTimeBetweenSpawns = 1;
			(shell = H.Go()).AddComponent<Animation>();
			Moai_Spawn boss = (spawner = H.Go("Boss", 0, 0, 9)).AddComponent<Moai_Spawn>();
			spawner.AddComponent<Animation>();
			boss.checkInterval = 2;
			boss.spawnObjects = new[] { H.Prefab("MetalBall") };
			boss.useSpawnerPosition = true;
			boss.animationName = "spit";
			boss.shell = shell;
			Moai_SpawnNoAnim held = (holder = H.Go()).AddComponent<Moai_SpawnNoAnim>();
			held.checkInterval = 2;
			held.spawnObjects = new[] { gem };
			held.MoaiMetalBall = true;
			H.Go("MOAI_MetalBall");
		});
		// With time 1 the Egg survives 0.9 s and is gone by 1.1 s, and the Chick clone keeps the
		// Egg's y velocity of 2.
		Engine.Run(0.9f);
		Assert.True(old != null);
		Engine.Run(0.2f);
		Assert.True(old == null);
		GameObject chick = GameObject.Find("Chick(Clone)");
		Assert.Equal(2, chick.rigidbody.velocity.y, 3);
		// With both spawn bounds at 1, one Gem lies within 1 unit of the spawner at (0,5,0) by 1.1
		// s.
		Assert.Equal(1, H.Count("Gem"));
		Assert.True((GameObject.FindWithTag("Gem").transform.position - new Vector3(0, 5, 0)).magnitude <= 1);
		Engine.Run(1);
		// The count must be exactly 2 at 2.1 s, so any gem from the held spawner at its 2 s
		// interval would break this assert.
		Assert.Equal(2, H.Count("Gem"));
		// useSpawnerPosition puts the MetalBall at the boss's own (0,0,9); the boss plays spit and
		// its shell plays open_mouth.
		Assert.Equal(new Vector3(0, 0, 9).ToString(), GameObject.Find("MetalBall(Clone)").transform.position.ToString());
		Assert.Equal("spit", spawner.animation.Playing);
		Assert.Equal("open_mouth", shell.animation.Playing);
	}

	[Fact]
	public void Magnets_shells_and_clean_ups_act_on_their_tagged_objects()
	{
		GameObject shell = null, first = null, flowerBearer = null, player = null;
		// activeMagnets is preset to 5, so the 1 asserted later, after three magnets are added and
		// two destroyed, can only hold if the scene resets the count.
		Moai_Magnet.activeMagnets = 5;
		H.Scene(() =>
		{
			H.Add<ResetMagnets>();
			(shell = H.Go("MoaiShell")).AddComponent<Animation>();
			Moai_Magnet a = (first = H.Go()).AddComponent<Moai_Magnet>();
			a.singleAnimationName = "one";
			a.bothAnimationName = "both";
			first.AddComponent<PlayAnimOnDestroyTagged>().singleAnimationName = "close";
			player = H.Go("Player1", 3, 0, 0);
			(flowerBearer = H.Go()).AddComponent<AddObjectToPlayerOnDestroy>().objectToAdd = H.Prefab("Flower");
			H.Go("LaserShot");
			H.Go("Moai_Shock");
			H.Go("Extra");
		});
		H.Frames(2);
		// One magnet plays the single animation on the MoaiShell, a second switches it to both,
		// and a third keeps both.
		Assert.Equal("one", shell.animation.Playing);
		Moai_Magnet b = H.Go().AddComponent<Moai_Magnet>();
		b.bothAnimationName = "both";
		H.Frames(2);
		Assert.Equal("both", shell.animation.Playing);
		GameObject third = H.Go();
		third.AddComponent<Moai_Magnet>();
		H.Frames(2);
		Assert.Equal("both", shell.animation.Playing);
		UnityEngine.Object.Destroy(third);
		UnityEngine.Object.Destroy(first);
		UnityEngine.Object.Destroy(flowerBearer);
		H.Frames(1);
		Assert.Equal(1, Moai_Magnet.activeMagnets);
		Assert.Equal("close", shell.animation.Playing);
		// The Flower clone is parented to Player1 and placed at its position (3,0,0).
		Assert.Same(player.transform, GameObject.Find("Flower(Clone)").transform.parent);
		Assert.Equal(new Vector3(3, 0, 0).ToString(), GameObject.Find("Flower(Clone)").transform.position.ToString());
		H.Go().AddComponent<DestroyTaggedObject>().other = "Extra";
		H.Frames(2);
		// Besides the name set in other, DestroyTaggedObject also removes the LaserShot and
		// Moai_Shock objects here.
		Assert.Equal(0, H.Count("LaserShot") + H.Count("Moai_Shock") + H.Count("Extra"));
		H.Go().AddComponent<AddObjectToPlayerOnDestroy>().objectToAdd = H.Prefab("Flower");
		// A Flower adder destroyed by the level load must neither leave a Flower clone nor log an
		// error.
		Application.LoadLevel("Next");
		Engine.Frame();
		Assert.Null(GameObject.Find("Flower(Clone)"));
		Assert.DoesNotContain(Engine.Logs, line => line.StartsWith("Error"));
	}
}

/*
 * Checks the scoring and block-breaking components. Points reach the static ScoreManager score and
 * its Score text, a restart takes points back, gib components break on tagged hits or on the Gib
 * message, and the boss health variants fire their cues at set hit counts. The score is read
 * through ScoreManager.GetScore, and the first test checks that the score is kept across a level
 * load. Tag filtering is checked by hitting the same object with a listed tag and an unlisted one.
 */
using UnityEngine;
using Xunit;

public class ScoreAndBlocksTests
{
	[Fact]
	public void Points_from_a_destroyed_object_show_D8_and_the_score_lasts_across_loads()
	{
		H.Scene(() =>
		{
			H.Add<ScoreManager>();
			H.Add<TextMesh>("Score");
			H.Add<AddPointsOnDestroy>("Block").pointValue = 250;
		});
		Engine.Frame();
		Object.Destroy(GameObject.FindWithTag("Block"));
		H.Frames(2);
		// The 250 points are shown zero-padded to eight digits as 00000250, and the new scene's
		// Score text shows the same value after the load.
		Assert.Equal("00000250", H.Text("Score"));
		Engine.RegisterScene("Next", () => { H.Add<ScoreManager>(); H.Add<TextMesh>("Score"); });
		Application.LoadLevel("Next");
		H.Frames(3);
		Assert.Equal("00000250", H.Text("Score"));
	}

	[Fact]
	public void Restart_takes_back_the_points_of_this_level_and_reloads_it()
	{
		H.Scene(() => { H.Add<RestartLevelOnClicked>("Restart"); H.Add<AddPointsOnDestroy>().pointValue = 9; }, "Level01");
		ScoreManager.AddPoints(1000);
		Engine.Frame();
		ScoreManager.AddPoints(300);
		GameObject button = GameObject.FindWithTag("Restart");
		button.SendMessage("Clicked");
		Engine.Frame();
		// 1000 points are added before the first frame of Level01 and 300 after it; the restart
		// takes back only the later 300, and the reloaded scene holds one new Restart button while
		// the old reference compares equal to null.
		Assert.Equal(1000, ScoreManager.GetScore());
		Assert.True(button == null);
		Assert.Equal(1, H.Count("Restart"));
	}

	[Fact]
	public void A_ball_breaks_a_block_for_its_points_leaving_its_debris()
	{
		GameObject debris = null, shard = null;
		H.Scene(() =>
		{
			debris = H.Prefab("Debris");
			shard = H.Prefab("Shard", typeof(Rigidbody));
			GibPointsOnCollide block = H.Box("Block", 0, 0, 1).AddComponent<GibPointsOnCollide>();
			block.validTags = new[] { "Ball" };
			block.staticGiblets = new[] { debris };
			block.physicsGiblets = new[] { shard };
			block.pointValue = 300;
			block.spread = 0;
			H.Body("Ball", 0, 0, -1, new Vector3(0, 0, 2));
		});
		// The ball moves +z at 2 from z=-1 toward the block at z=1 and breaks it within 60 frames;
		// with spread 0 the debris clone sits at the block's position, and the shard gets a
		// nonzero velocity.
		H.Frames(60);
		Assert.Equal(0, H.Count("Block"));
		Assert.Equal(300, ScoreManager.GetScore());
		Assert.Equal(new Vector3(0, 0, 1).ToString(), GameObject.Find("Debris(Clone)").transform.position.ToString());
		Assert.NotEqual(Vector3.zero, GameObject.Find("Shard(Clone)").rigidbody.velocity);
	}

	[Fact]
	public void GibOnCollide_breaks_on_any_tag_when_none_is_set_but_GibPointsOnCollide_then_never_does()
	{
		GameObject any = null, listed = null, points = null;
		H.Scene(() =>
		{
			any = H.Box("Block", 0, 0, 0);
			any.AddComponent<GibOnCollide>().destroyDelay = 0.5f;
			listed = H.Box("Block", 5, 0, 0);
			listed.AddComponent<GibOnCollide>().validTags = new[] { "Ball" };
			points = H.Box("Block", 10, 0, 0);
			points.AddComponent<GibPointsOnCollide>();
		});
		// The first GibOnCollide has no validTags, so it breaks on Rock after its destroyDelay of
		// 0.5 s, while the GibOnCollide that lists Ball and the GibPointsOnCollide with no tags
		// both ignore Rock.
		foreach (GameObject block in new[] { any, listed, points }) H.Hit(block, "Rock");
		Assert.True(any != null);
		Engine.Run(0.5f);
		Assert.True(any == null);
		Assert.True(listed != null && points != null);
	}

	[Fact]
	public void A_gib_can_load_the_next_listed_level_or_a_named_one()
	{
		H.Scene(() =>
		{
			H.Add<LevelManager>().levelNames = new[] { "L1", "L2" };
			H.Add<BonusManager>();
			GibPointsOnCollide next = H.Box("Block", 0, 0, 0).AddComponent<GibPointsOnCollide>();
			next.loadNextLevelOnGib = true;
			next.validTags = new[] { "Ball" };
		}, "L1");
		Engine.RegisterScene("L2", () => H.Box("Block", 0, 0, 0).AddComponent<GibPointsOnCollide>().loadSpecificLevelOnGib = "Credits");
		Engine.Frame();
		// The timer is paused before the gib; loadNextLevelOnGib moves from L1 to L2, a Gib
		// message on L2's block loads the named Credits level, and one frame later the timer reads
		// 299.
		TimeManager.PauseTimer();
		H.Hit(GameObject.FindWithTag("Block"), "Ball");
		Assert.Equal("L2", Application.loadedLevelName);
		GameObject.FindWithTag("Block").SendMessage("Gib");
		Engine.Frame();
		Assert.Equal("Credits", Application.loadedLevelName);
		Engine.Frame();
		Assert.Equal(299, TimeManager.GetTime());
	}

	[Fact]
	public void Moai_HP_dies_on_the_hit_after_its_HitPoints_run_out_paying_once_per_spawned_object()
	{
		GameObject boss = null;
		H.Scene(() =>
		{
			GameObject shard = H.Prefab("Shard");
			shard.tag = "Shard";
			boss = H.Box("Boss", 0, 0, 0);
			Moai_HP hp = boss.AddComponent<Moai_HP>();
			hp.collideWithTags = new[] { "Ball" };
			hp.objects = new[] { shard, shard };
			hp.pointValue = 10;
		});
		// The Rock hit does not count; the first Ball hit leaves the boss standing and the second
		// destroys it, and objects has two entries worth pointValue 10 each, giving the asserted
		// 20.
		H.Hit(boss, "Rock");
		H.Hit(boss, "Ball");
		Assert.True(boss != null);
		H.Hit(boss, "Ball");
		Assert.True(boss == null);
		Assert.Equal(2, H.Count("Shard"));
		Assert.Equal(20, ScoreManager.GetScore());
	}

	[Fact]
	public void Boss_cues_and_colours_come_only_at_their_exact_threshold()
	{
		Material bossMaterial = new Material();
		GameObject light = null, metal = null, portal = null, rock = null, burst = null, shield = null;
		H.Scene(() =>
		{
			light = H.Box("Boss", 0, 0, 0);
			Moai_HP_Light_MOAI l = light.AddComponent<Moai_HP_Light_MOAI>();
			l.collideWithTags = new[] { "Ball" };
			l.HitPoints = 9;
			l.bossMaterial = bossMaterial;
			l.burstObjects = new[] { burst = H.Prefab("Burst") };
			l.burstObjectsToDestroy = new[] { shield = H.Go("Shield") };
			metal = H.Box("Boss", 5, 0, 0);
			metal.AddComponent<Moai_HP_Metal_MOAI>().HitPoints = 5;
			portal = H.Box("Boss", 10, 0, 0);
			portal.AddComponent<Moai_HP_Portal_MOAI>().HitPoints = 6;
			rock = H.Box("Boss", 15, 0, 0);
			rock.AddComponent<Moai_HP_Rock_MOAI>().HitPoints = 5;
			metal.GetComponent<Moai_HP_Metal_MOAI>().collideWithTags = portal.GetComponent<Moai_HP_Portal_MOAI>().collideWithTags = rock.GetComponent<Moai_HP_Rock_MOAI>().collideWithTags = new[] { "Ball" };
		});
		Engine.Frame();
		Assert.Equal(Color.white, bossMaterial.GetColor("_TintColor"));
		// The playlist is cleared after the first frame, so only clips added by the hits are
		// compared.
		MasterAudio.PlaylistClips.Clear();
		// Only an exact threshold hit adds a clip: one Ball hit on each boss yields two clips, and
		// further hits on portal and metal add just one more.
		foreach (GameObject b in new[] { light, metal, portal, rock }) H.Hit(b, "Ball");
		Assert.Equal(Color.red, bossMaterial.GetColor("_TintColor"));
		Assert.False(shield.activeSelf);
		Assert.NotNull(GameObject.Find("Burst(Clone)"));
		Assert.Equal(new[] { "11_ComposerB_boss_GUITAR", "03_ComposerA_Proton_REMIX" }, MasterAudio.PlaylistClips);
		H.Hit(portal, "Ball");
		H.Hit(metal, "Ball");
		Assert.Equal(new[] { "11_ComposerB_boss_GUITAR", "03_ComposerA_Proton_REMIX", "07_ComposerC_boss2_HEAVY" }, MasterAudio.PlaylistClips);
	}

	[Fact]
	public void Blocks_break_on_the_Gib_message_but_the_cheat_keys_stay_off()
	{
		GameObject boss = null;
		H.Scene(() =>
		{
			H.Add<AutoBeatLevel>();
			H.Add<AutoBeatLevel2>();
			boss = H.Box("Block", 0, 0, 0);
			boss.AddComponent<Moai_HP>().pointValue = 5;
			boss.GetComponent<Moai_HP>().objects = new[] { H.Prefab("Shard") };
		});
		// P, mouse button 0 and Escape are pressed while both AutoBeatLevel components are
		// present, and the block must survive; a broadcast Gib then destroys it within a frame and
		// pays its pointValue of 5.
		Engine.Press(KeyCode.P);
		Engine.PressMouse(0);
		H.Key(KeyCode.Escape);
		Assert.True(boss != null);
		boss.BroadcastMessage("Gib");
		Engine.Frame();
		Assert.True(boss == null);
		Assert.Equal(5, ScoreManager.GetScore());
	}
}

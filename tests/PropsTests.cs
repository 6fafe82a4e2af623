/*
 * Exercises the small prop, sound, rope and lane scripts one at a time on hand-built objects,
 * advancing the engine clock and checking positions, rotations, velocities, animator flags and
 * audio state. Each test sets the public fields a script reads before the first frame, then moves
 * time forward with Engine.Frame or Engine.Run. Each test ends with NoScriptErrors, so an
 * exception in any script fails it. Scripts that read the runner's shared statics need Statics
 * called before their first frame.
 */
using System;
using UnityEngine;
using Xunit;

public class PropsTests : GameTest
{
	/// <summary>
	/// Shorthand for a root object at a position; every coordinate defaults to zero, so Obj(name)
	/// sits at the origin.
	/// </summary>
	static GameObject Obj(string name, float x = 0, float y = 0, float z = 0) { return Scenes.Obj(name, new Vector3(x, y, z)); }

	// The runner's statics, held by scripts on an inactive object so that their own Start never runs.
	static void Statics(Transform runner, bool grounded = false)
	{
		GameObject hold = Obj("statics");
		hold.SetActive(false);
		(LoopTrackCs.looptrackCs = hold.AddComponent<LoopTrackCs>()).Player = runner;
		SmoothFollowCs.mee = hold.AddComponent<SmoothFollowCs>();
		SmoothFollowCs.mee.target = runner;
		// The icon starts at the origin; the magnet test later expects it above the runner, and
		// the run tests expect it back at zero when the magnet ends.
		SmoothFollowCs.mee.magnetIcon = Obj("magnetIcon");
		(PlyerMStright.mee = hold.AddComponent<PlyerMStright>()).isGround = grounded;
	}

	[Fact]
	public void Obstacles_jump_ahead_and_coins_come_back_and_fly_to_the_runner_under_the_magnet()
	{
		// The runner starts at z=1000, and the rock, the coin set at z=900 and the coins at 1120
		// and 1140 are all placed relative to it.
		GameObject runner = Scenes.Box("Runner", new Vector3(0, 0, 1000), Vector3.one, "Player").gameObject;
		Statics(runner.transform);
		// The magnet is switched on before the first frame, so the coins treat the runner as
		// magnetised from the start.
		PlyerMStright.magnetEnabled = true;
		Obstacle rock = Obj("Rock").AddComponent<Obstacle>();
		GameObject set = Obj("Coins", 0, 0, 900), hidden = Scenes.Obj("c", Vector3.zero, set);
		hidden.SetActive(false);
		set.AddComponent<coinsVisibleCheck>();
		GameObject near = Obj("near", 0, 0, 1120), far = Obj("far", 0, 0, 1140);
		near.AddComponent<cointRotation>();
		far.AddComponent<cointRotation>();
		Engine.Frame();
		// A single frame is expected to turn the near coin between 1.2 and 1.6 degrees about x.
		Assert.InRange(near.transform.eulerAngles.x, 1.2f, 1.6f);
		// While the runner is at z=1000, 0.9 seconds leave the rock at the origin and the set's
		// hidden coin inactive.
		Engine.Run(0.9f);
		Assert.Equal(Vector3.zero, rock.transform.position);
		Assert.False(hidden.activeSelf);

		// At z=1100 the rock jumps ahead to a lane x of -10, 0 or 10 and a z from 1500 to 1999,
		// and the hidden coin comes back. The near coin, 20 ahead, is pulled to (0,-2,1100), but
		// the far coin, 40 ahead, does not move.
		runner.transform.position = new Vector3(0, 0, 1100);
		Engine.Run(1.5f);
		Vector3 p = rock.transform.position;
		Assert.Contains(p.x, new[] { -10f, 0, 10 });
		Assert.InRange(p.z, 1500, 1999);
		Assert.True(hidden.activeSelf);
		Assert.Equal(new Vector3(0, -2, 1100), near.transform.position);
		Assert.Equal(new Vector3(0, 0, 1140), far.transform.position);
		// The magnet icon follows the runner and stays 6 units above it.
		Assert.Equal(new Vector3(0, 6, 1100), SmoothFollowCs.mee.magnetIcon.transform.position);

		// Touching the runner returns the near coin to its start at z=1120.
		near.SendMessage("OnTriggerEnter", runner.collider);
		Assert.Equal(new Vector3(0, 0, 1120), near.transform.position);
		// Only the combined move is checked: after both stay messages the rock is 70 further along
		// z than p.
		rock.SendMessage("OnTriggerStay", Scenes.Box("o", p, Vector3.one, "Obstacle"));
		rock.SendMessage("OnTriggerStay", Scenes.Box("w", p, Vector3.one, "Wood"));
		Assert.Equal(p.z + 70, rock.transform.position.z);
		NoScriptErrors();
	}

	[Fact]
	public void Moving_props_keep_to_their_paths_and_spinners_spin()
	{
		// Two waypoints 10 apart along x at z=10. Both movers share this array, so changing it
		// changes both paths.
		Transform[] path = { Obj("A", 0, 0, 10).transform, Obj("B", 10, 0, 10).transform };
		MovingObstacle looped = Obj("m1").AddComponent<MovingObstacle>(), once = Obj("m2").AddComponent<MovingObstacle>();
		looped.waypoints = once.waypoints = path;
		// At speed 20 a mover covers the 10-unit leg in about half a second. Only the looped mover
		// is expected to come back along it.
		looped.speed = once.speed = 20;
		looped.loop = true;
		GameObject fish = Obj("Fish");
		fish.AddComponent<Rigidbody>();
		// With delay 1 the fish is expected back at the origin after about a second and is then
		// launched upward.
		fish.AddComponent<jumpingObject>().delay = 1;
		pingPong2 bob = Obj("Bob").AddComponent<pingPong2>();
		// The 300-frame sweep below expects this bob to span about y=3 to y=7.
		bob.yCenter = 5;
		bob.hight = 4;
		Transform key = Obj("Key").AddComponent<rotateKey>().transform, loop = Obj("Loop").AddComponent<TestCircleLoop>().transform;
		spinner spin = Obj("Spinner").AddComponent<spinner>();
		spin.myHero = Scenes.Obj("Hero", Vector3.zero, spin.gameObject);
		// After two frames the key is expected at 6 degrees about y, the loop at 0.06 about z and
		// the spinner at 2 about y.
		Engine.Frame();
		Engine.Frame();
		Assert.Equal(6, key.eulerAngles.y, 3);
		Assert.Equal(0.06, loop.eulerAngles.z, 3);
		Assert.Equal(2, spin.transform.eulerAngles.y, 3);
		Assert.True(looped.transform.position.x == 0 && looped.transform.position.z > 0);
		// The left arrow sets the hero's local x to 16 and the right arrow sets it to 25. Each
		// check reads the position just after its own press.
		Press(KeyCode.LeftArrow);
		Assert.Equal(new Vector3(16, 0, 0), spin.myHero.transform.localPosition);
		Press(KeyCode.RightArrow);
		Assert.Equal(new Vector3(25, 0, 0), spin.myHero.transform.localPosition);
		Assert.True(fish.transform.position.y > 1 && fish.transform.position.x > 0);

		// The fish must reach the origin within 1.1 seconds, at a Time.time between 0.99 and 1.04,
		// which agrees with delay = 1.
		Assert.True(Host.RunUntil(() => fish.transform.position == Vector3.zero, 1.1f));
		Assert.InRange(Time.time, 0.99f, 1.04f);
		Engine.Frame();
		// The frame after it lands gives it an upward velocity of more than 30.
		Assert.True(fish.rigidbody.velocity.y > 30);

		// About 1.1 seconds in, the one-way mover has stopped past x=8.5 and disabled itself,
		// while the looped mover is still enabled.
		Engine.Run(0.1f);
		Vector3 stop = once.transform.position;
		Assert.True(!once.enabled && stop.x > 8.5f && looped.enabled);
		// Within half a second each, the looped mover must return below x=1.1 and then go out past
		// x=5 again.
		Assert.True(Host.RunUntil(() => looped.transform.position.x < 1.1f, 0.5f));
		Assert.True(Host.RunUntil(() => looped.transform.position.x > 5, 0.5f));
		Assert.Equal(stop, once.transform.position);

		float lo = 99, hi = -99;
		// 300 frames give the bob time to reach both of its extremes.
		for (int i = 0; i < 300; i++)
		{
			Engine.Frame();
			lo = Math.Min(lo, bob.transform.position.y);
			hi = Math.Max(hi, bob.transform.position.y);
		}
		Assert.InRange(lo, 2.99f, 3.1f);
		Assert.InRange(hi, 6.9f, 7.01f);
		NoScriptErrors();
	}

	[Fact]
	public void Jump_sound_plays_when_grounded_then_the_run_loop_unless_cancelled()
	{
		AudioClip run = Scenes.Clip("run"), jump = Scenes.Clip("jump");
		GameObject go = Obj("Sound");
		AudioSource audio = go.AddComponent<AudioSource>();
		runAndJumpSound sound = go.AddComponent<runAndJumpSound>();
		sound.runningClip = run;
		sound.jumpClip = jump;
		// A grounded runner allows the jump clip. The not-grounded case below shows that without
		// this the jump clip never starts.
		Statics(go.transform, true);
		Engine.Frame();
		// The test reaches the component through the static mee, so its own startup in the frame
		// above must have set mee.
		runAndJumpSound.mee.startJumpSou();
		Assert.True(audio.clip == run && audio.loop && audio.isPlaying);
		// jumpSoundNew clears the clip at once. The jump clip then starts as a one-shot between
		// 0.85 and 0.95 seconds later.
		runAndJumpSound.mee.jumpSoundNew();
		Assert.Null(audio.clip);
		Engine.Run(0.85f);
		Assert.Null(audio.clip);
		Engine.Run(0.1f);
		Assert.True(audio.clip == jump && !audio.loop && audio.isPlaying);
		// The run loop is back 0.2 seconds after the jump clip starts.
		Engine.Run(0.2f);
		Assert.True(audio.clip == run && audio.loop);

		sound.jumpSoundNew();
		Engine.Run(0.95f);
		// Cancelling 0.95 seconds after a jump leaves the jump clip in place, and the run loop
		// does not come back within 0.5 seconds.
		sound.cancleInvokeRunning();
		Engine.Run(0.5f);
		Assert.Same(jump, audio.clip);

		// With the runner off the ground no jump clip starts, so the clip is still null 1.5
		// seconds later.
		PlyerMStright.mee.isGround = false;
		sound.jumpSoundNew();
		Engine.Run(1.5f);
		Assert.Null(audio.clip);
		sound.startJumpSou();
		// nullAudioJump clears the clip even while the run loop set by startJumpSou is playing.
		sound.nullAudioJump();
		Assert.Null(audio.clip);
		NoScriptErrors();
	}

	[Fact]
	public void Rope_player_is_pushed_by_tilt_arrows_and_held_buttons_and_drops_its_hinge()
	{
		GameObject go = Obj("Rope");
		Rigidbody body = go.AddComponent<Rigidbody>();
		body.useGravity = false;
		go.AddComponent<HingeJoint>();
		go.AddComponent<playerControl>();
		// Rounding to 3 places lets the exact comparisons below pass.
		Func<float> vx = () => (float)Math.Round(body.velocity.x, 3);
		// A tilt of 0.5 on x gives an x velocity of 1 after one frame.
		Engine.Acceleration = new Vector3(0.5f, 0, 0);
		Engine.Frame();
		Assert.Equal(1, vx());
		// The right arrow takes velocity from 1 to 3, and the left arrow then leaves it at 3.
		Press(KeyCode.RightArrow);
		Assert.Equal(3, vx());
		Press(KeyCode.LeftArrow);
		Assert.Equal(3, vx());
		// Each screen point changes x velocity by a fixed step: this tap adds 1 (3 to 4), the
		// press at (1230,75) adds 2 (to 6), the held press at (50,75) removes 4 (to 2) and the tap
		// at (150,775) adds 2 (to 4).
		Host.Tap(new Vector2(50, 775));
		Engine.Frame();
		Assert.Equal(4, vx());
		Host.Press(new Vector2(1230, 75));
		Host.Release();
		Assert.Equal(6, vx());
		Host.Press(new Vector2(50, 75));
		Engine.Frame();
		Host.Release();
		Assert.Equal(2, vx());
		Host.Tap(new Vector2(150, 775));
		Engine.Frame();
		Assert.Equal(4, vx());
		Assert.NotNull(go.hingeJoint);
		// The down arrow removes the hinge.
		Press(KeyCode.DownArrow);
		Assert.Null(go.hingeJoint);
		NoScriptErrors();
	}

	[Fact]
	public void Lanes_turn_and_run_again_the_camera_turns_and_the_animators_flip()
	{
		GameObject go = Obj("Runner");
		Rigidbody body = go.AddComponent<Rigidbody>();
		body.useGravity = false;
		Animator anim = go.AddComponent<Animator>();
		go.AddComponent<AnimationManager>();
		playerSetMovement move = go.AddComponent<playerSetMovement>();
		// The lane centre is the runner's own transform.
		move.center = go.transform;
		move.myplayer = Scenes.Obj("Rider", Vector3.zero, go);
		Animator idle = Obj("Idle").AddComponent<Animator>(), trial = Obj("Trial").AddComponent<Animator>();
		idle.gameObject.AddComponent<TempleCastlePlayerAnimationScript>();
		trial.gameObject.AddComponent<TrialController>();
		PlayerCamera cam = Obj("Cam").AddComponent<PlayerCamera>();
		// A target at x=10 makes the camera turn toward +x. Its forward x is 0.05 to 0.2 after one
		// frame and above 0.99 later.
		cam.target = Obj("Target", 10).transform;
		Engine.Frame();
		Assert.InRange(cam.transform.forward.x, 0.05f, 0.2f);
		Press(KeyCode.UpArrow);
		Engine.Frame();
		// The up arrow gives an upward velocity of 17.5.
		Assert.Equal(17.5f, body.velocity.y, 2);

		// Each press moves the rider one 7-unit lane, clamped at ±7: right twice stays at 7, left
		// goes to 0, and left twice more stays at -7. Run is false after every turn.
		foreach (var lane in new[] { Tuple.Create(KeyCode.RightArrow, 7f), Tuple.Create(KeyCode.RightArrow, 7f), Tuple.Create(KeyCode.LeftArrow, 0f),
			Tuple.Create(KeyCode.LeftArrow, -7f), Tuple.Create(KeyCode.LeftArrow, -7f) })
		{
			Engine.Frame();
			Press(lane.Item1);
			Assert.Equal(lane.Item2, move.myplayer.transform.localPosition.x, 4);
			Assert.False(anim.GetBool("Run"));
		}
		Assert.True(anim.GetBool("RightTurn") && anim.GetBool("LeftTurn"));
		// Run comes back between 0.4 and 0.5 seconds after the last turn, and both turn flags
		// clear with it.
		Engine.Run(0.4f);
		Assert.False(anim.GetBool("Run"));
		Engine.Run(0.1f);
		Assert.True(anim.GetBool("Run") && !anim.GetBool("RightTurn") && !anim.GetBool("LeftTurn"));
		Assert.True(cam.transform.forward.x > 0.99f);

		// This moves to Time.time = 1.9 however long the earlier steps took, so the checks below
		// happen at fixed times.
		Engine.Run(1.9f - Time.time);
		Assert.False(idle.GetBool("IsIdle") || trial.GetBool("IsJumping"));
		// Both flags are on at 2.1 seconds, off at 4.1 and on again at 6.1, so the two animators
		// flip together.
		for (int i = 0; i < 3; i++)
		{
			Engine.Run(i == 0 ? 0.2f : 2);
			Assert.Equal(i % 2 == 0, idle.GetBool("IsIdle"));
			Assert.Equal(i % 2 == 0, trial.GetBool("IsJumping"));
		}
		NoScriptErrors();
	}
}

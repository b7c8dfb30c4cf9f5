/*
 * Drives the host's Game through its scenes and checks scene names, positions, scales and Animator
 * flags, with time counted in frames of the fixed 0.02 s Time.deltaTime. The helpers all go
 * through Game.Frame. Run holds one set of keys for many frames, Press makes a key go down for
 * exactly one frame, and Wait steps with no key until the scene name changes. Each test builds its
 * own Game, whose constructor clears the static held keys.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// One class, so that the tests run one at a time: the engine's input and time are shared.
public class GameTests {
	/// <summary>
	/// Indexed by Movement_Sides.to_press, so this order is what maps that number to the key the
	/// tests press.
	/// </summary>
	static readonly string[] arrows = { "up", "down", "left", "right" };
	/// <summary>
	/// One cell per press from the frog's start (1,7): seven right and no net vertical, ending at
	/// cell (8,7).
	/// </summary>
	static readonly string[] maze_path = "right right right down down down down down down right right right right up up right right up up up up left left".Split(' ');

	/// <summary>
	/// The keys stay the same on every frame, so GetKeyDown fires only on the first of them.
	/// </summary>
	static void Run (Game game, int frames, params string[] keys) {
		for (int i = 0; i < frames; i++)
			game.Frame(keys);
	}

	// A key pressed for one frame, then let go.
	static void Press (Game game, string key) {
		game.Frame(key);
		// Without this empty frame, two presses of the same key would read as held, and the second
		// would not count as a key down.
		game.Frame();
	}

	// Frames with no key until the scene changes; gives the seconds that took.
	static float Wait (Game game) {
		string from = game.scene;
		int frames = 0;
		// The cap is 2000 frames, or 40 s, so a scene that never moves on still ends the loop.
		while (game.scene == from && frames < 2000) {
			game.Frame();
			frames++;
		}
		// The frame that causes the load is counted; for example, 600 frames give 12 s.
		return frames * Time.deltaTime;
	}

	// Waits for each arrow to fade in, then presses the key it points to.
	static void PressArrows (Game game, int presses) {
		Movement_Sides sides = game.objects[0].transform.GetComponent<Movement_Sides>();
		for (int i = 0; i < presses; i++) {
			// 190 frames is 3.8 s, the wait this helper gives each arrow to fade in.
			Run(game, 190);
			Press(game, arrows[sides.to_press]);
		}
	}

	[Fact]
	public void PlaysTheWholeChainFromMainBackToMain () {
		Game game = new Game("main");
		Press(game, "up");
		Assert.Equal("level3", game.scene);
		// One crossing to the right, then an empty frame so that left starts as a fresh press; as
		// in the volume test, this is two crossings.
		Run(game, 30, "right");
		game.Frame();
		Run(game, 30, "left");
		Wait(game);
		Assert.Equal("level1", game.scene);
		foreach (string key in maze_path)
			Press(game, key);
		Assert.Equal("level2", game.scene);
		PressArrows(game, 6);
		// Each replay scene moves on with no key held.
		foreach (string scene in new[] { "intermission", "level1_replay", "level2_replay", "level3_replay" }) {
			Assert.Equal(scene, game.scene);
			Wait(game);
		}
		Assert.Equal("semiend", game.scene);
		Press(game, "left");
		Assert.Equal("end", game.scene);
		Press(game, "right");
		Assert.Equal("main", game.scene);
	}

	[Fact]
	public void ArrowKeyMovesOnAndNoKeyStays () {
		// Each triple is a start scene, a key and the scene that key leads to; 50 idle frames (1
		// s) first show that nothing loads without a key.
		foreach (string[] step in new[] { new[] { "main", "left", "level3" }, new[] { "semiend", "up", "end" }, new[] { "end", "down", "main" } }) {
			Game game = new Game(step[0]);
			Run(game, 50);
			Assert.Equal(step[0], game.scene);
			game.Frame(step[1]);
			Assert.Equal(step[2], game.scene);
		}
	}

	[Fact]
	public void VolumeFollowsHeldKeysAndLoadsAfterTwoCrossingsAndTwelveSeconds () {
		Game game = new Game("level3");
		Volume volume = game.objects[0].transform.GetComponent<Volume>();
		Transform[] baloons = volume.baloons.transform.children.ToArray();
		Run(game, 30, "right");
		// 30 frames of right move the slider 4 units, from -2.02 to 1.98.
		Assert.Equal(1.98f, volume.slider.transform.position.x, 3);
		// 100.01 / 40 is about 2.5; the first balloon keeps the minus sign of its flip.
		Assert.Equal(-100.01f / 40, baloons[0].localScale.x, 3);
		Assert.Equal(100.01f / 40, baloons[1].localScale.x, 3);
		Assert.Equal(1.25f, volume.ar_left.localScale.x, 3);
		Assert.Equal(0f, volume.ar_right.localScale.x, 3);
		game.Frame();
		Run(game, 30, "left");
		Assert.Equal(-2.02f, volume.slider.transform.position.x, 3);
		Assert.Equal(0f, volume.ar_left.localScale.x, 3);
		Assert.Equal(1.25f, volume.ar_right.localScale.x, 3);
		// Two crossings in 1.22 s: the scene waits for 12 s in all.
		Assert.Equal("level3", game.scene);
		// 1.22 s is the 61 frames above (30 + 1 + 30); precision 1 compares to one decimal place.
		Assert.Equal(12f, 1.22f + Wait(game), 1);
		Assert.Equal("level1", game.scene);
	}

	[Fact]
	public void VolumeStaysAfterOneCrossing () {
		Game game = new Game("level3");
		Run(game, 30, "right");
		// 12 s pass with only one crossing, so the load hangs on the second crossing alone.
		Run(game, 600);
		Assert.Equal("level3", game.scene);
		Run(game, 10, "left");
		Assert.Equal("level1", game.scene);
	}

	[Fact]
	public void MazeWallBlocksZapperBouncesBackAndPathReachesTheExit () {
		Game game = new Game("level1");
		Transform frog = game.objects[0].transform;
		// objects[1] is the zappers parent, and "3" is the name of its child.
		Transform zapper = game.objects[1].transform.Find("3");
		// Row 8, above the start cell, is wall.
		Press(game, "up");
		Assert.Equal(7f, frog.position.y);
		// The cell below the start holds zapper 3.
		game.Frame("down");
		Assert.True(zapper.gameObject.activeSelf);
		// The expected alpha is 255, on a 0–255 scale rather than the 1 the Material starts with.
		Assert.Equal(255f, zapper.gameObject.renderer.material.color.a);
		Assert.Equal(6f, frog.position.y);
		// Keys pressed while it slides back are ignored.
		for (int i = 0; i < 10; i++)
			if (i % 2 == 0)
				game.Frame("right");
			else
				game.Frame();
		Assert.Equal(1f, frog.position.x, 3);
		Assert.Equal(7f, frog.position.y, 3);
		foreach (string key in maze_path)
			Press(game, key);
		Assert.Equal("level2", game.scene);
	}

	[Fact]
	public void ArrowsCountOnlyTheAskedKeyOnceFadedIn () {
		Game game = new Game("level2");
		Movement_Sides sides = game.objects[0].transform.GetComponent<Movement_Sides>();
		// The first frame runs Start, so to_press is read after it; the press that follows comes
		// before the fade-in and does not count.
		game.Frame();
		Press(game, arrows[sides.to_press]);
		Run(game, 190);
		// Adding 1 modulo 4 always gives a different key, so the count stays 0.
		Press(game, arrows[(sides.to_press + 1) % 4]);
		Assert.Equal(0, sides.count);
		Press(game, arrows[sides.to_press]);
		Assert.Equal(1, sides.count);
		PressArrows(game, 4);
		Assert.Equal("level2", game.scene);
		// The sixth correct press, after the five above, loads the intermission.
		PressArrows(game, 1);
		Assert.Equal("intermission", game.scene);
	}

	[Fact]
	public void IntermissionShakesThenLoadsReplayAfterFifteenSeconds () {
		Game game = new Game("intermission");
		Transform ear = game.objects[0].transform;
		Run(game, 11);
		Assert.Equal(0.1f, ear.position.x, 3);
		Run(game, 10);
		Assert.Equal(0f, ear.position.x, 3);
		// 0.42 s is the 21 frames already run.
		Assert.Equal(15f, 0.42f + Wait(game), 1);
		Assert.Equal("level1_replay", game.scene);
	}

	[Fact]
	public void ReplayWalkEndsSevenUnitsRight () {
		Game game = new Game("level1_replay");
		Transform jones = game.objects[0].transform;
		Wait(game);
		Assert.Equal("level2_replay", game.scene);
		Assert.Equal(7f, jones.position.x, 3);
		Assert.Equal(0f, jones.position.y, 3);
	}

	[Fact]
	public void FallLoadsReplayMovesAtMinusTwoPointTwo () {
		Game game = new Game("level2_replay");
		Transform roubei = game.objects[0].transform;
		// 100 frames is 2 s; the transform stays readable after the scene unloads, because the
		// test holds it.
		Run(game, 100);
		Assert.Equal(-1f, roubei.position.y, 3);
		Wait(game);
		Assert.Equal("level3_replay", game.scene);
		Assert.InRange(roubei.position.y, -2.21f, -2.19f);
	}

	[Fact]
	public void ReplayMovesLoadSemiendBetweenThirteenAndThirtyThreeSeconds () {
		Game game = new Game("level3_replay");
		// The 33.1 s bound is under Wait's 40 s cap, so a scene that never loads fails here.
		Assert.InRange(Wait(game), 13f, 33.1f);
		Assert.Equal("semiend", game.scene);
	}

	[Fact]
	public void WalkerMovesWithHeldKeysWithinBounds () {
		Game game = new Game("room");
		Transform walker = game.objects[0].transform;
		Animator animator = walker.GetComponent<Animator>();
		// 0.6 after 10 frames is 0.06 a frame, or 3 units a second.
		Run(game, 10, "right", "up");
		Assert.Equal(0.6f, walker.position.x, 3);
		Assert.False(animator.GetBool("walking_left"));
		// Unbounded, 200 more frames would carry the walker far past 4.5, so these ranges show its
		// bounds.
		Run(game, 200, "right", "up");
		Assert.InRange(walker.position.x, 4.4f, 4.5f);
		Assert.InRange(walker.position.y, 4.4f, 4.5f);
		Run(game, 400, "left", "down");
		Assert.True(animator.GetBool("walking_left"));
		Assert.InRange(walker.position.x, -4.5f, -4.4f);
		Assert.InRange(walker.position.y, -4.5f, -4.4f);
	}

	[Fact]
	public void ShotFliesLeftAndGoesBackWhenItMeetsTheWalker () {
		Game game = new Game("room");
		Transform shot = game.objects[1].transform;
		Run(game, 100);
		Assert.Equal(2f, shot.position.x, 2);
		// It meets the walker at (0, 0) after 3.5 s and flies on from (4, 0).
		Run(game, 80);
		Assert.InRange(shot.position.x, 3.5f, 4f);
	}

	[Fact]
	public void StartCommandReadsKeyLinesAsFrames () {
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		// The empty line runs one keyless frame, "199 up" holds up for 199 frames, and "30" runs
		// 30 keyless frames.
		Console.SetIn(new StringReader("\n199 up\n30\n"));
		Assert.Equal(0, Game.Main(new[] { "level2_replay" }));
		// Main prints with the invariant culture and the "0.##" format, so -2 prints as "-2".
		Assert.Contains("roubei 0 -2 0", output.ToString());
		Assert.Contains("scene level3_replay", output.ToString());
		// An unknown scene throws ArgumentException in Load, and Main returns 1.
		Assert.Equal(1, Game.Main(new[] { "nowhere" }));
	}
}

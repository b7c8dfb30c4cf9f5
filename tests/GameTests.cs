using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// One class, so that the tests run one at a time: the engine's input and time are shared.
public class GameTests {
	static readonly string[] arrows = { "up", "down", "left", "right" };
	static readonly string[] maze_path = "right right right down down down down down down right right right right up up right right up up up up left left".Split(' ');

	static void Run (Game game, int frames, params string[] keys) {
		for (int i = 0; i < frames; i++)
			game.Frame(keys);
	}

	// A key pressed for one frame, then let go.
	static void Press (Game game, string key) {
		game.Frame(key);
		game.Frame();
	}

	// Frames with no key until the scene changes; gives the seconds that took.
	static float Wait (Game game) {
		string from = game.scene;
		int frames = 0;
		while (game.scene == from && frames < 2000) {
			game.Frame();
			frames++;
		}
		return frames * Time.deltaTime;
	}

	// Waits for each arrow to fade in, then presses the key it points to.
	static void PressArrows (Game game, int presses) {
		Movement_Sides sides = game.objects[0].transform.GetComponent<Movement_Sides>();
		for (int i = 0; i < presses; i++) {
			Run(game, 190);
			Press(game, arrows[sides.to_press]);
		}
	}

	[Fact]
	public void PlaysTheWholeChainFromMainBackToMain () {
		Game game = new Game("main");
		Press(game, "up");
		Assert.Equal("level3", game.scene);
		Run(game, 30, "right");
		game.Frame();
		Run(game, 30, "left");
		Wait(game);
		Assert.Equal("level1", game.scene);
		foreach (string key in maze_path)
			Press(game, key);
		Assert.Equal("level2", game.scene);
		PressArrows(game, 6);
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
}

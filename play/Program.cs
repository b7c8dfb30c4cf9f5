using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Does the engine's part: builds each scene's objects by name, runs frames with the arrow keys held,
/// and loads the scene that a script asks for.
/// </summary>
public class Game {
	public string scene;
	public List<GameObject> objects;
	bool started;

	public Game (string name) {
		// A new run starts with no key held.
		Input.held = new HashSet<string>();
		Load(name);
	}

	GameObject Add (string name, float x = 0f, float y = 0f, Transform parent = null) {
		GameObject o = new GameObject(name);
		o.transform.position = new Vector3(x, y, 0f);
		if (parent == null)
			objects.Add(o);
		else
			parent.children.Add(o.transform);
		return o;
	}

	public void Load (string name) {
		scene = name;
		objects = new List<GameObject>();
		started = false;
		switch (name) {
		case "main":
			Add("title").AddComponent<ClickToStart>();
			break;
		case "level3":
			Volume volume = Add("volume").AddComponent<Volume>();
			volume.slider = Add("slider", -2.02f, -3.5f);
			volume.baloons = Add("baloons");
			// The first balloon is flipped, which the script keeps while rescaling.
			for (int i = 0; i < 3; i++)
				Add("baloon" + i, i, 0f, volume.baloons.transform).transform.localScale = new Vector3(i == 0 ? -1f : 1f, 1f, 1f);
			volume.ar_left = Add("ar_left", -3f, 0f).transform;
			volume.ar_right = Add("ar_right", 3f, 0f).transform;
			break;
		case "level1":
			// The frog stands at its start cell (1,7), so its position reads as its cell.
			Movement_Frogger frog = Add("frog", 1f, 7f).AddComponent<Movement_Frogger>();
			frog.zappers = Add("zappers").transform;
			foreach (string zapper in new[] { "3", "5", "6", "7", "8" })
				Add(zapper, 0f, 0f, frog.zappers).SetActive(false);
			break;
		case "level2":
			GameObject player = Add("player");
			player.AddComponent<Animator>();
			Movement_Sides sides = player.AddComponent<Movement_Sides>();
			for (int i = 0; i < 3; i++)
				Add("disc" + i, i, 0f, player.transform);
			sides.bg = Add("bg");
			sides.arrow = Add("arrow", -5.5f, -2.5f);
			break;
		case "intermission":
			Add("ear").AddComponent<Hearing>();
			break;
		case "level1_replay":
			Add("jones").AddComponent<Jones_auto_movement>();
			break;
		case "level2_replay":
			Add("roubei").AddComponent<Roubei>();
			break;
		case "level3_replay":
			GameObject replay = Add("player");
			replay.AddComponent<Animator>();
			replay.AddComponent<Movement_Sides_Replay>();
			break;
		case "semiend":
			Add("semiend").AddComponent<AvancarFinal>();
			break;
		case "end":
			Add("end").AddComponent<Restart>();
			break;
		case "room":
			// The host's own scene for the two scripts that no scene loads.
			GameObject walker = Add("walker");
			walker.AddComponent<Animator>();
			walker.AddComponent<Movement>();
			walker.AddComponent<Collider2D>();
			GameObject shot = Add("shot");
			shot.transform.position = shot.AddComponent<Shoot>().start;
			shot.AddComponent<Collider2D>();
			break;
		default:
			throw new ArgumentException("unknown scene " + name);
		}
		Console.WriteLine("scene " + name);
	}

	public void Frame (params string[] keys) {
		Input.before = Input.held;
		Input.held = new HashSet<string>(keys);
		List<Component> components = objects.SelectMany(o => o.components).ToList();
		List<MonoBehaviour> scripts = components.OfType<MonoBehaviour>().ToList();
		if (!started)
			foreach (MonoBehaviour script in scripts)
				Call(script, "Start");
		started = true;
		foreach (MonoBehaviour script in scripts)
			Call(script, "Update");
		// Any other collider within half a unit on both axes touches a script's trigger.
		foreach (MonoBehaviour script in scripts)
			foreach (Collider2D other in components.OfType<Collider2D>())
				if (other.gameObject != script.gameObject
					&& Mathf.Abs(other.transform.position.x - script.transform.position.x) < 0.5f
					&& Mathf.Abs(other.transform.position.y - script.transform.position.y) < 0.5f)
					Call(script, "OnTriggerEnter2D", other);
		if (Application.loading != null) {
			string next = Application.loading;
			Application.loading = null;
			Load(next);
		}
	}

	// Scripts' messages are private methods, called by name as Unity does.
	static void Call (MonoBehaviour script, string name, params object[] args) {
		MethodInfo method = script.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		if (method != null)
			method.Invoke(script, args);
	}

	/// <summary>
	/// Reads a line a step, "[N] [key ...]": the arrow keys held for N frames (default 1), then prints
	/// each top-level object's name and position.
	/// </summary>
	public static int Main (string[] args) {
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		try {
			Game game = new Game(args.Length > 0 ? args[0] : "main");
			string line;
			while ((line = Console.ReadLine()) != null) {
				List<string> keys = line.Split(' ', StringSplitOptions.RemoveEmptyEntries).ToList();
				int frames;
				if (keys.Count > 0 && int.TryParse(keys[0], out frames))
					keys.RemoveAt(0);
				else
					frames = 1;
				for (int i = 0; i < frames; i++)
					game.Frame(keys.ToArray());
				foreach (GameObject o in game.objects)
					Console.WriteLine("{0} {1:0.##} {2:0.##} {3:0.##}", o.name, o.transform.position.x, o.transform.position.y, o.transform.position.z);
			}
		} catch (ArgumentException e) {
			Console.Error.WriteLine(e.Message);
			return 1;
		}
		return 0;
	}
}

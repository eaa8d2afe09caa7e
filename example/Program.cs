// Does the engine's part: lays out the scenes Title, maingame and Result as the editor would
// (blank textures for missing art), feeds taps from standard input and prints what the screen shows.
using System;
using System.Linq;
using UnityEngine;

public class Program {

	/// <summary>
	/// Loads Title, then reads standard input until it ends. A line reading tap runs one frame with
	/// a tap, and a number runs that many seconds of frames with no tap. Seconds are rounded to
	/// whole 0.02 s frames, so 1.1 runs 55 frames and zero or a negative number runs none. Any
	/// other line prints a hint, and the screen line is printed after every input, even a bad one.
	/// </summary>
	public static void Main () {
		Scenes();
		Engine.Load("Title");
		string line;
		while ((line = Console.ReadLine()) != null) {
			float seconds;
			if (line == "tap") Engine.Frame(true);
			else if (float.TryParse(line, out seconds)) Engine.Run(seconds);
			else Console.WriteLine("type tap, or a number of seconds to wait");
			Console.WriteLine(Show());
		}
	}

	/// <summary>
	/// Registers one builder per scene name. Engine.Load runs a builder after destroying every
	/// object not kept, then sends Awake, so this must run before the first Load. Calling it again
	/// only replaces the builders.
	/// </summary>
	public static void Scenes () {
		Engine.scenes["Title"] = delegate {
			new GameObject("FadeManager").AddComponent<FadeManager>();
			var start = At("Button", 0f, 0f);
			var button = start.AddComponent<Button>();
			button.normal = start.AddComponent<GUITexture>().texture = new Texture2D(1, 1, TextureFormat.RGB24, false) { name = "normal" };
			button.click = new Texture2D(1, 1, TextureFormat.RGB24, false) { name = "click" };
			new GameObject("Title").AddComponent<Title>();
			At("SubChara", -6f, -3f).AddComponent<SubChara>().gameObject.AddComponent<BoxCollider2D>();
			Wall(9f, 0f, 1f, 20f);
		};
		Engine.scenes["maingame"] = delegate {
			Score();
			var controller = new GameObject("Controller");
			controller.AddComponent<AudioSource>();
			var cats = controller.AddComponent<CatAdd>();
			// Each colour gets its own inactive prefab that shares the Cat recipe, so Instantiate
			// builds them alike apart from the name.
			cats.Prefab = Prefab("Cat", Cat);
			cats.Red = Prefab("RedCat", Cat);
			cats.Green = Prefab("GreenCat", Cat);
			cats.Blue = Prefab("BlueCat", Cat);
			cats.Yellow = Prefab("YellowCat", Cat);
			cats.Aflo = Prefab("AfloCat", Cat);
			controller.AddComponent<ClowAdd>().Prefab = Prefab("Crow", Crow);
			controller.AddComponent<Count>();
			var ready = new GameObject("Countdown").AddComponent<Ready>();
			ready.Readygame = At("Ready", 0f, 1f);
			ready.Go = At("Go", 0f, 1f);
			ready.controller = controller;
			var timer = new GameObject("Timer").AddComponent<TimerUI>();
			timer.settime = 30f;
			timer.Cat = At("Launcher", 0f, -4f);
			timer.endpanel = At("EndPanel", 0f, 0f);
			// A ceiling covering x from -20 to 20 and y from 5.5 to 6.5, then side walls centred
			// on x -9 and 9, each 1 wide and 20 tall.
			Wall(0f, 6f, 40f, 1f);
			Wall(-9f, 0f, 1f, 20f);
			Wall(9f, 0f, 1f, 20f);
		};
		Engine.scenes["Result"] = delegate {
			new GameObject("Result").AddComponent<Result>().gui = Score();
		};
	}

	static GameObject At (string name, float x, float y) {
		var o = new GameObject(name);
		o.transform.position = new Vector3(x, y, 0f);
		return o;
	}
	static GameObject Score () {
		var score = At("Score", 0f, 4f);
		score.AddComponent<GUIText>();
		score.AddComponent<Point>();
		return score;
	}
	static void Wall (float x, float y, float width, float height) {
		var wall = At("Wall", x, y);
		wall.tag = "wall";
		wall.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
	}
	/// <summary>
	/// The prefab is inactive, so the engine sends it no messages and leaves it out of collisions.
	/// Its only component is the Transform, and Instantiate runs the recipe on each new copy
	/// instead of cloning the prefab.
	/// </summary>
	static GameObject Prefab (string name, Action<GameObject> recipe) {
		var prefab = new GameObject(name);
		prefab.SetActive(false);
		prefab.recipe = recipe;
		return prefab;
	}
	static void Cat (GameObject cat) {
		cat.tag = "Player";
		cat.AddComponent<BoxCollider2D>();
		cat.AddComponent<Rigidbody2D>();
		var move = cat.AddComponent<CatMove>();
		move.player = cat.transform;
		move.Speed = 600f;
		cat.AddComponent<WallDelate>();
	}
	// No parenting: the crow-with-cat sprite is an object of its own that flies along.
	static void Crow (GameObject crow) {
		crow.AddComponent<BoxCollider2D>();
		crow.AddComponent<Renderer>();
		crow.AddComponent<Clow>();
		crow.AddComponent<clowdelate>();
		// Instantiate sets the position before it calls the recipe, so the CrowCat starts where
		// the new crow was spawned. It gets no collider, so it takes part in no collisions.
		var crowCat = At("CrowCat", crow.transform.position.x, crow.transform.position.y);
		crowCat.AddComponent<Renderer>();
		crowCat.AddComponent<Clow>();
		crowCat.AddComponent<clowdelate>();
		var collision = crow.AddComponent<ClowCollision>();
		collision.clow = crow;
		collision.clowcat = crowCat;
	}

	// Time, scene, shown objects (texture, text, position), timer box, overlay.
	static string Show () {
		// Objects without a Renderer always count as shown, and those with one only while it is
		// enabled; Live has already dropped destroyed and inactive objects.
		var shown = Engine.Live().Where(o => o.renderer == null || o.renderer.enabled).Select(o => {
			var texture = o.GetComponent<GUITexture>();
			var text = o.GetComponent<GUIText>();
			return o.name + (texture != null ? "[" + texture.texture.name + "]" : "") + (text != null ? "'" + text.text + "'" : "")
				+ string.Format("({0:0.#},{1:0.#})", o.transform.position.x, o.transform.position.y);
		});
		// Time is the frame count times 0.02, so frame 205 prints 4.10s. Positions get at most one
		// decimal, as in Score'2'(0,4). The box prints empty after a frame in which nothing set
		// it.
		return string.Format("{0:0.00}s {1}: {2} | box {3} | overlay {4:0.00}", Engine.frame * Time.deltaTime, Engine.scene, string.Join(" ", shown), Engine.box, Engine.overlay);
	}
}

/*
 * Drives the game through Program's scene builders and the Engine frame loop, then checks what the
 * live objects show. The constructor registers the scenes again, resets Point.Count and loads
 * Title, so each test starts on the title screen. The helpers find live objects by name, read the
 * Score text, list the Player-tagged cats and run frames until a scene loads, while recording the
 * highest overlay alpha.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// One class, so tests never share the engine's static state in parallel.
public class GameTests {

	public GameTests () {
		Program.Scenes();
		Point.Count = 0;
		Engine.Load("Title");
	}

	/// <summary>
	/// Gives null for destroyed or inactive objects as well as missing ones, so Assert.Null covers
	/// removal and deactivation alike.
	/// </summary>
	static GameObject Find (string name) { return Engine.Live().FirstOrDefault(o => o.name == name); }
	static string Score () { return Find("Score").GetComponent<GUIText>().text; }
	static GameObject[] Cats () { return Engine.Live().Where(o => o.tag == "Player").ToArray(); }
	// Runs frames until the scene loads; gives the highest overlay before that.
	static float Until (string scene) {
		float top = 0f;
		// Stops after 5000 frames, which is 100 s, so the Assert fails rather than looping
		// forever. The overlay is read before each frame, so the value left by the frame that does
		// the load is not counted.
		for (int i = 0; i < 5000 && Engine.scene != scene; i++) {
			top = Math.Max(top, Engine.overlay);
			Engine.Frame(false);
		}
		Assert.Equal(scene, Engine.scene);
		return top;
	}
	/// <summary>
	/// Taps on Title, waits for maingame, then runs the given time; Play(4.1f) runs 205 frames in
	/// maingame.
	/// </summary>
	static void Play (float seconds) {
		Engine.Frame(true);
		Until("maingame");
		Engine.Run(seconds);
	}

	[Fact]
	public void TitleTapFadesIntoMaingame () {
		Engine.Frame(true);
		Assert.Equal("click", Find("Button").GetComponent<GUITexture>().texture.name);
		Engine.Frame(false);
		Assert.Equal("normal", Find("Button").GetComponent<GUITexture>().texture.name);
		Assert.Equal(1f, Until("maingame"), 3);
		Engine.Run(1.1f);
		Assert.Equal(0f, Engine.overlay);
		Application.LoadLevel("Title");
		Engine.Run(0.1f);
		// Reloading Title builds another FadeManager object, so this checks that just one of them
		// is left alive.
		Assert.Single(Engine.Live(), o => o.GetComponent<FadeManager>() != null);
	}

	[Fact]
	public void ReadyThenGoThenControllerRuns () {
		Play(1.8f);
		Engine.Frame(true);
		Assert.NotNull(Find("Ready"));
		Assert.Null(Find("Go"));
		Assert.Empty(Cats());
		Assert.Equal("0", Score());
		Engine.Run(0.3f);
		Assert.Null(Find("Ready"));
		Assert.NotNull(Find("Go"));
		Engine.Run(1.8f);
		Assert.Null(Find("Controller"));
		Engine.Run(0.2f);
		// Destroyed objects never come back, so the earlier null means the Controller was
		// inactive. It comes on between 3.92 s and 4.12 s after maingame loads (1.8 + 0.02 + 0.3 +
		// 1.8, then + 0.2).
		Assert.NotNull(Find("Controller"));
		Assert.Null(Find("Countdown"));
	}

	[Fact]
	public void TapsLaunchCatsAndScore () {
		Play(4.1f);
		var audio = Find("Controller").GetComponent<AudioSource>();
		Engine.Frame(true);
		var first = Assert.Single(Cats());
		Assert.Equal(new Vector3(0f, -4f, 0f), first.transform.position);
		Assert.True(audio.played);
		audio.played = false;
		Engine.Frame(true);
		Assert.True(audio.played);
		Assert.True(first.transform.position.y > -4f);
		Assert.Equal(-4f, Cats()[1].transform.position.y);
		var velocity = first.GetComponent<Rigidbody2D>().velocity;
		Engine.Frame(true);
		// A third tap leaves the first cat's velocity as it was, so each cat is launched only
		// once.
		Assert.Equal(velocity, first.GetComponent<Rigidbody2D>().velocity);
		Engine.Run(1.2f);
		Assert.DoesNotContain(first, Cats());
		Assert.Equal("3", Score());
	}

	[Fact]
	public void EverySixthTapSendsACrowLeft () {
		Play(4.1f);
		for (int i = 0; i < 5; i++) Engine.Frame(true);
		Assert.Null(Find("Crow"));
		Engine.Frame(true);
		var crow = Find("Crow");
		Assert.Equal(16f, crow.transform.position.x);
		Assert.InRange(crow.transform.position.y, 0.3f, 3.5f);
		Engine.Run(5.9f);
		// Going from 16 to -13.5 in 295 frames means 0.1 units a frame, which is 5 units a second.
		Assert.Equal(-13.5f, crow.transform.position.x, 2);
		Engine.Run(0.2f);
		Assert.Null(Find("Crow"));
	}

	[Fact]
	public void CrowTakesOneCatAndAPoint () {
		Play(4.1f);
		for (int i = 0; i < 6; i++) Engine.Frame(true);
		var crow = Find("Crow");
		var cat = Cats().Last();
		// Moving the cat onto the crow makes the next frame's overlap test fire
		// OnCollisionEnter2D. The second cat, placed the same way, stays, so the crow takes only
		// one.
		cat.transform.position = crow.transform.position;
		Engine.Frame(false);
		Assert.DoesNotContain(cat, Cats());
		Assert.Equal(5, Point.Count);
		Assert.False(crow.renderer.enabled);
		Assert.True(Find("CrowCat").renderer.enabled);
		Engine.Frame(true);
		cat = Cats().Last();
		cat.transform.position = crow.transform.position;
		Engine.Frame(false);
		Assert.Contains(cat, Cats());
		Assert.Equal(6, Point.Count);
	}

	[Fact]
	public void SideCharacterWalksToTheWall () {
		var side = Find("SubChara");
		Engine.Run(1f);
		Assert.Equal(-3f, side.transform.position.x, 2);
		Engine.Run(4f);
		Assert.Null(Find("SubChara"));
	}

	[Fact]
	public void TimeUpFadesOnceIntoResult () {
		Play(0.02f);
		Assert.Equal("29", Engine.box);
		Engine.Run(30f);
		Assert.Equal("00", Engine.box);
		Assert.Null(Find("Launcher"));
		Assert.NotNull(Find("EndPanel"));
		Assert.Equal(1f, Until("Result"), 3);
		var result = Find("Result");
		Engine.Run(1f);
		// The same object means the Result scene was not loaded a second time.
		Assert.Same(result, Find("Result"));
	}

	[Fact]
	public void ResultShowsScoreAndTapReturnsToTitle () {
		Play(4.1f);
		Engine.Frame(true);
		Engine.Frame(true);
		Until("Result");
		Engine.Frame(false);
		Assert.Equal("2", Score());
		Engine.Frame(true);
		Until("Title");
		Assert.Equal(0, Point.Count);
	}

	[Fact]
	public void FadeManagerLookUpWithNoneAliveLogsAndGivesNull () {
		var error = new StringWriter();
		Console.SetError(error);
		UnityEngine.Object.Destroy(SingletonMonoBehaviour<FadeManager>.Instance.gameObject);
		Assert.Null(SingletonMonoBehaviour<FadeManager>.Instance);
		Assert.Contains("FadeManager", error.ToString());
	}
}

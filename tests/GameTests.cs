/*
 * Runs the game headless through Program's commands and checks scene state, statics and the
 * printed log after each. The constructor rolls every static back to its first value, deletes the
 * prefs file and resets the engine before each test, so Play can open a scene at once. Properties
 * such as Ball and Menu search the scene again on each read, so they follow whichever objects are
 * active at that moment.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// One test a job of shared/jobs.md, then the rules that the jobs rest on. Each plays the example's
// own scenes and commands from a fresh engine, the scripts' statics as loaded and empty PlayerPrefs.
public class GameTests
{
	/// <summary>
	/// Read once when the class loads; a static that holds a reference gets that same object back,
	/// not a copy of its first contents.
	/// </summary>
	static readonly Dictionary<FieldInfo, object> statics = typeof(game).Assembly.GetTypes()
		.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
		.ToDictionary(f => f, f => f.GetValue(null));

	public GameTests()
	{
		foreach (var s in statics)
			s.Key.SetValue(null, s.Value);
		// With the file gone and Engine.Reset dropping the cached dictionary, GetInt reads from an
		// empty store.
		File.Delete("PlayerPrefs.txt");
		Engine.Reset();
		Scenes.Register();
	}

	/// <summary>
	/// Counts OnBallStop messages that reach the object it is added to; Engine.Call finds the
	/// private method by its name.
	/// </summary>
	class Stops : MonoBehaviour
	{
		public int count;
		void OnBallStop() => count++;
	}

	/// <summary>
	/// The one frame runs every Start before the test's commands, and the returned text also holds
	/// the scene line that Load printed.
	/// </summary>
	static string Play(string scene, params string[] commands)
	{
		Program.Open(scene);
		return Do(new[] { "wait 0.02" }.Concat(commands).ToArray());
	}

	static string Do(params string[] commands) => string.Concat(commands.Select(Program.Command));

	/// <summary>
	/// Each lookup returns the first active match or null, so a missing ball throws on the member
	/// access.
	/// </summary>
	static GameObject Ball => GameObject.FindWithTag("ball");
	static Rigidbody Body => Ball.GetComponent<Rigidbody>();
	static ballControl Control => Ball.GetComponent<ballControl>();
	static GameObject Rig => GameObject.FindWithTag("ballCam");
	static MenuManager Menu => GameObject.Find("Manager").GetComponent<MenuManager>();
	static game Game => GameObject.FindWithTag("game").GetComponent<game>();
	static string Shown(GameObject o) => o.GetComponent<Renderer>().material.name;

	[Fact]
	public void MainMenuStartsHoleOneAndKeepsOneGameObject()
	{
		Play("menu", "click startgame");
		Assert.Equal("hole1", Application.loadedLevelName);
		Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
		// Load keeps objects marked by DontDestroyOnLoad, so opening the menu a second time checks
		// that it adds no second game or music object.
		Play("menu");
		Assert.Single(GameObject.FindGameObjectsWithTag("game"));
		Assert.Single(GameObject.FindGameObjectsWithTag("music"));
	}

	[Fact]
	public void TeeOffSpawnsBallAndRigAndStartsTheRound()
	{
		Play("hole1");
		Assert.Equal(new Vector3(0, 0.05f, 0), Ball.transform.position);
		Assert.Equal(Ball.transform.position, Control.hitPosition);
		Assert.Same(Control, GameObject.Find("Shoot").GetComponent<shootcontrol>().ball);
		Assert.Equal("ballskin", Shown(Ball));
		Assert.Same(Ball, Rig.GetComponent<camPivot>().ballObject);
		Assert.Equal(0x500, Rig.GetComponent<Projector>().ignoreLayers);
		Assert.Same(Rig.GetComponent<camPivot>(), GameObject.Find("Camera").GetComponent<cameracontrol>().pivot);
		Assert.Equal((3, 3), (Menu.shotsLeft, Menu.maxShots));
	}

	[Fact]
	public void MouseTurnsRigWhilePlayingAndItSwingsBehindTheBallAfter()
	{
		Play("hole1", "mouse 20", "wait 0.1");
		Assert.Equal(30, Rig.transform.eulerAngles.y, 3);
		Control.useDelay = true;
		Ball.transform.position = new Vector3(1.5f, 0.05f, 0);
		Do("wait 0.02");
		Assert.Equal(1 << 8, Rig.GetComponent<Projector>().ignoreLayers);
		GolfGameManager.instance.GameOver();
		Ball.transform.position = Vector3.zero;
		Do("wait 4");
		Assert.InRange(Rig.transform.eulerAngles.y, 0, 1);
		Assert.InRange(Rig.transform.position.z, -2.5f, -2.4f);
	}

	[Fact]
	public void ShotChargesPowerAndHitsAlongTheAim()
	{
		string log = Play("hole1", "mouse 20", "shoot 0.3");
		Assert.Contains("sound ballhit", log);
		// shoot 0.3 is 16 frames: the press sets power 1 and its held frame adds 10 × 0.02 = 0.2,
		// and 14 more held frames add 2.8, so the release hits with power 4; at yaw 30, 4 × sin
		// 30° = 2 and 4 × cos 30° ≈ 3.4641.
		Assert.Equal(new Vector3(2, 0, 3.4641f), Body.velocity);
		Assert.Equal(new Vector3(0, 0.25f, 0), Control.hitPosition);
		Assert.Equal((1, 2, 2), (GolfGameManager.noOfHits, GolfGameManager.shotsLeft, Menu.shotsLeft));
	}

	[Fact]
	public void ArrowShowsOnlyWhileTheBallRests()
	{
		// shoot 0 hits with power 1.2, which is the press frame's 1 plus one held frame.
		Play("hole1", "shoot 0");
		var stops = Ball.AddComponent<Stops>();
		Do("wait 0.1");
		Assert.Equal("invisible", Shown(Rig));
		Do("wait 2");
		Assert.Equal(Vector3.zero, Body.velocity);
		Assert.Equal("arrow", Shown(Rig));
		Do("wait 1");
		Assert.Equal(1, stops.count);
	}

	[Fact]
	public void TerrainReturnsTheBallAtOnce()
	{
		string log = Play("hole1", "mouse 60", "shoot 0.3", "wait 0.5");
		Assert.Contains("sound ahhhh", log);
		Assert.Equal(0, Ball.transform.position.x, 3);
	}

	[Theory]
	[InlineData(-60, 0.6f)] // the booster speeds the ball along -x past its shot's 4
	[InlineData(120, 0.6f)] // the jumper lifts it
	[InlineData(60, 0.6f)] // the portal sends it from its exit toward the hole
	[InlineData(30, 1f)] // the wind zone blows it to -x
	public void CourseElementsMoveTheBall(int aim, float seconds)
	{
		Play("hole2", "mouse " + aim, "shoot 0.3", "wait " + seconds);
		var p = Ball.transform.position;
		// Each aim has its own check: at -60 the ball moves faster than 4 toward -x, at 120 it is
		// lifted above 0.2, at 60 it sits at the exit's x of 0 past its z of 1, and at 30 it moves
		// toward -x.
		Assert.True(aim == -60 ? Body.velocity.x < -4 : aim == 120 ? p.y > 0.2f : aim == 60 ? p.x == 0 && p.z > 1 : Body.velocity.x < 0);
	}

	[Fact]
	public void PortalWithNoExitLetsTheBallPass()
	{
		Play("hole2");
		// With its tag changed, no active object carries portalexit.
		GameObject.Find("PortalExit").tag = "Untagged";
		Do("mouse 60", "shoot 0.3", "wait 1.5");
		Assert.True(Ball.transform.position.x > 1.5f);
	}

	[Fact]
	public void SinkEndsPlayStoresLevelAndShowsClearedMenu()
	{
		// shoot 0.6 is 31 frames and hits with power 1 + 30 × 0.2 = 7.
		string log = Play("hole1", "shoot 0.6", "wait 2");
		Assert.Single(log.Split('\n'), l => l == "sound ballinhole");
		Assert.Single(log.Split('\n'), l => l == "sound applause");
		Assert.Null(GameObject.Find("Shoot"));
		Assert.Null(GameObject.Find("Camera"));
		Assert.Equal((2, 1), (Menu.menu, Menu.usedShots));
		Assert.Equal(1, PlayerPrefs.GetInt("level"));
	}

	[Theory]
	[InlineData(0, 2, "level", 2)] // a higher stored level is kept
	[InlineData(1, 0, "level2", 1)] // mode 1 stores under level2
	public void StoredLevelIsOnlyRaised(int mode, int stored, string key, int expected)
	{
		PlayerPrefs.SetInt("GAME_MODE", mode);
		PlayerPrefs.SetInt(key, stored);
		Play("hole1", "shoot 0.6", "wait 2");
		Assert.Equal(expected, PlayerPrefs.GetInt(key));
	}

	[Fact]
	public void LevelEditorReportsHitsAndRetryResets()
	{
		Play("LevelEditor", "shoot 0.6", "wait 2");
		Assert.Equal((4, 1), (Menu.menu, Menu.usedShots));
		Assert.True(GolfGameManager.playing);
		Do("click retry");
		Assert.Equal((1, 0), (Menu.menu, GolfGameManager.noOfHits));
	}

	/// <summary>
	/// Three power-1.2 shots with rests between them; the 4.9 s after the last shot falls just
	/// short of the game over that the next 0.2 s brings.
	/// </summary>
	static readonly string[] threeShots = { "shoot 0", "wait 1.5", "shoot 0", "wait 1.5", "shoot 0", "wait 4.9" };

	[Fact]
	public void OutOfShotsEndsTheGameAndContinueAndExtraShotGiveMore()
	{
		Play("hole1", threeShots);
		Assert.True(GolfGameManager.playing);
		Do("wait 0.2");
		Assert.Equal((false, 3), (GolfGameManager.playing, Menu.menu));
		Assert.Null(GameObject.Find("Shoot"));
		Do("click continue");
		Assert.Equal((true, 4, 1), (GolfGameManager.playing, GolfGameManager.shotsLeft, Menu.menu));
		Do("click extrashot");
		Assert.Equal((5, 5, 8), (GolfGameManager.shotsLeft, Menu.shotsLeft, Menu.maxShots));
	}

	[Fact]
	public void ModeOneHasNoShotLimit()
	{
		PlayerPrefs.SetInt("GAME_MODE", 1);
		Play("hole1", threeShots);
		Do("wait 1", "shoot 0");
		Assert.Equal((true, 4), (GolfGameManager.playing, GolfGameManager.noOfHits));
	}

	[Fact]
	public void ScorecardTotalsBothHolesThenGoesBackToTheMenu()
	{
		string hud = Play("menu", "click startgame", "look");
		Assert.Contains("label score: 3\nlabel score: 0\nlabel score: 1\nlabel score: -3", hud);
		Do("shoot 0.6", "wait 2");
		Assert.Equal((1, -2), (Game.holesHits[1], Game.holesTotal[1]));
		Do("click nexthole", "mouse 60", "shoot 0.3", "wait 2");
		Assert.Equal(-5, Game.totalGameScore);
		Do("click finish", "click mainmenu");
		// Build index 0 is the menu.
		Assert.Equal((0, 1), (Application.loadedLevel, Game.curentHole));
		Do("escape");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void TestHoleShootsPastTheBudgetAndItsCancelZeroesPower()
	{
		Play("LevelEditor", "shoot 0", "wait 1.5", "shoot 0", "wait 1.5", "shoot 0", "wait 1.5", "shoot 0");
		Assert.Equal(4, GolfGameManager.noOfHits);
		// In the test hole a cancel zeroes the power, whereas the plain hole's cancel in the test
		// below leaves it at 1.
		Do("wait 1.5", "cancel");
		Assert.Equal(0, ballControl.hitPower);
	}

	[Fact]
	public void LooksPlayAnimationsAndDrawGizmos()
	{
		Play("hole1");
		var flag = GameObject.Find("Flag").GetComponent<Animation>();
		Assert.Equal((true, WrapMode.Loop), (flag.isPlaying, flag.wrapMode));
		Assert.Equal("idle", GameObject.Find("Mascot").GetComponent<Animation>().clip);
		string log = Do("gizmos");
		Assert.Contains("gizmo icon camcontrol.png", log);
		Assert.Contains("gizmo icon marker.png", log);
		Assert.Contains("gizmo sphere (0.00, -5.00, 0.00)", log);
	}

	[Fact]
	public void SpeedAtOrUnderThresholdStops()
	{
		Play("hole1");
		// With drag off and the ball resting on the green, which clears its downward speed, only
		// the stop rule can change x, so the threshold lies between 0.069 and 0.071.
		Body.drag = 0;
		Body.velocity = new Vector3(0.071f, 0, 0);
		Do("wait 0.02");
		Assert.Equal(0.071f, Body.velocity.x);
		Body.velocity = new Vector3(0.069f, 0, 0);
		Do("wait 0.02");
		Assert.Equal(Vector3.zero, Body.velocity);
	}

	[Fact]
	public void ClickWhileMovingIsIgnoredAndCancelResetsPower()
	{
		// The second shot comes while the ball still rolls, so only the first one counts.
		Play("hole1", "shoot 0.3", "shoot 0.1");
		Assert.Equal(1, GolfGameManager.noOfHits);
		Do("wait 2", "cancel");
		Assert.Equal(1, ballControl.hitPower);
	}

	[Fact]
	public void TerrainWithDelayReturnsAfterTerrainDelay()
	{
		Play("hole1");
		Control.useDelay = true;
		// With terrainDelay 1 the return waits: no return happens by 0.9 s of waiting, and it
		// comes within the next 0.5 s.
		Assert.DoesNotContain("ahhhh", Do("mouse 60", "shoot 0.3", "wait 0.9"));
		Assert.True(Ball.transform.position.x > 1);
		Assert.Contains("ahhhh", Do("wait 0.5"));
		Assert.Equal(0, Ball.transform.position.x, 3);
	}

	[Fact]
	public void FallingBelowTheLimitReturnsTheBall()
	{
		// Aimed toward -x, where no box borders the green, the ball falls toward the FallLimit at
		// y -5.
		Play("hole1", "mouse -60", "shoot 0.5", "wait 0.5");
		Assert.True(Ball.transform.position.y < 0);
		Assert.Contains("ahhhh", Do("wait 2"));
		Assert.Equal(0, Ball.transform.position.x, 3);
	}
}

// The game's scenes, built in code as an engine scene file would lay them out and registered by
// build index. Textures, materials and sounds are blank placeholders with names.
using UnityEngine;

public static class Scenes
{
	public static void Register()
	{
		Engine.scenes.Add(("menu", Menu));
		Engine.scenes.Add(("hole1", () => Hole(1)));
		Engine.scenes.Add(("hole2", () => Hole(2)));
		Engine.scenes.Add(("LevelEditor", () => Hole(3)));
	}

	/// A template: an object kept outside the scene.
	static GameObject Prefab(string name, string tag)
	{
		var o = new GameObject(name) { tag = tag };
		Engine.objects.Remove(o);
		return o;
	}

	static GameObject Place(string name, float x, float y, float z, float yaw = 0)
	{
		var o = new GameObject(name);
		o.transform.position = new Vector3(x, y, z);
		o.transform.rotation = Quaternion.Euler(0, yaw, 0);
		return o;
	}

	static GameObject Box(string name, float x, float y, float z, float w, float h, float d, bool trigger = false, float yaw = 0)
	{
		var o = Place(name, x, y, z, yaw);
		var c = o.AddComponent<Collider>();
		c.size = new Vector3(w, h, d);
		c.isTrigger = trigger;
		return o;
	}

	static T Asset<T>(string name) where T : Object, new() => new T { name = name };

	static Texture2D Texture(string name, int width, int height) => new Texture2D(width, height) { name = name };

	static void Menu()
	{
		var g = Prefab("game", "game").AddComponent<game>();
		g.noOfHoles = 2;
		g.holes = new[] { 0, 3, 4 };
		g.holesHits = new int[3];
		g.holesTotal = new int[3];
		g.normalSW = 1024;
		g.normalSH = 768;
		g.minigolfSkin = Asset<GUISkin>("minigolf");
		g.mainMenuBack = Texture("mainmenu", 1024, 768);
		g.scores9 = Texture("scores9", 640, 260);
		g.parHits = Texture("parhits", 160, 80);
		g.holeTotal = Texture("holetotal", 160, 80);
		g.totalScoreTex = Texture("totalscore", 400, 300);
		var start = new GameObject("Menu").AddComponent<startgame>();
		start.game = g.gameObject;
		start.music = Prefab("music", "music");
		start.music.AddComponent<musicscript>();
	}

	/// A straight green from the tee to the hole, Terrain along its +x side, nothing along the
	/// other; hole 2 is wider and holds the course elements, the LevelEditor has testhole.
	static void Hole(int scene)
	{
		float width = scene == 2 ? 6 : 2;
		Box("Green", 0, -0.5f, 2, width, 1, 12);
		Box("Terrain", width / 2 + 0.5f, -0.5f, 2, 1, 1, 12);
		var hole = Box("Hole", 0, 0.05f, 3, 0.3f, 0.3f, 0.3f, true);
		hole.AddComponent<AudioSource>();
		var cup = hole.AddComponent<triggercontrol>();
		cup.ballInHole = Asset<AudioClip>("ballinhole");
		cup.apSound = Asset<AudioClip>("applause");
		Place("FallLimit", 0, -5, 0).AddComponent<falllimit>().drawGizmos = true;

		var ball = Prefab("ball", "ball");
		var control = ball.AddComponent<ballControl>();
		control.ahhhhSound = Asset<AudioClip>("ahhhh");
		control.ballHitSound = Asset<AudioClip>("ballhit");
		control.useDelay = scene == 3;
		control.terrainDelay = 1;
		ball.AddComponent<Rigidbody>().drag = 2;
		ball.AddComponent<AudioSource>();
		ball.AddComponent<Collider>().size = new Vector3(0.1f, 0.1f, 0.1f);
		ball.AddComponent<Renderer>();
		var rig = Prefab("camControl", "ballCam");
		rig.AddComponent<camPivot>().bShadow = rig;
		rig.AddComponent<Projector>();
		var aim = rig.AddComponent<arrow>();
		aim.matArrow = Asset<Material>("arrow");
		aim.matInvisible = Asset<Material>("invisible");
		rig.AddComponent<Renderer>();
		var tee = Place("Tee", 0, 0.05f, 0).AddComponent<startscript>();
		tee.ball = ball;
		tee.camControl = rig;

		var manager = new GameObject("Manager");
		manager.AddComponent<GolfGameManager>().maxHits = 3;
		manager.AddComponent<MenuManager>().ballSkin = Asset<Material>("ballskin");
		new GameObject("Camera").AddComponent<cameracontrol>().sensitivity = 1;
		var shoot = new GameObject("Shoot").AddComponent<shootcontrol>();
		shoot.powerRate = 10;
		shoot.maxPower = 10;
		var flag = new GameObject("Flag");
		flag.AddComponent<Animation>().clip = "wave";
		flag.AddComponent<wrapmode>();
		var mascot = new GameObject("Mascot");
		mascot.AddComponent<Animation>();
		mascot.AddComponent<selectanimation>();
		Place("Marker", 0, 0, 8).AddComponent<gizmoscript>().gizmoname = "marker.png";
		if(scene == 3)
			new GameObject("TestHole").AddComponent<testhole>();
		if(scene != 2)
			return;
		// Left of the tee a booster along -x, behind it a jumper, right of it a portal whose exit
		// faces the hole, and at 45 degrees right a wind zone blowing to -x.
		Box("Booster", -1.5f, 0.05f, 0, 1, 0.5f, 1, true, -90).AddComponent<booster>().boosterPower = 20;
		Box("Jumper", 0, 0.05f, -1.5f, 1, 0.5f, 1, true).AddComponent<jumper>().jumpPower = 3;
		Box("Portal", 1.5f, 0.05f, 0, 1, 0.5f, 1, true).AddComponent<portal>().portalSpeed = 6;
		Place("PortalExit", 0, 0.05f, 1).tag = "portalexit";
		var wind = Box("WindZone", 1.5f, 0.05f, 1.5f, 1, 0.5f, 1, true).AddComponent<zone>();
		wind.windPower = 30;
		wind.windIndicator = Place("WindIndicator", 1.5f, 1, 1.5f, -90);
		wind.windIndicator.AddComponent<Renderer>().material = Asset<Material>("windarrow");
	}
}

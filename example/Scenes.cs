// The host's scenes: each game's scenes by build index, built in code with the objects and fields
// that the scripts look up or are handed, named as the scripts name them. The tests build them too.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// One server per process, made on the first read of LeaderboardUrl and kept for every later
	/// scene and game, so players and best scores outlast a scene reload.
	/// </summary>
	static Scoreoid.Server leaderboard;

	/// <summary>Registers the scenes of "bike" or "tank" with the engine.</summary>
	public static void Use(string game)
	{
		// Clearing first keeps no builder of the other game: a switch from tank to bike would
		// otherwise leave missions 4 to 6 registered.
		Host.Scenes.Clear();
		if (game == "bike")
		{
			Host.Scenes[0] = () => Obj("ExitDialog").AddComponent<exitDialog>();
			Host.Scenes[1] = BikeMenu;
			// Indices 2 and 3 share one builder, so loading either gives the same ride.
			Host.Scenes[2] = Host.Scenes[3] = Ride;
		}
		else if (game == "tank")
		{
			Host.Scenes[0] = TankMenu;
			// The copy gives each lambda its own number; the loop variable is shared by all
			// iterations, so capturing n would hand every scene 7, and KillTarget[7] is out of
			// range.
			for (int n = 1; n <= 6; n++) { int mission = n; Host.Scenes[n] = () => Mission(mission); }
		}
		else throw new ArgumentException("unknown game " + game + ": bike or tank");
	}

	/// <summary>Builds scene n of the game now; a ride rides the given bike, GameControl.PlayerBike
	/// (the first, HayabusaBike, when none is given).</summary>
	public static void Build(string game, int n, string bike = null)
	{
		// Only the first four names pass the check, so GangBike is built in every ride but can
		// never be the chosen one.
		bike = bike ?? Bikes[0];
		if (!Bikes.Take(4).Contains(bike)) throw new ArgumentException("unknown bike " + bike + ": " + string.Join(", ", Bikes.Take(4)));
		// This is set before the scene is built because Ride reads it to pick the bike the cameras
		// ride on.
		GameControl.PlayerBike = bike;
		Use(game);
		Host.Load(n);
	}

	/// <summary>The base address of the leaderboard stand-in, started on first use with the game's
	/// DefaultPlayer.</summary>
	public static string LeaderboardUrl
	{
		get
		{
			// The createPlayer post sends no score, so the server's TryParse leaves 0 and
			// DefaultPlayer starts with a best of 0.
			if (leaderboard == null)
			{
				leaderboard = new Scoreoid.Server();
				var form = new WWWForm();
				form.AddField("username", "DefaultPlayer");
				// The request object is not kept; only the post it makes matters.
				new WWW(leaderboard.Url + "createPlayer", form);
			}
			return leaderboard.Url;
		}
	}

	/// <summary>
	/// Offsets are from the parent's world position, or from the origin without one: Eye("Camera",
	/// bike at (250, -38, 0), -0.5) lands at (249.5, -35, -6).
	/// </summary>
	static GameObject Obj(string name, float x = 0, float y = 0, float z = 0, GameObject parent = null, bool active = true)
	{
		var g = new GameObject(name);
		if (parent != null) g.transform.parent = parent.transform;
		g.transform.position = (parent == null ? Vector3.zero : parent.transform.position) + new Vector3(x, y, z);
		g.SetActive(active);
		return g;
	}

	/// <summary>
	/// A new object named name, holding only T, at the parent's position.
	/// </summary>
	static T Add<T>(string name, GameObject parent = null) where T : Component
	{
		return Obj(name, parent: parent).AddComponent<T>();
	}

	// Each public field of the type that fits and is still empty gets an object named as the field.
	static void Fill<T>(object script, Func<string, T> make)
	{
		// Only instance fields of exactly T are filled, so a Texture2D field is skipped by
		// Fill<Texture>, and fields set beforehand keep their values.
		foreach (FieldInfo f in script.GetType().GetFields().Where(f => !f.IsStatic && f.FieldType == typeof(T) && f.GetValue(script) == null))
			f.SetValue(script, make(f.Name));
	}

	static void BikeMenu()
	{
		GameObject menu = Obj("MainMenu");
		menu.AddComponent<AudioSource>().clip = new AudioClip { name = "click" };
		var m = menu.AddComponent<MainMenuScript>();
		m.Highscore = Add<Text>("Highscore");
		m.btnSoundOn = Obj("btnSoundOn");
		m.btnSoundOff = Obj("btnSoundOff", active: false);
		m.MenuObjects = Obj("MenuObjects");
		m.QuitDialog = Obj("QuitDialog", active: false);
		Add<rotateCamera>("BikeOnDisplay").isrotatebike = true;
	}

	/// <summary>
	/// Order matters: index 0 is the default bike, the first four can be chosen, and GameGUI gets
	/// them as bike, bikeE1 to bikeE4 in this order.
	/// </summary>
	static readonly string[] Bikes = { "HayabusaBike", "HayabusaBikeBlue", "HarleyVRodDef", "HarleyVRodRed", "GangBike" };

	static void Ride()
	{
		// One inactive car and truck are shared by all five bikes as CarModel and TruckModel;
		// AccordAIScript.setPosition switches them on.
		GameObject car = Obj("Car", active: false), truck = Obj("Truck", active: false);
		car.AddComponent<AccordAIScript>();
		truck.AddComponent<TruckAIScript>();
		// Each ragdoll is kept inactive, so the registered prefab does not act in the scene.
		Ragdoll("HayabusaRagdoll", "bike_riding_char_Reference");
		Ragdoll("HayabusaFemaleRagdoll", "ridergirl_character_Reference");
		Ragdoll("OutlawBikerRagdoll", "outlawbiker_character_Reference");
		Ragdoll("OutlawHelmetRagdoll", "outlawbiker_character_Reference");
		// Tiles sit 548.6 apart on z: 0, 548.6 and 1097.2.
		for (int i = 0; i < 3; i++) Obj("HighwayTile" + (i + 1), 250, -40, i * 548.6f);
		var props = new Dictionary<string, Transform>();
		foreach (string prop in new[] { "Bridge", "Banner", "SpeedLimit", "SpeedLimitRight", "MooseWarning", "MooseWarningRight", "WoodFences", "WoodFencesRight", "Temple" })
			props["Tm" + prop] = Obj(prop, prop.EndsWith("Right") ? 275 : 225, -38, 700).transform;
		Add<Renderer>("welcome", props["TmBanner"].gameObject);

		GameObject[] bikes = Bikes.Select(name => Bike(name, car, truck, props)).ToArray();
		// All five bikes start at the same spot; the one named by GameControl.PlayerBike gets the
		// cameras, else the first.
		GameObject chosen = bikes.FirstOrDefault(b => b.name == GameControl.PlayerBike) ?? bikes[0];
		GameObject[] cameras = { Eye("Camera", chosen, -0.5f), Eye("Camera2", chosen, 0.5f) };

		var gui = Obj("Controller").AddComponent<GameGUI>();
		gui.bike = bikes[0]; gui.bikeE1 = bikes[1]; gui.bikeE2 = bikes[2]; gui.bikeE3 = bikes[3]; gui.bikeE4 = bikes[4];
		gui.PickCoinAudio = new AudioClip { name = "PickCoin" };
		gui.ClickAudio = new AudioClip { name = "Click" };
		// The first ride starts the leaderboard server here.
		gui.Scoreoid_URL = LeaderboardUrl;

		for (int i = 1; i <= 2; i++)
		{
			// The first is named Boost, the second Boost2, at z 300 and 600.
			GameObject boost = Obj(i == 1 ? "Boost" : "Boost" + i, 250, -37, 300 * i);
			var collect = boost.AddComponent<boostCollect>();
			collect.mainCamera = cameras[0];
			collect.mainCamera2 = cameras[1];
			boost.AddComponent<SM_rotateThis>();
		}

		Add<Renderer>("Road").gameObject.AddComponent<SM_UVScroller>();
		GameObject tree = Obj("Tree", 210, -40, 100);
		tree.AddComponent<SM_randomRotation>();
		tree.AddComponent<SM_randomScale>();
		GameObject crowd = Obj("Spectators", 290, -40, 150);
		crowd.AddComponent<Animation>().clip = new AnimationClip { name = "idle" };
		crowd.AddComponent<SM_animRandomizer>().animList = new[] { new AnimationClip { name = "cheer" }, new AnimationClip { name = "wave" } };
		crowd.AddComponent<SM_animSpeedRandomizer>();
		GameObject flash = Obj("Flash", 250, -35, 50);
		flash.AddComponent<Renderer>();
		flash.AddComponent<SM_TransRimShaderFader>();
		flash.AddComponent<SM_destroyThisTimed>();
	}

	static GameObject Bike(string name, GameObject car, GameObject truck, Dictionary<string, Transform> props)
	{
		GameObject bike = Obj(name, 250, -38, 0);
		bike.AddComponent<Rigidbody>();
		bike.AddComponent<AudioSource>();
		bike.AddComponent<Animation>();
		Add<Animation>("character", bike);
		Add<Collider>("BodyCollider", bike);
		var p = bike.AddComponent<PlayerBike_Script>();
		p.FrontWheel = Add<WheelCollider>("FrontWheel", bike);
		p.RearWheel = Add<WheelCollider>("RearWheel", bike);
		p.GearRatio = new[] { 4.31f, 2.71f, 1.95f, 1.55f, 1.24f };
		p.mphDisplay = Add<TextMesh>("mph", bike).gameObject;
		p.au_crashSound = new AudioClip { name = "Crash" };
		p.CarModel = car.transform;
		p.TruckModel = truck.transform;
		// CarModel and TruckModel are already set and skipped; every other empty Transform field
		// must be a key of props, or the lookup throws KeyNotFoundException.
		Fill(p, field => props[field]);
		// A field named abcXyz gets a texture named Xyz, so each field name needs at least three
		// characters.
		Fill<Texture>(p, field => new Texture2D { name = field.Substring(3) });
		if (name.StartsWith("Hayabusa"))
		{
			// The nesting is bike, hayabusa_frontwheel, hayabusa_backwheel, then handle holding
			// tyre_f, with tyre_b beside handle.
			GameObject back = Obj("hayabusa_backwheel", parent: Obj("hayabusa_frontwheel", parent: bike));
			Tyre("tyre_f", Obj("handle", parent: back), p.FrontWheel);
			Tyre("tyre_b", back, p.RearWheel);
		}
		return bike;
	}

	static void Tyre(string name, GameObject parent, WheelCollider wheel)
	{
		GameObject tyre = Obj(name, parent: parent);
		tyre.AddComponent<Animation>();
		// The wheel's rpm comes from the nearest Rigidbody above the collider, here the bike's
		// own.
		tyre.AddComponent<WheelAlignment_Script>().CorrespondingCollider = wheel;
		tyre.AddComponent<tyreAnim>().anim = new AnimationClip { name = "tyreSpin" };
	}

	/// <summary>
	/// The follow script's target is left empty, so its LateUpdate does nothing until a target is
	/// set; motion blur starts off.
	/// </summary>
	static GameObject Eye(string name, GameObject bike, float x)
	{
		GameObject eye = Obj(name, x, 3, -6, bike);
		eye.AddComponent<Camera>();
		eye.AddComponent<AudioSource>();
		eye.AddComponent<MotionBlur>().enabled = false;
		eye.AddComponent<CameraSmoothFollow>();
		return eye;
	}

	// A ragdoll prefab: inactive, its rider part with a Rigidbody, registered as a resource.
	static void Ragdoll(string name, string rider)
	{
		GameObject ragdoll = Obj(name, active: false);
		Add<Rigidbody>(rider, ragdoll);
		Host.Prefab(ragdoll);
	}

	/// <summary>
	/// MenuManager1.Start records each panel's starting state, so MissionPanel stays hidden until
	/// isMission turns true.
	/// </summary>
	static void TankMenu()
	{
		GameObject missionSelect = Obj("MissionPanel", active: false);
		Buttons(missionSelect);
		Obj("Ads").AddComponent<ads_home>();
		var manager = Obj("MenuManager").AddComponent<MenuManager1>();
		manager.MenuPanel = Obj("MenuPanel");
		manager.MissionPanel = missionSelect;
	}

	// ButtonClick with its Texts, Slider and panels: the same in the menu and in a mission.
	static void Buttons(GameObject missionMenu)
	{
		var b = Obj("ButtonClick").AddComponent<ButtonClick>();
		// Runs before the other fields are set, though it fills only empty Text fields, each with
		// a new object named as the field.
		Fill(b, field => Add<Text>(field));
		b.settinGButton = Obj("SettingPanel");
		b.LoadImage = Obj("LoadImage", active: false);
		b.LoadingBar = Obj("LoadingBar", active: false);
		b.loadText = Obj("loadText");
		// The slider sits under LoadingBar, so it is hidden while the bar is inactive.
		b.loadSlider = Add<Slider>("LoadSlider", b.LoadingBar);
		b.MissionMenu = missionMenu;
	}

	/// <summary>Each mission's kill target, as EnemyHealth.DelayDest counts it.</summary>
	static readonly int[] KillTarget = { 0, 2, 3, 3, 4, 4, 5 };

	static void Mission(int n)
	{
		GameObject player = Obj("PlayerTank");
		player.AddComponent<PlayerCollision>();
		Obj("MainCamera", 0, 5, -10).AddComponent<Camera>();
		// The effect prefabs are active, as prefab assets are: they hold no scripts.
		GameObject fx = Obj("Explosion", 0, -100, 0), turretFx = Obj("TurretExplosion", 0, -100, 0);
		// Enemy i stands at z 40 × i: mission 3 gives Enemy1 to Enemy3 at 40, 80 and 120.
		EnemyHealth[] enemies = Enumerable.Range(1, KillTarget[n]).Select(i => Tank<EnemyHealth>("Enemy" + i, 40 * i, player, fx, turretFx)).ToArray();
		foreach (EnemyHealth e in enemies) e.healthCube = Obj("HealthBar", 0, 3, 0, e.gameObject);
		// Mission 1 has exactly two enemies, the two the demo takes.
		if (n == 1) Demo(player, fx, turretFx, enemies);

		GameObject hud = Obj("HUD");
		Fill<Texture2D>(hud.AddComponent<health>(), field => new Texture2D { name = field });
		hud.AddComponent<AudioSource>();
		hud.AddComponent<FireSound>().impact = new AudioClip { name = "impact" };
		Buttons(Obj("MissionPanel", active: false));
		GameObject over = Obj("GameOver", active: false);
		var screen = over.AddComponent<GameOverScript>();
		// Both panels are children of GameOver, so they show only once control_Manager activates
		// it.
		screen.gameOverPanel = Obj("GameOverPanel", parent: over);
		screen.levelCompletePanel = Obj("LevelCompletePanel", parent: over);
		Obj("GameManager").AddComponent<control_Manager>().GameOver = over;
	}

	// An enemy tank: EnemyHealth or the demo's DemoEnemyHealth1, which share these fields.
	static T Tank<T>(string name, float z, GameObject player, GameObject fx, GameObject turretFx) where T : MonoBehaviour
	{
		// Each key must name a public field of T; GetField gives null for a missing one and
		// SetValue then throws NullReferenceException.
		GameObject tank = Obj(name, 0, 0, z);
		tank.AddComponent<AudioSource>();
		T script = tank.AddComponent<T>();
		var fields = new Dictionary<string, object>
		{
			["player"] = player, ["turret"] = Obj("Turret", 0, 1, 0, tank), ["body"] = Add<Rigidbody>("Body", tank),
			["positiondestroy"] = Obj("DestroyPoint", parent: tank), ["DesrtyParticle"] = fx, ["TurretDestroy"] = turretFx,
			["EnemyDestroy"] = new AudioClip { name = "EnemyDestroy" },
		};
		foreach (var f in fields) typeof(T).GetField(f.Key).SetValue(script, f.Value);
		return script;
	}

	static void Demo(GameObject player, GameObject fx, GameObject turretFx, EnemyHealth[] enemies)
	{
		// The demo tank stands at z 20, ahead of Enemy1 at 40.
		var demo = Tank<DemoEnemyHealth1>("DemoTank", 20, player, fx, turretFx);
		demo.StartGsme = Obj("StartGsme", active: false);
		var tutorial = Obj("Demo").AddComponent<DemoScript>();
		tutorial.tank1 = enemies[0].gameObject;
		tutorial.Tank2 = enemies[1].gameObject;
		tutorial.DemoTank = demo.gameObject;
		// tank1, Tank2 and DemoTank are set first and skipped; every other empty GameObject field
		// gets a new active object named as the field.
		Fill(tutorial, field => Obj(field));
	}
}

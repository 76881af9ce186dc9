// The start: does the host's part that the Unity engine would. It builds in code the objects of one scene, wired
// as the editor would (art and sound are blank placeholders), then reads commands, one a line, until input ends:
// wait SECONDS, key F, drag DX DY, send OBJECT METHOD [NUMBER].
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// Main builds the scene once and then runs each input line as one command; nothing in the
	/// scene runs until a command calls Host.Frame.
	/// </summary>
	static void Main(string[] args)
	{
		// The first argument picks the gun and the second the mission, 0 and 1 if absent; a
		// mission must be 1 or 2, because GameSceneController.Awake reads
		// levelHandler[SelectedMission - 1] and Build makes two levels.
		Build(args.Length > 0 ? int.Parse(args[0]) : 0, args.Length > 1 ? int.Parse(args[1]) : 1);
		string line;
		while ((line = Console.ReadLine()) != null)
			Run(line);
	}

	/// <summary>
	/// Runs one command: frames for a time, a key or a touch drag for one frame, or a message that a UI button
	/// or an animation event sends, then one frame.
	/// </summary>
	public static void Run(string line)
	{
		// Empty entries are dropped, so runs of spaces separate words, and a blank line gives no
		// words and passes every branch below without output.
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		try
		{
			// The wait is rounded to whole frames of Host.step seconds: with a step of 0.02, "wait
			// 1" runs 50 frames, and "wait 0.005" rounds 0.25 down to no frame.
			if (w.Length == 2 && w[0] == "wait")
				for (int i = (int)Math.Round(Number(w[1]) / Host.step); i > 0; i--)
					Host.Frame();
			else if (w.Length == 2 && w[0] == "key")
			{
				// Only KeyCode.F is defined, so any other name makes Enum.Parse throw an
				// ArgumentException, caught below; the key counts for this frame only, since Frame
				// clears Input.keys at its end.
				Input.keys.Add(Enum.Parse<KeyCode>(w[1]));
				Host.Frame();
			}
			else if (w.Length == 3 && w[0] == "drag")
			{
				// The Moved touch is cleared at the end of the frame as well, so a drag lasts one
				// frame.
				Input.touches.Add(new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(Number(w[1]), Number(w[2])) });
				Host.Frame();
			}
			else if ((w.Length == 3 || w.Length == 4) && w[0] == "send")
			{
				// Find matches only objects active in the hierarchy, so a prefab, a hidden object
				// or a child of either cannot receive a send.
				GameObject obj = GameObject.Find(w[1]);
				if (obj == null)
					Debug.Log("no object " + w[1]);
				else
				{
					// The optional number is passed as a float, and MonoBehaviour.Call converts it
					// to the receiver's parameter type, so 2 reaches an int parameter as 2.
					obj.SendMessage(w[2], w.Length == 4 ? Number(w[3]) : null);
					Host.Frame();
				}
			}
			else if (w.Length > 0)
				Debug.Log("unknown command: " + line);
		}
		catch (Exception e) when (e is ArgumentException || e is FormatException)
		{
			// Only parse failures are reported as unknown commands; an exception of any other kind
			// escapes Run and ends the program.
			Debug.Log("unknown command: " + line);
		}
	}

	static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

	/// <summary>
	/// Builds the scene for the menu's choice of gun and mission.
	/// </summary>
	public static void Build(int gun, int mission)
	{
		// Reset comes first, so a rebuild starts with an empty scene, no pending invokes or
		// destroys, no saved settings and the time at 0.
		Host.Reset();
		// The menu's choice is stored before any Awake can read it; Awake runs only in the first
		// Frame, after Build returns.
		Singleton<GameController>.Instance.SelectedGun = gun;
		Singleton<GameController>.Instance.SelectedMission = mission;

		GameObject player = Make("Player", default, null, "Player1");
		player.AddComponent<AudioSource>();
		player.AddComponent<PlayerController>();
		Firing firing = player.AddComponent<Firing>();
		firing.fireClip = new AudioClip { name = "Shot" };
		firing.Gun = Make("Gun", new Vector3(2, -2, 3), player.transform);
		firing.mazzleImg = Make("MuzzleFlash", new Vector3(0, 0, 2), firing.Gun.transform);
		firing.mazzleImg.activeSelf = false;
		Make("PlayerPosition", default, player.transform, "PlayerPosition");

		GameObject mainCamera = Make("MainCamera");
		mainCamera.AddComponent<Camera>();
		mainCamera.AddComponent<DragCamera>().speed = 1;
		EnemyCamera enemyCamera = mainCamera.AddComponent<EnemyCamera>();
		enemyCamera.uiCamera = Make("UICamera", new Vector3(1000, 0, 0)).AddComponent<Camera>();
		enemyCamera.cross_hair = Make("CrossHair", new Vector3(0, 0, 10), enemyCamera.uiCamera.transform);
		Make("BloodImg", default, enemyCamera.uiCamera.transform, "BloodImg");

		for (int i = 0; i < 3; i++)
			Make("EnemyAttachPos" + i, new Vector3(100 * i - 100, 0, 100), null, "EnemyAttachPos");
		// The waypoints are scene objects outside the enemy prefabs, so Instantiate leaves the
		// clones' references to them unchanged, and every enemy clone walks the same two points.
		Transform[] waypoints = { Make("Waypoint0", new Vector3(-150, 0, 120)).transform, Make("Waypoint1", new Vector3(150, 0, 120)).transform };
		Texture[] uniforms = { new Texture { name = "Uniform0" }, new Texture { name = "Uniform1" }, new Texture { name = "Uniform2" }, new Texture { name = "Uniform3" } };
		// A prefab is a template: Update, Find and ray casts pass it over, but Instantiate makes
		// an active copy.
		GameObject bullet = Prefab("Bullet");

		GamePopUp popUp = Make("GamePopUp").AddComponent<GamePopUp>();
		popUp.gameOver = Prefab("GameOverPopUp");
		popUp.gameClear = Prefab("GameClearPopUp");
		popUp.MsgPanel = Prefab("CivilianKilledMsg");
		popUp.pauseUI = Prefab("PausePopUp");
		popUp.coin_Prefab = Prefab("Coin");
		popUp.coin_Prefab.AddComponent<Rigidbody>();
		popUp.coin_Prefab.AddComponent<Coins>();
		popUp.LevelCompletetionFire = Make("LevelCompletion");
		popUp.LevelCompletetionFire.activeSelf = false;
		Make("Civilian_1", new Vector3(-20, 0, 60), popUp.LevelCompletetionFire.transform).activeSelf = false;
		Make("Civilian_2", new Vector3(20, 0, 60), popUp.LevelCompletetionFire.transform).activeSelf = false;

		GameObject[] civilians = { Civilian("Civilian_Male"), Civilian("Civilian_Female") };
		MissionOrganizer organizer = Make("MissionOrganizer").AddComponent<MissionOrganizer>();
		organizer.levelHandler = new LevelHandler[2];
		for (int i = 0; i < 2; i++)
		{
			GameObject level = Make("Level" + (i + 1));
			level.activeSelf = false;
			organizer.levelHandler[i] = level.AddComponent<LevelHandler>();
			organizer.levelHandler[i].civilians = civilians;
			// The spawn points move inward with the level: Level1 uses x = -80 and 80, and Level2
			// uses x = -80 + 40 = -40 and 80 - 40 = 40, both at y = -60 and z = 80.
			organizer.levelHandler[i].spowningPoints = new[] { Make("Point0", new Vector3(-80 + 40 * i, -60, 80), level.transform).transform, Make("Point1", new Vector3(80 - 40 * i, -60, 80), level.transform).transform };
		}

		// GameSceneController.Awake dereferences missionOrganizer, so it has to be set here,
		// before the first Frame.
		GameSceneController game = Make("GameSceneController").AddComponent<GameSceneController>();
		game.missionOrganizer = organizer;
		game.enemyController = Prefab("EnemyController");
		game.enemyController.AddComponent<EnemyController>();
		game.waveEnemies = new[] { Enemy("1Enemy", waypoints, uniforms, bullet), Enemy("2Enemy", waypoints, uniforms, bullet) };

		Make("IntegrationManager").AddComponent<IntegrationManager>();
		GameObject gunPopUp = Make("GunPopUp");
		ConfirmationPopUp confirmation = gunPopUp.AddComponent<ConfirmationPopUp>();
		confirmation.confirmationPanel = Make("ConfirmationPanel", default, gunPopUp.transform);
		confirmation.congratulationPanel = Make("CongratulationPanel", default, gunPopUp.transform);
		Make("MainMenu").AddComponent<MainMenuUiController>().gunPopUp = gunPopUp;
		Make("Background").AddComponent<BgController>().bgTexture = new[] { new Sprite { name = "Background" } };
	}

	/// <summary>
	/// Parenting with worldPositionStays false and then setting localPosition places the object
	/// relative to its parent; for example, MuzzleFlash sits at (0, 0, 2) from Gun, which sits at
	/// (2, -2, 3) from Player.
	/// </summary>
	static GameObject Make(string name, Vector3 localPosition = default, Transform parent = null, string tag = "Untagged")
	{
		var obj = new GameObject(name) { tag = tag };
		obj.transform.SetParent(parent, false);
		obj.transform.localPosition = localPosition;
		return obj;
	}

	static GameObject Prefab(string name, string tag = "Untagged")
	{
		GameObject obj = Make(name, default, null, tag);
		obj.prefab = true;
		return obj;
	}

	static GameObject Enemy(string name, Transform[] waypoints, Texture[] uniforms, GameObject bullet)
	{
		GameObject enemy = Prefab(name, "Enemy");
		enemy.AddComponent<Animator>();
		enemy.AddComponent<AudioSource>();
		// Raycast centers this box on the enemy's position, so a ray hits it when the ray is
		// within 10 units of it in x and 20 in y.
		enemy.AddComponent<BoxCollider>().size = new Vector3(20, 40, 10);
		enemy.AddComponent<hoMove>().waypoints = waypoints;
		CharacterMovement movement = enemy.AddComponent<CharacterMovement>();
		movement.EnemyBody = Make("Body", default, enemy.transform);
		movement.EnemyBody.AddComponent<SkinnedMeshRenderer>();
		movement.EnemyTexture2 = uniforms;
		movement.EnemyBlood = Make("Blood", new Vector3(0, 10, 0), enemy.transform);
		movement.EnemyBlood.activeSelf = false;
		movement.EnemyHealthBar = Make("HealthBar", new Vector3(0, 25, 0), enemy.transform);
		movement.EnemyHealthSlider = movement.EnemyHealthBar.AddComponent<Image>();
		movement.weaponLauncher = Make("Launcher", new Vector3(0, 5, -10), enemy.transform);
		movement.weaponLauncher.AddComponent<WeaponLauncher>().bullet = bullet;
		movement.fireSounds = new[] { new AudioClip { name = "EnemyShot1" }, new AudioClip { name = "EnemyShot2" } };
		movement.EnemyDieSound = new AudioClip { name = "EnemyHit" };
		movement.PlayerDieSound = new AudioClip { name = "PlayerHit" };
		return enemy;
	}

	static GameObject Civilian(string name)
	{
		GameObject civilian = Prefab(name, "Civilian");
		civilian.AddComponent<Animator>();
		civilian.AddComponent<AudioSource>();
		civilian.AddComponent<BoxCollider>().size = new Vector3(20, 40, 10);
		CivilianController controller = civilian.AddComponent<CivilianController>();
		controller.civilAudio = new[] { new AudioClip { name = "Help" }, new AudioClip { name = "DontShoot" } };
		controller.CivilTexture = new Material[4];
		for (int i = 0; i < 4; i++)
			controller.CivilTexture[i] = new Material { mainTexture = new Texture { name = "Clothes" + i } };
		controller.upperBody = Make("UpperBody", default, civilian.transform).AddComponent<SkinnedMeshRenderer>();
		controller.lowerBody = Make("LowerBody", default, civilian.transform).AddComponent<SkinnedMeshRenderer>();
		return civilian;
	}
}

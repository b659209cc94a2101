// The scenes GameStart, Loading and Level and the prefabs that the Unity editor would hold,
// built in code with every inspector field wired. Art is blank; "housead" is a blank object
// standing in for the house ad service.
using System.Linq;
using FluffyUnderware.Curvy;
using UnityEngine;

public static class Scenes
{
	public static void Register()
	{
		Player.scenes["GameStart"] = GameStart;
		Player.scenes["Loading"] = Loading;
		Player.scenes["Level"] = Level;
		Player.prefabs["GameStart"] = StartPage;
		Player.prefabs["LevelSelect"] = LevelSelectPage;
		Player.prefabs["Help"] = HelpPage;
		Player.prefabs["GameSetting"] = SettingPage;
		Player.prefabs["housead"] = () => new GameObject("housead");
		Player.prefabs["levelnumber"] = () => Add<EasyFontTextMesh>("levelnumber", null, 0, 0, -1).gameObject;
		Player.prefabs["GamePrafeb/targetPoint"] = () => Add<tk2dSprite>("targetPoint", null, 0, 0).gameObject.AddComponent<RaderPoint>().gameObject;
		Player.prefabs["dan"] = () => new GameObject("dan").AddComponent<Dan>().gameObject;
		foreach (string sound in new[] { "ps_Lose", "ps_Lock", "ps_Star", "ps_HitWindow" })
			Player.prefabs["sound/" + sound] = () => Sound(sound);
		for (int i = 1; i <= 20; i++)
		{
			string name = "Level" + i;
			Player.prefabs[name] = () => LevelPrefab(name);
		}
	}

	static GameObject Obj(string name, GameObject parent, float x, float y, float z = 0)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	static T Add<T>(string name, GameObject parent, float x, float y, float z = 0) where T : Component, new()
	{
		return Obj(name, parent, x, y, z).AddComponent<T>();
	}

	static tk2dButton Button(string name, GameObject parent, float x, float y)
	{
		return Add<tk2dSprite>(name, parent, x, y).gameObject.AddComponent<tk2dButton>();
	}

	static tk2dTextMesh Text(string name, GameObject parent, float x, float y)
	{
		return Add<tk2dTextMesh>(name, parent, x, y);
	}

	static Camera Cam(string name, float x, float y, float z, bool orthographic)
	{
		Camera camera = Add<Camera>(name, null, x, y, z);
		camera.orthographic = orthographic;
		return camera;
	}

	static AudioSource Audio(GameObject go, float length, bool loop)
	{
		AudioSource source = go.AddComponent<AudioSource>();
		source.clip = new AudioClip { length = length };
		source.loop = loop;
		source.playOnAwake = !loop;
		return source;
	}

	static AudioSource MusicObject()
	{
		Music music = Add<Music>("Music", null, 0, 0);
		return music.music = Audio(music.gameObject, 120, true);
	}

	static GameObject Sound(string name)
	{
		GameObject go = new GameObject(name);
		go.AddComponent<SoundEffect>().sound = Audio(go, 1, false);
		return go;
	}

	static void GameStart()
	{
		Obj("GameData", null, 0, 0).AddComponent<GameData>();
		SceneCtrl pages = Cam("MainPageCtrl", 0, 0, 0, true).gameObject.AddComponent<SceneCtrl>();
		pages.music = MusicObject();
		pages.list = new[] { "GameStart", "LevelSelect", "Help", "GameSetting" }.Select(p => (GameObject)Resources.Load(p)).ToArray();
		Object.Instantiate(Resources.Load("housead")).name = "housead";
	}

	static GameObject StartPage()
	{
		GameStartMenuCtrl menu = new GameObject("GameStart").AddComponent<GameStartMenuCtrl>();
		menu.startButton = Button("startButton", menu.gameObject, 0, 80);
		menu.settingButton = Button("settingButton", menu.gameObject, 0, 0);
		menu.helpButton = Button("helpButton", menu.gameObject, 0, -80);
		menu.exitButton = Button("exitButton", menu.gameObject, 0, -160);
		menu.moregamenbutton = Button("moreButton", menu.gameObject, 300, -160);
		return menu.gameObject;
	}

	static GameObject LevelSelectPage()
	{
		LevelSelectCtrl select = new GameObject("LevelSelect").AddComponent<LevelSelectCtrl>();
		GameObject root = select.gameObject;
		select.backbutton = Button("levelBack", root, -350, 200);
		select.leftButton = Button("levelLeft", root, -350, 0);
		select.rightButton = Button("levelRight", root, 350, 0);
		select.hasStarstext = Text("hasStars", root, 300, 200);
		select.page = Obj("levelPages", root, 0, 0);
		select.pages = new GameObject[4];
		for (int k = 0; k < 4; k++)
		{
			LevelK group = Add<LevelK>("levelPage" + k, select.page, 800 * k, 0);
			select.pages[k] = group.gameObject;
			group.id = k;
			group.levelklock = Add<tk2dSprite>("levelLock" + k, group.gameObject, 0, 120).gameObject;
			group.needstarstext = Text("needStars" + k, group.gameObject, 0, -160);
			for (int j = 0; j < 5; j++)
			{
				tk2dButton button = Button("level" + (k * 5 + j + 1), group.gameObject, -240 + 120 * j, 0);
				LevelButton level = button.gameObject.AddComponent<LevelButton>();
				level.level = k * 5 + j + 1;
				level.levelkId = k;
				level.button = button;
				level.sprite = button.GetComponent<tk2dSprite>();
				level.number = Add<tk2dSprite>("number", button.gameObject, 0, 10);
				level.suo = Add<tk2dSprite>("suo", button.gameObject, 0, 0);
				level.stars = new tk2dSprite[3];
				for (int s = 0; s < 3; s++)
				{
					level.stars[s] = Add<tk2dSprite>("levelStar" + s, button.gameObject, -30 + 30 * s, -40);
					level.stars[s].color = new Color(1, 1, 1, 0.5f);
				}
			}
		}
		return root;
	}

	static GameObject HelpPage()
	{
		GameHelp help = new GameObject("Help").AddComponent<GameHelp>();
		GameObject root = help.gameObject;
		help.title = Add<tk2dSprite>("helpTitle", root, 0, 200);
		help.page = Obj("helpPages", root, 0, -20);
		help.pages = Enumerable.Range(0, 4).Select(i => Add<tk2dSprite>("helpPage" + i, help.page, 800 * i, 0).gameObject).ToArray();
		help.leftButton = Button("helpLeft", root, -350, 0);
		help.rightButton = Button("helpRight", root, 350, 0);
		help.backButton = Button("helpBack", root, -350, 200);
		help.playButton = Button("helpPlay", root, 350, -200);
		return root;
	}

	static GameObject SettingPage()
	{
		SettingCtrl setting = new GameObject("GameSetting").AddComponent<SettingCtrl>();
		setting.musicbutton = Button("musicButton", setting.gameObject, 0, 60);
		setting.soundbutton = Button("soundButton", setting.gameObject, 0, -60);
		setting.backbutton = Button("settingBack", setting.gameObject, -350, 200);
		return setting.gameObject;
	}

	static void Loading()
	{
		Cam("LoadingCamera", 0, 0, 0, true);
		Add<LoadingCtrl>("LoadingCtrl", null, 0, 0).lights = Add<tk2dTiledSprite>("loadingBar", null, -125, -150);
	}

	static void Level()
	{
		GameObject body = Obj("GamePlane", null, 0, 30);
		body.AddComponent<Rigidbody>();
		plane flight = body.AddComponent<plane>();
		BoxCollider land = Add<BoxCollider>("landCube", body, 0, -2);
		land.size = new Vector3(4, 2, 8);
		land.gameObject.AddComponent<HitDetect>();
		Obj("FirePoint", body, 0, 0, 6);
		Add<airscrew>("propeller", body, 0, 0, 5);
		Weiyan exhaust = Add<Weiyan>("exhaust", body, 0, 0, -5);
		exhaust.fire = new Material();
		exhaust.flare = exhaust.gameObject.AddComponent<LensFlare>();

		ThirdCameraCtrl chase = Cam("MainCamera", 0, 38, -30, false).gameObject.AddComponent<ThirdCameraCtrl>();
		chase.gameObject.tag = "MainCamera";
		chase.followCube = Obj("followCube", body, 0, 8, -30);
		chase.firstCube = Obj("firstCube", body, 0, 2, 2);
		chase.landingFollowCube = Obj("landingFollowCube", body, 0, 5, -40);
		chase.lookTarget = body;
		chase.looktarget2 = Obj("lookTarget2", body, 0, 0, 100);
		Obj("PlaneArrow", null, 0, 0).AddComponent<Renderer>();

		Camera ui = Cam("a_FlyUICamera", 0, -946.5f, 0, true);
		GameObject hud = ui.gameObject;
		FlyUICtrl fly = hud.AddComponent<FlyUICtrl>();
		fly.dan = (GameObject)Resources.Load("dan");
		fly.cabin1 = Add<tk2dSprite>("cabin1", hud, 0, 0);
		fly.cabin1.gameObject.AddComponent<SetOrder>();
		fly.cabin2 = Add<tk2dSprite>("cabin2", hud, 0, -482.3f);
		fly.ctrlBar = Button("ctrlBar", hud, -300, -150);
		fly.ctrlBar.viewCamera = ui;
		fly.shotbutton = Button("shotButton", hud, 300, -150);
		fly.menuButton = Button("menuButton", hud, 370, 210);
		fly.menuButtonSprite = fly.menuButton.GetComponent<tk2dSprite>();
		fly.menuButtonSprite.SetSprite("t_stop");
		fly.viewButton = Button("viewButton", hud, 300, 210);
		fly.planeResetButton = Button("resetButton", hud, 230, 210);
		fly.timetext = Text("timeText", hud, 0, 210);
		fly.dantext = Text("danText", hud, 300, -80);
		fly.ragder = Obj("radar", hud, -320, 150);
		Add<RokerBgCtrl>("rokerBg", hud, -300, -150);
		Add<SpeedCtrl>("speedNeedle", hud, -380, 0);
		Add<HeightCtrl>("heightNeedle", hud, 380, 0);
		SpeedGraduation speed = Add<SpeedGraduation>("speedScale", hud, -250, 0);
		speed.speedValueText = Text("speedText", hud, -250, 100);
		speed.numberParent = speed.gameObject;
		HightGraduation height = Add<HightGraduation>("heightScale", hud, 250, 0);
		height.speedValueText = Text("heightText", hud, 250, 100);
		height.numberParent = height.gameObject;
		Add<lightCtrl>("lightStrip", hud, -609.386f, -230);
		Add<tk2dSprite>("Zunxin", hud, 0, 0).gameObject.AddComponent<Zunxin>();

		GameStopMenu stop = fly.stopMenu = Add<GameStopMenu>("stopMenu", hud, 0, 0);
		stop.menu = Obj("stopPanel", stop.gameObject, 0, 0);
		stop.continueButton = Button("continueButton", stop.menu, 0, 60);
		stop.retryButton = Button("retryButton", stop.menu, 0, 0);
		stop.settingButton = Button("stopSettingButton", stop.menu, 0, -60);
		stop.levelButton = Button("stopLevelButton", stop.menu, 0, -120);
		Add<blackbgctrl>("blackbg", stop.gameObject, 0, 0).mainbutton = Button("mainButton", stop.menu, 0, 120);

		WinMenu win = fly.winMenu = Add<WinMenu>("winMenu", hud, 0, 0);
		win.menu = Obj("winPanel", win.gameObject, 0, 0);
		win.nextLevelButton = Button("nextButton", win.menu, 120, -120);
		win.retryButton = Button("winRetryButton", win.menu, 0, -120);
		win.levelSelectButton = Button("winLevelButton", win.menu, -120, -120);
		win.stars = Enumerable.Range(0, 3).Select(i => Add<tk2dSprite>("star" + i, win.menu, -80 + 80 * i, 40).gameObject).ToArray();
		win.title = Add<tk2dSprite>("winTitle", win.menu, 0, 150).gameObject;

		GameOverMenu over = fly.gameoverMenu = Add<GameOverMenu>("gameOverMenu", hud, 0, 0);
		over.menu = Obj("overPanel", over.gameObject, 0, 0);
		over.reTryButton = Button("overRetryButton", over.menu, 60, -100);
		over.levelSelectButton = Button("overLevelButton", over.menu, -60, -100);
		over.tip = Add<tk2dSprite>("tip", over.menu, 0, 40);

		Obj("joy", null, 0, 0).AddComponent<GUITexture>();
		Obj("LoadLevel", null, 0, 0).AddComponent<LoadLevel>();
		MusicObject();
		Obj("SkyChange", null, 0, 0).AddComponent<SkyChange>().sky = new Material();
		flight.uiCamera = fly;
		flight.ThirdCamera = chase.gameObject;
	}

	/// <summary>Level1..Level20 share this layout: a StopPoint behind the start, two FlyPoints ahead, one obstacle.</summary>
	static GameObject LevelPrefab(string name)
	{
		MissionCtrl mission = new GameObject(name).AddComponent<MissionCtrl>();
		GameObject root = mission.gameObject;
		mission.time = 120;
		mission.jin = 90;
		mission.yin = 60;
		mission.tong = 30;
		root.AddComponent<Mission>().obj = root;
		GameMissonTarget stop = Target("StopPoint", root, 0, 0, -700);
		stop.GetComponent<BoxCollider>().size = new Vector3(60, 10, 400);
		ParticalCtrl particle = Add<ParticalCtrl>("particle", stop.gameObject, 0, 1);
		particle.stoppoint = stop;
		particle.stoptext = Obj("stopText", stop.gameObject, 0, 20);
		mission.missionList = new[] { stop, Target("FlyPoint1", root, 0, 8, 400), Target("FlyPoint2", root, 60, 8, 800) };
		for (int i = 0; i < 3; i++)
		{
			RingHere ring = Add<RingHere>("ring" + i, root, 0, -2000);
			ring.gameObject.AddComponent<tk2dSprite>();
			ring.mission = mission.missionList[i];
		}
		Add<BoxCollider>("Obstacle", root, -300, 50, 300).size = new Vector3(60, 100, 60);
		return root;
	}

	static GameMissonTarget Target(string name, GameObject root, float x, float y, float z)
	{
		GameMissonTarget target = Add<GameMissonTarget>(name, root, x, y, z);
		GameObject go = target.gameObject;
		go.layer = 11;
		go.AddComponent<BoxCollider>().size = new Vector3(20, 20, 20);
		target.flare = go.AddComponent<LensFlare>();
		if (name != "StopPoint")
		{
			target.targetName = "FlyPoint";
			target.delayStart = 2;
			go.AddComponent<Renderer>();
			go.AddComponent<FollowSpline>();
		}
		return target;
	}
}

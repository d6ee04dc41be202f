// The host's part: builds the three scenes the engine would load (0 start screen, 1 car select,
// 2 race) with the objects, names, tags, components and fields the scripts look up. Art and sound
// are blank placeholders.
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Each builder is keyed by the number Host.Load takes; Main loads 0 first.
	/// </summary>
	public static void Register()
	{
		Host.scenes[0] = StartScreen;
		Host.scenes[1] = CarSelect;
		Host.scenes[2] = Race;
	}

	/// <summary>
	/// The start screen: its music, and a UI Root whose Start_UI gets every button's message.
	/// </summary>
	static void StartScreen()
	{
		Main_music music = Add<Main_music>(Obj("MainMusic"));
		music.Main_bg = Add<AudioSource>(music.gameObject);
		GameObject root = Obj("UI Root");
		Start_UI ui = Add<Start_UI>(root);
		ui.welcomepanel = Obj("WelcomePanel", root);
		Button("PlayButton", ui.welcomepanel, ui, "OnPlayClick");
		Button("ScoreButton", ui.welcomepanel, ui, "OnScoreClick");
		Button("GiftButton", ui.welcomepanel, ui, "OnBaoxiangClick");
		Button("MoreGamesButton", ui.welcomepanel, ui, "OnMoreGameClick");
		Button("RateButton", ui.welcomepanel, ui, "OnRateClick");
		Button("ExitButton", ui.welcomepanel, ui, "ShowConfirmExit");
		// The score and exit panels start hidden, and the score panel also sits one real width to
		// the right.
		ui.scorepanel = Hidden(Obj("ScorePanel", root));
		ui.scorepanel.transform.localPosition = new Vector3(Constant.getRealWidth(), 0, 0);
		Scores(ui.scorepanel, "Top", "LastScore");
		Button("ScoreBackButton", ui.scorepanel, ui, "OnScoreBackClick");
		ui.exitpanel = Hidden(Obj("ExitPanel", root));
		Button("ExitCancelButton", ui.exitpanel, ui, "OnExitBackClick");
		Button("ExitConfirmButton", ui.exitpanel, ui, "OnConfirmExitClick");
	}

	/// <summary>
	/// Car select: three cars under CarShower, a music source, and a UI Root whose SelectCar_UI
	/// gets the bars, labels, buttons and the per-slot arrays.
	/// </summary>
	static void CarSelect()
	{
		GameObject shower = Obj("CarShower");
		for (int i = 1; i <= 3; i++)
		{
			GameObject car = Obj("Car" + i, shower);
			Add<MeshRenderer>(car);
			car.transform.localEulerAngles = new Vector3(270, 64, 180);
		}
		Add<CarShower>(shower);
		SelectedMusic music = Add<SelectedMusic>(Obj("SelectMusic"));
		music.Sele_bg = Add<AudioSource>(music.gameObject);
		GameObject root = Obj("UI Root");
		SelectCar_UI ui = Add<SelectCar_UI>(root);
		ui.ACC_label = Add<UISlicedSprite>(Obj("AccBar", root));
		ui.SPD_label = Add<UISlicedSprite>(Obj("SpeedBar", root));
		ui.LIFE_label = Add<UISlicedSprite>(Obj("LifeBar", root));
		ui.CTRL_label = Add<UISlicedSprite>(Obj("ControlBar", root));
		ui.CoinNum_label = Label("Coins", root, "");
		ui.Price_label = Label("Price", root, "");
		ui.Buy_Button = Button("BuyButton", root, ui, "OnBuyClick");
		ui.Play_Button = Button("PlayButton", root, ui, "OnPlayClick");
		Button("NextButton", root, ui, "OnNextClick");
		Button("PrevButton", root, ui, "OnPreClick");
		Button("BackButton", root, ui, "OnBackClick");
		// Five arrays of three, filled below, so index i of each holds a part of Slot i+1.
		ui.locks = new GameObject[3];
		ui.names = new GameObject[3];
		ui.bgselects = new GameObject[3];
		ui.bgdarks = new GameObject[3];
		ui.carnums = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			GameObject slot = Obj("Slot" + (i + 1), root);
			ui.names[i] = Label("Name" + (i + 1), slot, "Car" + (i + 1)).gameObject;
			ui.locks[i] = Obj("Lock" + (i + 1), slot);
			ui.carnums[i] = Label("Number" + (i + 1), slot, "" + (i + 1)).gameObject;
			ui.bgselects[i] = Obj("Selected" + (i + 1), slot);
			ui.bgdarks[i] = Obj("Dark" + (i + 1), slot);
		}
	}

	static void Race()
	{
		// The MainCamera tag lets Camera.main find this camera, and Controller moves Camera.main
		// along with the player.
		GameObject cam = Obj("Main Camera", null, "MainCamera");
		Add<Camera>(cam).orthographicSize = 100;
		cam.transform.position = new Vector3(1, 101.5f, -60);
		cam.transform.eulerAngles = new Vector3(50.3f, 0, 0);

		GameObject player = Obj("Player", null, "Player");
		Add<Player>(player);
		Add<Controller>(player);
		// The player's trigger box is 10 wide, 10 high and 20 long, the same as each traffic
		// car's.
		Box(player, 10, 10, 20);
		Obj("car", player);
		Add<AccFrame>(Add<Renderer>(Obj("Blur", player)).gameObject);
		Add<TailFrame>(Add<Renderer>(Obj("Tail", player)).gameObject);
		// Two corner markers sit 30 to each side of the player and 20 above and below it. As its
		// children they move with it, and UIViewport is given them below.
		GameObject topLeft = Obj("ViewTopLeft", player), bottomRight = Obj("ViewBottomRight", player);
		topLeft.transform.localPosition = new Vector3(-30, 20, 0);
		bottomRight.transform.localPosition = new Vector3(30, -20, 0);
		for (int i = 1; i <= 3; i++)
		{
			GameObject car = Obj("Car" + i);
			// Each of the three car models is parked 1000 behind the origin, with its four wheel
			// objects handed to Car_Manager.
			car.transform.position = new Vector3(0, 0, -1000);
			Add<MeshRenderer>(car);
			Car_Manager wheels = Add<Car_Manager>(car);
			wheels._car = car;
			wheels._L1 = Obj("L1", car);
			wheels._L2 = Obj("L2", car);
			wheels._R1 = Obj("R1", car);
			wheels._R2 = Obj("R2", car);
		}

		// With the player starting at the origin, the police car is 150 behind and drives at 130;
		// EnemyManager sounds the siren once the gap is 0 to 100.
		GameObject police = Car("Police", "Police", 130);
		police.transform.position = new Vector3(0, 3, -150);
		// The five enemies start 1000 behind, more than 100 behind a player at z 0, so
		// EnemyManager.Update moves each to 800 to 1599 ahead in a random lane.
		for (int i = 1; i <= 5; i++) Car("Enemy" + i, "Enemy", 50).transform.position = new Vector3(0, 3, -1000);

		// The coin sprite is made a template, so it is neither found nor run; each coin's trigger
		// only gets its GUITexture.
		GUITexture sprite = Add<GUITexture>(Host.Prefab(Obj("CoinSprite")));
		GameObject coins = Obj("Coins");
		Add<CoinInit>(coins);
		for (int i = 1; i <= 6; i++)
		{
			GameObject coin = Obj("coin" + i, coins, "Coin");
			Box(coin, 10, 10, 10);
			Add<MeshRenderer>(coin);
			CoinTrigger trigger = Add<CoinTrigger>(coin);
			// Coin ids run 0 to 5, one less than the number in the coin's name.
			trigger.id = i - 1;
			trigger.coinSprite = sprite;
			Add<Move>(coin);
			Add<PowerupMegnet>(coin);
		}

		// The three road pieces are templates, so only RoadManager holds them.
		RoadManager roads = Add<RoadManager>(Obj("RoadManager"));
		roads.Road1 = Road("Road1");
		roads.Road2 = Road("Road2");
		roads.Road3 = Road("Road3");
		ItemManager items = Add<ItemManager>(Obj("ItemManager"));
		// Item templates sit in type order, so items[type - 1] is the item of that type.
		items.items = new GameObject[] { Item(1), Item(2), Item(3) };
		Add<EnemyManager>(Obj("EnemyManager"));
		Add<Pause>(Obj("Pause"));

		// Each sound is its own child AudioSource, handed to SoundsManager under its field.
		GameObject sounds = Obj("SoundsManager");
		SoundsManager s = Add<SoundsManager>(sounds);
		s.police = Sound("PoliceSound", sounds);
		s.getCoin = Sound("CoinSound", sounds);
		s.Acc = Sound("AccSound", sounds);
		s.Stop = Sound("StopSound", sounds);
		s.Ready_321 = Sound("ReadySound", sounds);
		s.Run = Sound("RunSound", sounds);
		s.Destory_music = Sound("CrashSound", sounds);

		// Show reads the frame rate from this GUIText.
		GameObject debug = Obj("Debug");
		Add<GUIText>(debug);
		Add<global::Console>(debug);
		// The viewport camera is bounded by the two markers made with the player.
		GameObject viewport = Obj("ViewportCamera");
		Add<Camera>(viewport);
		UIViewport view = Add<UIViewport>(viewport);
		view.topLeft = topLeft.transform;
		view.bottomRight = bottomRight.transform;

		RaceUI();
	}

	/// <summary>
	/// Every race panel, the HUD included, is built hidden.
	/// </summary>
	static void RaceUI()
	{
		GameObject root = Obj("UI Root");
		MainGame_UI ui = Add<MainGame_UI>(root);
		// The HUD is both stored on MainGame_UI and used as the parent of the labels, gauges and
		// icons below.
		GameObject hud = ui.mainGamePanel = Hidden(Obj("MainGamePanel", root));
		ui.score_label = Label("Score", hud, "");
		ui.time_label = Label("Time", hud, "");
		ui.dis_label = Label("Distance", hud, "");
		ui.coin_label = Label("CoinCount", hud, "");
		ui.speed_label = Label("Speed", hud, "");
		ui.left_Fill = Add<UIFilledSprite>(Obj("LeftGauge", hud));
		ui.right_Fill = Add<UIFilledSprite>(Obj("RightGauge", hud));
		ui.life_Fill = Add<UIFilledSprite>(Obj("LifeBar", hud));
		ui.itemIcon1 = Obj("InvisibleIcon", hud);
		ui.itemIcon2 = Obj("MagnetIcon", hud);
		ui.itemIcon3 = Obj("BoostIcon", hud);
		ui.arrow = Obj("SpeedArrow", hud);
		ui.touchTips = Obj("TouchTips", hud);
		Button("PauseButton", hud, ui, "OnPauseClick");
		Button("SoundButton", hud, ui, "OnSoundClick");

		ui.pausePanel = Hidden(Obj("PausePanel", root));
		Button("ResumeButton", ui.pausePanel, ui, "OnResumeClick");
		Button("PauseRankButton", ui.pausePanel, ui, "OnScoreClick");
		Button("PauseSelectButton", ui.pausePanel, ui, "OnSelectClick");
		Button("PauseMenuButton", ui.pausePanel, ui, "OnMenuClick");
		Button("GiftButton", ui.pausePanel, ui, "OnGetGift");

		ui.rankListPanel = Hidden(Obj("RankListPanel", root));
		// Like the start screen's score panel, it waits one real width to the right.
		ui.rankListPanel.transform.localPosition = new Vector3(Constant.getRealWidth(), 0, 0);
		Scores(ui.rankListPanel, "Rank", "RankLast");
		Button("RankBackButton", ui.rankListPanel, ui, "OnScoreBackClick");

		ui.gameOverPanel = Hidden(Obj("GameOverPanel", root));
		GameOverUI over = Add<GameOverUI>(ui.gameOverPanel);
		over.score_label = Label("FinalScore", ui.gameOverPanel, "");
		over.hScore_label = Label("BestScore", ui.gameOverPanel, "");
		over.dis_label = Label("FinalDistance", ui.gameOverPanel, "");
		over.time_label = Label("FinalTime", ui.gameOverPanel, "");
		over.coin_label = Label("FinalCoins", ui.gameOverPanel, "");
		Button("AgainButton", ui.gameOverPanel, ui, "OnAgainClick");
		Button("OverRankButton", ui.gameOverPanel, ui, "OnScoreClick");
		Button("OverSelectButton", ui.gameOverPanel, ui, "OnSelectClick");
		Button("OverMenuButton", ui.gameOverPanel, ui, "OnMenuClick");

		// The countdown labels read 3, 2, 1 and GO; ReadyUI gets their objects, not the labels.
		ui.readyPanel = Hidden(Obj("ReadyPanel", root));
		ReadyUI ready = Add<ReadyUI>(ui.readyPanel);
		ready.label3 = Label("Ready3", ui.readyPanel, "3").gameObject;
		ready.label2 = Label("Ready2", ui.readyPanel, "2").gameObject;
		ready.label1 = Label("Ready1", ui.readyPanel, "1").gameObject;
		ready.labelGO = Label("ReadyGO", ui.readyPanel, "GO").gameObject;
	}

	// A car that drives ahead at its own speed and hits the player (Test).
	static GameObject Car(string name, string tag, float speed)
	{
		GameObject car = Obj(name, null, tag);
		Add<MeshRenderer>(car);
		Box(car, 10, 10, 20);
		Add<Test>(car);
		// Each car's Move speed is set here: 130 for the police and 50 for traffic.
		Add<Move>(car).speed = speed;
		return car;
	}

	// A road piece 100 long: start and end on its ends, Cube its trigger box, and a rail on each
	// side, just outside the outer lanes (the car's x is kept within -24..26).
	static GameObject Road(string name)
	{
		GameObject road = Obj(name);
		Add<MeshRenderer>(road);
		Add<SmoothMove>(road);
		Obj("start", road).transform.localPosition = new Vector3(0, 0, -50);
		Obj("end", road).transform.localPosition = new Vector3(0, 0, 50);
		// Cube's box spans the piece's full 100 length.
		Box(Obj("Cube", road), 100, 200, 100);
		// Rail centres sit at x -30 and 32; being 4 wide, their inner faces are at -28 and 30.
		foreach (float x in new float[] { -30, 32 })
		{
			GameObject rail = Obj("Rail", road);
			rail.transform.localPosition = new Vector3(x, -19.5f, 0);
			Box(rail, 4, 20, 100);
			Add<RailTrigger>(rail);
		}
		// Returned as a template, so the piece is not in the scene until it is instantiated.
		return Host.Prefab(road);
	}

	static GameObject Item(int type)
	{
		GameObject item = Obj("Item" + type, null, "Item");
		// Parked 1000 below, tagged Item, and marked through Test as a bonus of its type.
		item.transform.position = new Vector3(0, -1000, 0);
		Add<MeshRenderer>(item);
		Box(item, 10, 10, 10);
		Add<PowerupMove>(item);
		Test bonus = Add<Test>(item);
		bonus.isBonus = true;
		bonus.BonusType = type;
		return Host.Prefab(item);
	}

	static void Scores(GameObject panel, string prefix, string last)
	{
		// Three ranked labels named prefix plus 1 to 3, and one for the last score.
		TopUI top = Add<TopUI>(panel);
		top.labels = new UILabel[] { Label(prefix + "1", panel, ""), Label(prefix + "2", panel, ""), Label(prefix + "3", panel, "") };
		top.lastLabel = Label(last, panel, "");
	}

	static GameObject Obj(string name, GameObject parent = null, string tag = null)
	{
		GameObject g = new GameObject(name);
		// Without a parent the object stays at the top of the scene; a null tag leaves the tag
		// unset.
		if (parent != null) g.transform.parent = parent.transform;
		if (tag != null) g.tag = tag;
		return g;
	}

	static T Add<T>(GameObject g) where T : Component, new() { return g.AddComponent<T>(); }

	static GameObject Hidden(GameObject g)
	{
		// Returns the object so a build line can wrap Obj in it.
		g.active = false;
		return g;
	}

	static UILabel Label(string name, GameObject parent, string text)
	{
		UILabel label = Add<UILabel>(Obj(name, parent));
		label.text = text;
		return label;
	}

	static GameObject Button(string name, GameObject parent, MonoBehaviour target, string message)
	{
		Button button = Add<Button>(Obj(name, parent));
		// The target is the script's object, so Click's SendMessage reaches every script on that
		// object that has the method.
		button.target = target.gameObject;
		button.message = message;
		return button.gameObject;
	}

	static AudioSource Sound(string name, GameObject parent) { return Add<AudioSource>(Obj(name, parent)); }

	/// <summary>
	/// The size is in local units; Host's trigger check multiplies it by the object's world scale.
	/// </summary>
	static void Box(GameObject g, float x, float y, float z) { Add<BoxCollider>(g).size = new Vector3(x, y, z); }
}

// A UI button: a click sends its message to the target's scripts, as an NGUI button does.
public class Button : MonoBehaviour
{
	/// <summary>
	/// The object whose scripts get the message when the button is clicked.
	/// </summary>
	public GameObject target;
	public string message;
}

// The scenes and prefabs the editor would hold, built in code with the objects and inspector
// values the scripts need. Prices, coin values and upgrade tables are scene data.
using System.Linq;
using UnityEngine;

public static class Scenes
{
	public static void Register()
	{
		// Cover and help are built alike: one root object named Cover that carries the Cover
		// script.
		Engine.Scene("CoverScene", () => Make("Cover").AddComponent<Cover>());
		Engine.Scene("HelpScene", () => Make("Cover").AddComponent<Cover>());
		Engine.Scene("SelectScene", Select);
		Engine.Scene("SettingScene", Settings);
		Engine.Scene("StoreScene", Store);
		// The array becomes LevelConfig.coinmoney, the values a coin can take, and the colour
		// becomes its roadColor; level2 has two coin values where level1 has one.
		Engine.Scene("level1", () => Level(new[] { 100 }, new Color(0.6f, 0.4f, 0.2f)));
		Engine.Scene("level2", () => Level(new[] { 150, 250 }, new Color(0.5f, 0.5f, 0.5f)));
		Engine.Scene("CarTest", CarTest);
		// Prefabs are built by these functions when first asked for. The plank, a body with a
		// hinge, is the piece each level's bridge is given.
		Engine.Prefab("Dialog", Dialog);
		Engine.Prefab("specialsaleone", () => Make("specialsaleone"));
		Engine.Prefab("plank", () => Body(Make("plank")).gameObject.AddComponent<HingeJoint2D>().gameObject);
	}

	/// <summary>
	/// Positions are local, so x and y count from the parent when there is one; z is always 0.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0)
	{
		GameObject g = new GameObject(name);
		g.transform.parent = parent == null ? null : parent.transform;
		g.transform.localPosition = new Vector3(x, y, 0);
		return g;
	}

	static tk2dSprite Sprite(GameObject g)
	{
		g.AddComponent<Renderer>();
		return g.AddComponent<tk2dSprite>();
	}

	/// <summary>
	/// Engine.Contact and Engine.Trigger look for this collider, so only objects given a Body, or a
	/// collider of their own as the coins are, can take part in hit, leave and enter commands.
	/// </summary>
	static Rigidbody2D Body(GameObject g)
	{
		g.AddComponent<Collider2D>();
		return g.AddComponent<Rigidbody2D>();
	}

	/// <summary>A button whose click is sent by name to the target.</summary>
	static GameObject Button(string name, GameObject target, string onclick, GameObject parent = null, float x = 0, float y = 0)
	{
		GameObject g = Make(name, parent, x, y);
		// Host's tap presses this tk2dUIItem; ExUIItemEvent then passes the click on to target, by
		// the method name held in onclick.
		g.AddComponent<tk2dUIItem>();
		ExUIItemEvent e = g.AddComponent<ExUIItemEvent>();
		e.target = target;
		e.onclick = onclick;
		return g;
	}

	static void Select()
	{
		GameObject main = Make("SelectMain");
		SelectMainCtrl ctrl = main.AddComponent<SelectMainCtrl>();
		GameObject camera = Make("Camera");
		camera.AddComponent<Camera>();
		tk2dCamera tkcamera = camera.AddComponent<tk2dCamera>();
		// Both pickers share the select camera: tracks sit on the left at x -4, cars on the right
		// at x 4.
		ctrl.mapselect = Picker("Tracks", tkcamera, -4);
		// Track 1 has lockMoney 0 and Track 2 has 500; the third argument of Car is likewise its
		// price, and Car2 also gets strength 1.5.
		ctrl.mapselect.buttonlist = new[] { Track(ctrl.mapselect, 1, 0), Track(ctrl.mapselect, 2, 500) };
		ctrl.carselect = Picker("Cars", tkcamera, 4);
		ctrl.carselect.buttonlist = new[] { Car(ctrl.carselect, 1, 0, 1), Car(ctrl.carselect, 2, 500, 1.5f) };
		// The four upgrade rows stack one unit apart, from y 0 down to -3, and each sends its own
		// update message to SelectMain.
		ctrl.tires = Row("Tires", main, "TiresUpdate", 0);
		ctrl.suspension = Row("Suspension", main, "SuspensionUpdate", -1);
		ctrl.engine = Row("Engine", main, "EngineUpdate", -2);
		ctrl.gearbox = Row("Gearbox", main, "GearboxUpdate", -3);
		ctrl.playbutton = Sprite(Button("Play", main, "OnPlay", null, 6, -5));
		Button("Setting", main, "OnSetting", null, -6, 4);
		Button("Store", main, "OnStore", null, 6, 4);
		GameObject help = Button("Help", main, "OnHelp", null, -6, -5);
		// Pressing Help dims its sprite to half grey and lowers it by 0.2; UpPosition repeats the
		// spot Make gave it, so release puts it back there.
		TKUIItemColorTween color = help.AddComponent<TKUIItemColorTween>();
		color.item = help.GetComponent<tk2dUIItem>();
		color.obj = Sprite(help);
		color.DownColor = new Color(0.5f, 0.5f, 0.5f, 1);
		TKUIItemPositionTween position = help.AddComponent<TKUIItemPositionTween>();
		position.item = color.item;
		position.obj = help.transform;
		position.UpPosition = new Vector3(-6, -5, 0);
		position.DownPosition = new Vector3(-6, -5.2f, 0);
		// The side bar works on the track picker and starts at bar 2.
		SideBar bar = Make("SideBar", null, -7, 2).AddComponent<SideBar>();
		bar.selectCtrl = ctrl.mapselect;
		bar.startBar = 2;
		GameObject list = Make("CarList");
		list.AddComponent<CarListMove>().target = ctrl.carselect;
		// The big car views sit 8 units apart along CarList, at x 0 and 8, and CarListMove ties
		// the list to the car picker.
		ctrl.carBigList = new[] { Big(list, 1), Big(list, 2) };
	}

	/// <summary>A looping picker; its buttons run downward 2 apart and the pick sits at y -2.</summary>
	static SelectSideCtrl Picker(string name, tk2dCamera tkcamera, float x)
	{
		GameObject g = Make(name, null, x, 0);
		g.AddComponent<tk2dUIItem>();
		SelectSideCtrl side = g.AddComponent<SelectSideCtrl>();
		side.tkcamera = tkcamera;
		// Buttons step 2 down from one another. The Middle point at y -2 is where targetY puts the
		// pick, and Top and Bottom sit 3 above and 3 below it, shifted 1 to the right.
		side.buttonDis = -2;
		side.targetY = -2;
		side.pointList = new[] { Make(name + "Top", g, 1, 1).transform, Make(name + "Middle", g, 0, -2).transform, Make(name + "Bottom", g, 1, -5).transform };
		return side;
	}

	static GameObject PickerButton(string name, SelectSideCtrl side, out tk2dBaseSprite[] sprites, out tk2dBaseSprite locksprite)
	{
		// Each button starts at its picker's origin, with one sprite and a lock sprite as its
		// child.
		GameObject g = Make(name, side.gameObject);
		sprites = new tk2dBaseSprite[] { Sprite(g) };
		g.AddComponent<tk2dUIItem>();
		locksprite = Sprite(Make(name + "Lock", g));
		return g;
	}

	static GameObject Track(SelectSideCtrl side, int level, int lockMoney)
	{
		GameObject g = PickerButton("Track" + level, side, out var sprites, out var locksprite);
		SideButton button = g.AddComponent<SideButton>();
		button.spriteList = sprites;
		button.locksprite = locksprite;
		button.selectCtrl = side;
		button.level = level;
		button.lockMoney = lockMoney;
		return g;
	}

	/// <summary>A car whose tuning tables grow with its strength.</summary>
	static GameObject Car(SelectSideCtrl side, int level, int money, float strength)
	{
		GameObject g = PickerButton("Car" + level, side, out var sprites, out var locksprite);
		CarSelectButton button = g.AddComponent<CarSelectButton>();
		button.spriteList = sprites;
		button.locksprite = locksprite;
		button.selectCtrl = side;
		button.level = level;
		// For Car2 (strength 1.5), tires run 0.75 to 2.25, engine 15 to 45 and gearbox 900 to
		// 2250. Suspension stays 0.1 to 0.5 for every car, and each table is its own array.
		button.carData = new CarData
		{
			carName = "Car" + level, money = money,
			mintires = 0.5f * strength, maxtires = 1.5f * strength, tires = Table(),
			minsuspension = 0.1f, maxsuspension = 0.5f, suspension = Table(),
			minengine = 10 * strength, maxengine = 30 * strength, engine = Table(),
			mingearbox = 600 * strength, maxgearbox = 1500 * strength, gearbox = Table(),
		};
		return g;
	}

	/// <summary>Twelve levels; reaching level n + 1 costs 50 n coins.</summary>
	static SingleData[] Table()
	{
		// Prices run 0, 50, 100 up to 550 and come to 3300 across the twelve entries; GameRunCtrl
		// reads entries at level minus one, because levels count from 1.
		return Enumerable.Range(0, 12).Select(i => new SingleData { money = 50 * i }).ToArray();
	}

	static UpdateInfo Row(string name, GameObject target, string onclick, float y)
	{
		// The row is itself a button. Its level text sits at the row's origin, the cost 2 to the
		// right and the coin sprite 3 to the right, all as children so they move with it.
		GameObject g = Button(name, target, onclick, null, 0, y);
		UpdateInfo row = g.AddComponent<UpdateInfo>();
		row.levelbar = Sprite(g);
		row.levelinfo = Make(name + "Level", g).AddComponent<EasyFontTextMesh>();
		row.cost = Make(name + "Cost", g, 2, 0).AddComponent<EasyFontTextMesh>();
		row.coinsprite = Sprite(Make(name + "Coin", g, 3, 0));
		return row;
	}

	static CarBigSelect Big(GameObject list, int id)
	{
		// Car n sits at x 8(n - 1), so Big1 is at 0 and Big2 at 8.
		CarBigSelect big = Make("Big" + id, list, 8 * (id - 1), 0).AddComponent<CarBigSelect>();
		big.id = id;
		big.unlock = Make("Big" + id + "Lock", big.gameObject);
		return big;
	}

	static void Settings()
	{
		Setting setting = Make("Setting").AddComponent<Setting>();
		setting.musicButton = Toggle("Music");
		setting.soundButton = Toggle("Sound");
		// Back sends OnCover to the Setting object.
		Button("Back", setting.gameObject, "OnCover");
	}

	static tk2dUIToggleButton Toggle(string name)
	{
		GameObject g = Make(name);
		tk2dUIToggleButton toggle = g.AddComponent<tk2dUIToggleButton>();
		// Each toggle's uiItem is the tk2dUIItem on its own object.
		toggle.uiItem = g.AddComponent<tk2dUIItem>();
		return toggle;
	}

	static void Store()
	{
		GameObject store = Make("Store");
		store.AddComponent<Store>();
		// Four pack buttons, Pack500 to Pack500000, each send ADD plus the same number to the
		// Store object.
		foreach (string pack in new[] { "500", "5000", "50000", "500000" })
			Button("Pack" + pack, store, "ADD" + pack);
	}

	static GameObject Dialog()
	{
		GameObject g = Make("Dialog");
		Dialog dialog = g.AddComponent<Dialog>();
		dialog.title = Make("Title", g, 0, 2).AddComponent<EasyFontTextMesh>();
		dialog.info = Make("Info", g, -2, 1).AddComponent<EasyFontTextMesh>();
		// Yes and No are tk2dButtons with no tk2dUIItem; Host's tap presses those as well.
		dialog.yes = Make("Yes", g, -1, -2).AddComponent<tk2dButton>();
		dialog.no = Make("No", g, 1, -2).AddComponent<tk2dButton>();
		return g;
	}

	/// <summary>A car body with a back wheel that drives both ways and a front wheel that drives forward.</summary>
	static LANVOZACar CarBody(GameObject car)
	{
		LANVOZACar body = Body(Make("Body", car)).gameObject.AddComponent<LANVOZACar>();
		// The body weighs 2. The back wheel sits at x -1 with dir 3 and the front wheel at x 1
		// with dir 1, both half a unit below the body.
		body.rigidbody2D.mass = 2;
		body.wheelToolList = new[] { Wheel("WheelBack", body.gameObject, -1, 3), Wheel("WheelFront", body.gameObject, 1, 1) };
		return body;
	}

	static WheelTool Wheel(string name, GameObject body, float x, int dir)
	{
		GameObject g = Make(name, body, x, -0.5f);
		g.layer = 8;
		Body(g);
		WheelTool wheel = g.AddComponent<WheelTool>();
		wheel.useMotor = true;
		wheel.dir = dir;
		// The centre sits on the wheel and the suspend point 0.5 above it, which is level with the
		// body; both carry a Renderer.
		wheel.wheel = Make(name + "Center", g).transform;
		wheel.suspend = Make(name + "Suspend", g, 0, 0.5f).transform;
		wheel.wheel.gameObject.AddComponent<Renderer>();
		wheel.suspend.gameObject.AddComponent<Renderer>();
		return wheel;
	}

	static void CarTest()
	{
		// The test track has only ground at y -3 and a car that builds itself (autoCreat) and is
		// steered by keys. It makes no LevelConfig or GameRunCtrl.
		Body(Make("Ground", null, 0, -3));
		GameObject car = Make("Car");
		LANVOZACar body = CarBody(car);
		body.autoCreat = true;
		car.AddComponent<CarKeyCtrl>().lanvozaCar = body;
		car.AddComponent<BigWheel>().car = body;
	}

	static void Level(int[] coinmoney, Color roadColor)
	{
		GameObject level = Make("Level");
		LevelConfig config = level.AddComponent<LevelConfig>();
		config.coinmoney = coinmoney;
		config.roadColor = roadColor;
		// GameRunCtrl.Awake reads carCtrl, which is only set further down. This works because
		// Engine.Load calls Awake only after the whole builder has returned.
		GameRunCtrl run = level.AddComponent<GameRunCtrl>();
		Body(Make("Ground", null, 0, -3));

		GameObject car = Make("Car");
		LANVOZACar body = CarBody(car);
		body.addDownForce = true;
		body.angleForce = 100;
		// The head hangs 1 above the car on a hinge to the body. That neck is the only joint in
		// breakList, and HeadHitDetect on the head ends the run at its first collision.
		GameObject head = Make("Head", car, 0, 1);
		HingeJoint2D neck = head.AddComponent<HingeJoint2D>();
		neck.connectedBody = body.rigidbody2D;
		Body(head);
		CarCtrl ctrl = run.carCtrl = car.AddComponent<CarCtrl>();
		ctrl.cartrl = body;
		ctrl.bodyList = new[] { body.gameObject, head };
		ctrl.carbody = body.gameObject.AddComponent<HitDetect>();
		ctrl.head = head.AddComponent<HeadHitDetect>();
		ctrl.head.car = ctrl;
		ctrl.breakList = new[] { neck };
		// Dust and tire objects are roots, not children of the wheel, and are named after it, such
		// as WheelBackDust and WheelFrontTire.
		foreach (WheelTool wheel in body.wheelToolList)
		{
			GameObject dust = Make(wheel.name + "Dust");
			DirtCtrl dirt = dust.AddComponent<DirtCtrl>();
			dirt.par = dust.AddComponent<ParticleSystem>();
			dirt.wheel = wheel;
			dirt.car = body;
			Make(wheel.name + "Tire").AddComponent<SingleWheel>().wheel = wheel.transform;
		}

		// The camera is a child of CameraMover, whose target is the body; two parallax layers,
		// Hills at 0.5 and Clouds at 0.1, hang under the camera.
		GameObject mover = Make("CameraMover");
		mover.AddComponent<CameraMover>().target = body.transform;
		GameObject camera = Make("Camera", mover);
		camera.AddComponent<Camera>();
		CarCamera carCamera = ctrl.head.carCamera = camera.AddComponent<CarCamera>();
		carCamera.tkcamera = camera.AddComponent<tk2dCamera>();
		carCamera.c2F = 0.36f;
		carCamera.c2p = new Vector3(0, 1, 0);
		carCamera.bgMoves = new[] { Background("Hills", carCamera, 0.5f), Background("Clouds", carCamera, 0.1f) };

		for (int i = 1; i <= 3; i++)
		{
			// Coins sit at x 4, 8 and 12. Their colliders are triggers, so "enter Body Coin1"
			// reaches them through Engine.Trigger, which needs B to be a trigger.
			GameObject coin = Make("Coin" + i, null, 4 * i, 0);
			Sprite(coin);
			coin.AddComponent<Collider2D>().isTrigger = true;
			coin.AddComponent<Coin>().text = Make("Coin" + i + "Text", coin).AddComponent<EasyFontTextMesh>();
		}
		GameObject barrier = Make("Barrier", null, 20, -2);
		Body(barrier).gameObject.AddComponent<HingeJoint2D>();
		barrier.AddComponent<Barrier>();
		// The bridge spans from x 30 to x 40, because BridgeEnd is 10 along. It is built from 5
		// pieces of the plank prefab, fetched by name.
		bridgeMaker bridge = Make("Bridge", null, 30, -2).AddComponent<bridgeMaker>();
		bridge.start = Body(Make("BridgeStart", bridge.gameObject)).gameObject;
		bridge.end = Body(Make("BridgeEnd", bridge.gameObject, 10, 0)).gameObject.AddComponent<HingeJoint2D>().gameObject;
		bridge.bridge = (GameObject)Resources.Load("plank");
		bridge.count = 5;
		// ShowInfo, 3 above the start, is where GameRunCtrl shows BACK FLIP and FRONT FLIP.
		GameObject info = Make("ShowInfo", null, 0, 3);
		info.AddComponent<Renderer>();
		info.AddComponent<EasyFontTextMesh>();
		run.showInfo = info.AddComponent<AcrionShowInfo>();
		// Shadow follows the body, and Arrow, fixed at (-5, 5), looks at it.
		Make("Shadow").AddComponent<FollowPosition>().target = body.transform;
		Make("Arrow", null, -5, 5).AddComponent<LookTarget>().target = body.transform;
	}

	/// <summary>A parallax layer under the camera that wraps every 10 units.</summary>
	static BgMove Background(string name, CarCamera carCamera, float scale)
	{
		// The layer is a child of the camera at local y 2 and moves with x; both offsets use the
		// same scale.
		BgMove layer = Make(name, carCamera.gameObject, 0, 2).AddComponent<BgMove>();
		layer.carCamera = carCamera;
		layer.moveX = true;
		layer.changeDis = 10;
		layer.xOffsetScale = scale;
		layer.yOffsetScale = scale;
		return layer;
	}
}

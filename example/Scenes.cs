// The two scenes built in code, as their scene files would build them (scenes are not written):
// level 0 the menu and shop, level 1 the game. Art and sound are blank placeholders; the public
// fields are filled as the inspector would, and the EZ GUI buttons wired to what they call.
using System.Reflection;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Every build runs between Host.BeginLoad and Host.EndLoad. Level 0 builds the menu and shop,
	/// and any other number, not only 1, builds the game.
	/// </summary>
	public static void Load(int level)
	{
		Host.BeginLoad();
		if (level == 0) BuildMenu();
		else BuildGame();
		Host.EndLoad();
	}

	/// <summary>
	/// Makes an empty named object at local position x, y, z, which is also its world position when
	/// no parent is given.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
	{
		GameObject o = new GameObject(name);
		// The parent is set before the position, so the numbers are taken in the parent's space;
		// Window relies on this to sit 10000 above its own parent.
		if (parent != null) o.transform.parent = parent.transform;
		o.transform.localPosition = new Vector3(x, y, z);
		return o;
	}

	// An object that is seen: it has a renderer.
	static GameObject Seen(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
	{
		GameObject o = Obj(name, parent, x, y, z);
		o.AddComponent<Renderer>();
		return o;
	}

	/// <summary>
	/// Every component made through this helper has its array, texture and clip fields filled by
	/// Art right after it is added.
	/// </summary>
	static T Add<T>(GameObject o) where T : Component, new()
	{
		T c = o.AddComponent<T>();
		Art(c);
		return c;
	}

	// Blank placeholders for the art and sound a script's fields want.
	static void Art(Component c)
	{
		// GetFields without flags returns public fields only. Mesh and Texture2D arrays get five
		// blank entries each, Color arrays get white then red, and a single texture or clip gets
		// one blank. A field of any other type, even a single Mesh, is not touched.
		foreach (FieldInfo f in c.GetType().GetFields())
		{
			if (f.FieldType == typeof(Mesh[])) f.SetValue(c, new[] { new Mesh(), new Mesh(), new Mesh(), new Mesh(), new Mesh() });
			else if (f.FieldType == typeof(Texture2D[])) f.SetValue(c, new[] { new Texture2D(1, 1), new Texture2D(1, 1), new Texture2D(1, 1), new Texture2D(1, 1), new Texture2D(1, 1) });
			else if (f.FieldType == typeof(Color[])) f.SetValue(c, new[] { Color.white, Color.red });
			else if (f.FieldType == typeof(Texture2D)) f.SetValue(c, new Texture2D(1, 1));
			else if (f.FieldType == typeof(AudioClip)) f.SetValue(c, new AudioClip());
		}
	}

	static GameObject Prefab(GameObject o)
	{
		// Returns the same object it was given, so a prefab can be made and assigned in one
		// expression, as the many Prefab(...) fields below do.
		Host.MakePrefab(o);
		return o;
	}

	static SpriteText Text(string name, GameObject parent, float x = 0, float y = 0)
	{
		return Add<SpriteText>(Seen(name, parent, x, y));
	}

	/// <summary>
	/// An EZ GUI button that calls method by name on script when pressed. Callers pass null and an
	/// empty name for buttons that call nothing from here.
	/// </summary>
	static UIButton Button(string name, GameObject parent, MonoBehaviour script, string method, float x = 0, float y = 0)
	{
		UIButton b = Add<UIButton>(Seen(name, parent, x, y));
		b.scriptWithMethodToInvoke = script;
		b.methodToInvoke = method;
		return b;
	}

	static AudioSource Sound(string name, GameObject parent)
	{
		return Add<AudioSource>(Obj(name, parent));
	}

	// A camera with its animation clips and their lengths.
	static Camera Cam(string name, bool on, float x, float y, float z, float length = 1, params string[] clips)
	{
		// The camera's object has no parent, so x, y, z are world coordinates. The on flag decides
		// whether it renders from the start.
		Camera c = Add<Camera>(Obj(name, null, x, y, z));
		c.enabled = on;
		Clips(c.gameObject, length, clips);
		return c;
	}

	static void Clips(GameObject o, float length, params string[] clips)
	{
		// An existing Animation is reused, so several Clips calls on one object, as in
		// PitcherModel, all add to one component. Each named clip then gets the given length.
		Animation a = o.animation ?? o.AddComponent<Animation>();
		foreach (string clip in clips) a[clip].length = length;
	}

	// Nested objects along the path; the last one.
	static GameObject Path(GameObject root, string path)
	{
		// Walks the slash-separated names from root, reusing a child found by name and creating it
		// otherwise. Paths with a shared prefix therefore share objects: for the batters, the
		// second hand chain finds Bip001 through Bip001 Neck already made and only adds the L
		// Clavicle chain.
		GameObject o = root;
		foreach (string part in path.Split('/'))
		{
			Transform t = o.transform.Find(part);
			o = t != null ? t.gameObject : Obj(part, o);
		}
		return o;
	}

	// The pitcher's model: the parts the look managers dress, the bones, the clips.
	static GameObject PitcherModel(string name, GameObject parent)
	{
		GameObject model = Obj(name, parent);
		// Each of the seven parts is a direct child of the model with its own SkinnedMeshRenderer.
		foreach (string part in new[] { "hair_h0", "hair_capdefault_0", "glasses_gl0", "uniform_top", "uniform_bottom", "glove", "shoes" })
			Obj(part, model).AddComponent<SkinnedMeshRenderer>();
		// Path creates Bip001 and its Pelvis child, and the pelvis is lifted one unit above the
		// model's origin.
		Path(model, "Bip001/Bip001 Pelvis").transform.localPosition = new Vector3(0, 1, 0);
		// Clip lengths come in three groups: 2 for the idles, reactions and walk, 1 for
		// pitcher1_pitching1, and 0.5 for pitcher1_pitching2 and the release.
		Clips(model, 2, "pitcher1_idle", "pitcher1_shopIdle", "pitcher_strikeout", "pitcher_homerun", "pitcher_hit", "pitcher1_walk");
		Clips(model, 1, "pitcher1_pitching1");
		Clips(model, 0.5f, "pitcher1_pitching2", "pitcher1_pitchingRelease");
		return model;
	}

	static GameObject Window(string name, GameObject parent)
	{
		// A window starts 10000 above its parent, off screen. The UI managers show one by moving
		// it to (0, 0, -1) and hide it by moving it back to y 10000.
		return Seen(name, parent, 0, 10000);
	}

	static void BuildMenu()
	{
		Camera mainCam = Cam("Main Camera", true, 0, 1, -5);
		// Tagged MainCamera so Camera.main finds it. The two UI cameras sit further back at z -10,
		// and only the loading camera starts disabled.
		mainCam.tag = "MainCamera";
		Camera uiCam = Cam("UICamera", true, 0, 0, -10);
		Camera loadingCam = Cam("LoadingCamera", false, 0, 0, -10);
		GameObject moneyUI = Seen("MoneyUI");
		EquipmentScript equipment = Add<EquipmentScript>(Obj("EquipmentInfo"));

		GameObject shopPitcher = Obj("ShopPitcher", null, 2, 0, 0);
		ShopPitcherScript shopPitcherScript = Add<ShopPitcherScript>(shopPitcher);
		// The shop's pitcher model is built with no parent and turned into a prefab for
		// ShopPitcherScript, while the look manager on the same object is pointed at ShopPitcher
		// itself.
		shopPitcherScript.pitcherPrefab = Prefab(PitcherModel("PitcherPrefab", null));
		ShopPitcherLookMgr look = Add<ShopPitcherLookMgr>(shopPitcher);
		look.pitcherObj = shopPitcher;
		look.equipmentInfo = equipment;

		GameObject mainUI = Obj("MainUI");
		MainUIMgr mainUIMgr = Add<MainUIMgr>(mainUI);
		// The shop panel starts at y 10000, off screen. ShopUIMgrN.shopBtnProcess brings it to the
		// origin and MainUIMgr.startButtonAnimation sends it back.
		GameObject shopUI = Obj("ShopUI", null, 0, 10000);
		ShopUIMgrN shopUIMgr = Add<ShopUIMgrN>(shopUI);
		// The scroll view shares the ShopUI object with its manager, and ShopUIMgrN reads the
		// shown tab's items through it.
		equipScrollView scroll = Add<equipScrollView>(shopUI);
		MenuEventScript menu = Add<MenuEventScript>(Obj("MenuEvent"));

		menu.uiCamera = uiCam;
		menu.loadingCamera = loadingCam;
		menu.moneyUI = moneyUI;
		menu.mainUIMgr = mainUIMgr;
		menu.shopUIMgr = shopUIMgr;
		menu.equipmentInfo = equipment;
		menu.shopPitcherLookMgr = look;
		menu.equipScroll = scroll;
		// The four menu sounds are made as children of the MenuEvent object.
		menu.selectAudioSource = Sound("selectSound", menu.gameObject);
		menu.equipAudioSource = Sound("equipSound", menu.gameObject);
		menu.purchaseAudioSource = Sound("purchaseSound", menu.gameObject);
		menu.coinOverAudioSource = Sound("coinOverSound", menu.gameObject);

		mainUIMgr.nameText = Add<UITextField>(Seen("nameField", mainUI, 0, 250));
		mainUIMgr.shopUI = shopUI;
		// Names come in pairs, the button and then the MenuEventScript method it calls, so the
		// array length must stay even; buttonObj gets half as many entries, five here.
		string[] mainButtons = { "singlePlayBtn", "singlePlayBtnProcess", "shopBtn", "shopBtnProcess", "sndBtn", "sndBtnProcess", "coinBtn", "coinBtnProcess", "mailBtn", "mailBtnProcess" };
		mainUIMgr.buttonObj = new GameObject[mainButtons.Length / 2];
		for (int i = 0; i < mainButtons.Length; i += 2)
			mainUIMgr.buttonObj[i / 2] = Button(mainButtons[i], mainUI, menu, mainButtons[i + 1], -300, 150 - 60 * i / 2).gameObject;
		mainUIMgr.quitWnd = Window("quitWnd", mainUI);
		// The quit window's two buttons sit 60 to either side of its centre, and both call into
		// MenuEventScript.
		Button("quitYesBtn", mainUIMgr.quitWnd, menu, "quitMessageYesBtnProcess", -60);
		Button("quitNoBtn", mainUIMgr.quitWnd, menu, "quitMessageNoBtnProcess", 60);

		shopUIMgr.mainUIMgr = mainUIMgr;
		shopUIMgr.equipScroll = scroll;
		Button("backBtn", shopUI, menu, "backToMain", -400, 280);
		shopUIMgr.equipmentPopupWnd = Window("equipPopupWnd", shopUI);
		// These two texts are the ones normalEquipmentPopupWndOnOff fills with the chosen item's
		// name and price.
		shopUIMgr.popupNameText = Text("popupNameText", shopUIMgr.equipmentPopupWnd, 0, 40);
		shopUIMgr.popupPriceText = Text("popupPriceText", shopUIMgr.equipmentPopupWnd, 0, 0);
		// Buy, buy-and-equip and cancel sit 100 apart along the bottom of the popup.
		Button("buyBtn", shopUIMgr.equipmentPopupWnd, menu, "popupWndBuy", -100, -60);
		Button("buyAndEquipBtn", shopUIMgr.equipmentPopupWnd, menu, "popupWndBuyAndEquip", 0, -60);
		Button("cancelBtn", shopUIMgr.equipmentPopupWnd, menu, "popupWndCancel", 100, -60);
		shopUIMgr.notEnoughMoneyWnd = Window("notEnoughMoneyWnd", shopUI);
		Button("notEnoughMoneyCancelBtn", shopUIMgr.notEnoughMoneyWnd, menu, "notEnoughMoneyWndCancel");

		// topTabBtnProcess turns the index of the checked tab into an EQUIPMENT value, so this
		// order decides which category each tab shows.
		string[] tabs = { "headGearTab", "topTab", "bottomTab", "gloveTab", "shoesTab", "faceGearTab" };
		GameObject tabGroup = Obj("tabs", shopUI, 0, 250);
		scroll.tabBtn = new UIRadioBtn[tabs.Length];
		for (int i = 0; i < tabs.Length; i++)
		{
			// Tabs run in a row 100 apart starting at x -250, so the six of them span -250 to 250.
			scroll.tabBtn[i] = Add<UIRadioBtn>(Seen(tabs[i], tabGroup, -250 + 100 * i));
			scroll.tabBtn[i].scriptWithMethodToInvoke = scroll;
			// Every tab calls the same method, which finds out which tab was pressed by reading
			// each tab's Value.
			scroll.tabBtn[i].methodToInvoke = "topTabBtnProcess";
		}
		// The first tab starts checked, which agrees with equipmentTabState's default of
		// (EQUIPMENT)0 before any tab is pressed.
		scroll.tabBtn[0].Value = true;
		scroll.slotBtn = new UIButton[12];
		for (int i = 0; i < 12; i++)
		{
			// Twelve slots in a grid of six columns and two rows, each calling its own
			// equipment<i>BtnProcess on the menu. For example, i = 7 gives column 1 and row 1, so
			// x -150 and y 50.
			UIButton slot = Button("equipment" + i, shopUI, menu, "equipment" + i + "BtnProcess", -250 + 100 * (i % 6), 150 - 100 * (i / 6));
			// These four child names are the ones equipScrollView.slotPart looks up, so renaming
			// one breaks the shop's texts and marks.
			Text("nameText", slot.gameObject, 0, -30);
			Text("priceText", slot.gameObject, 0, -45);
			Seen("equipMark", slot.gameObject, 30, 30);
			Seen("soldOutMark", slot.gameObject, 0, 0);
			scroll.slotBtn[i] = slot;
		}
		// The money text and the set's three stat texts sit in a column at x 350, and
		// equipScrollView writes them.
		scroll.moneyText = Text("moneyText", shopUI, 350, 280);
		scroll.staminaText = Text("staminaText", shopUI, 350, 100);
		scroll.velocityText = Text("velocityText", shopUI, 350, 70);
		scroll.movementText = Text("movementText", shopUI, 350, 40);
		Button("statInfoBtn", shopUI, menu, "statInfoBtnProcess", 350, 0);
		scroll.statInfoWnd = Window("statInfoWnd", shopUI);
		Button("statInfoCancelBtn", scroll.statInfoWnd, menu, "statInfoCancelBtnProcess");
		scroll.equipmentInfo = equipment;
		scroll.shopPitcherLookMgr = look;

		// The scroll list, not its buttons, carries the callback, so the three coin buttons below
		// are made with no script or method of their own.
		UIScrollList iapList = Add<UIScrollList>(Obj("IAPList", shopUI, 0, -250));
		iapList.scriptWithMethodToInvoke = menu;
		iapList.methodToInvoke = "IAP_ItemProcess";
		Button("coinX10000Btn", iapList.gameObject, null, "", -100);
		Button("coinX21000Btn", iapList.gameObject, null, "", 0);
		Button("coinX45000Btn", iapList.gameObject, null, "", 100);
		menu.iapScrollList = iapList;
	}

	// A text effect: the script on the root, and its texts (each a sprite with its button) below.
	static GameObject Effect<T>(string name, params string[] texts) where T : Component, new()
	{
		// Each named text becomes a child with a renderer and a UIButton, and the script T is
		// added to the root only after those children exist.
		GameObject root = Obj(name);
		foreach (string text in texts) Add<UIButton>(Seen(text, root));
		Add<T>(root);
		return root;
	}

	static GameObject NumberEffect<T>(string name) where T : Component, new()
	{
		GameObject root = Obj(name);
		SpriteText number = Text("numberText", root);
		// T is known only as a type parameter, so its public numberText field is set by
		// reflection. A T without a public field of that name makes GetField return null, and the
		// SetValue call then throws.
		typeof(T).GetField("numberText").SetValue(Add<T>(root), number);
		return Prefab(root);
	}

	static GameObject Particle(string name)
	{
		GameObject o = Seen(name);
		// Each particle is its own seen object with an ItemParticleScript, made into a prefab.
		Add<ItemParticleScript>(o);
		return Prefab(o);
	}

	static void BuildGame()
	{
		// cameras
		Camera guiCam = Cam("GUICamera", false, 0, 1000, 200);
		// The two GUI cameras sit at y 1000, z 200, looking along +z toward the GUI at z 210, far
		// from the field.
		Camera guiBatterCam = Cam("GUIBatterCamera", false, 0, 1000, 200);
		Camera pitcherCam = Cam("PitcherCamera", false, 0, 1.9f, -2.5f);
		// All clip names given to one camera share a single length, here 2 for all three.
		Camera pitcherAniCam = Cam("PitcherAniCamera", false, 0, 2, 10, 2, "RCam3pitchK00", "RCam3pitchK01", "RCam3pitchK02");
		Camera batterEntranceCam = Cam("BatterEntranceCamera", false, 3, 1.5f, 14, 2, "RCamBatterwalk0", "RCamBatterwalk1", "RCamBatterwalk2", "RCamBatterwalk3",
			"LCam3pitchK03", "LCam3pitchK05", "LCam3pitchK06", "RCam3pitchK03", "RCam3pitchK05", "RCam3pitchK06");
		Camera catcherBackCam = Cam("BattingBallCamCatcherBack", false, 0, 2, 21);
		Camera catcherLeftCam = Cam("BattingBallCamCatcherLeft", false, -3, 2, 21);
		Camera catcherRightCam = Cam("BattingBallCamCatcherRight", false, 3, 2, 21);
		Camera leftSideCam = Cam("BattingBallCamLeftSide", false, -20, 3, 9);
		Camera replayCam = Cam("ReplayCamera", false, 2, 1.5f, 3);
		// The only game camera enabled at load. The three intro cameras and the pitcher entrance
		// camera are handed to IntroCameraScript below.
		Camera introCam1 = Cam("IntroCamera1", true, 0, 30, -60, 2, "stadiumCam1Ani");
		Camera introCam2 = Cam("IntroCamera2", false, 40, 20, 0, 1.5f, "stadiumCam2Ani");
		Camera introCam3 = Cam("IntroCamera3", false, -40, 20, 0, 1.7f, "stadiumCam3Ani");
		Camera pitcherEntranceCam = Cam("PitcherEntranceCamera", false, 6, 2, 0, 3, "pitcherEntranceCamAni");

		EquipmentScript equipment = Add<EquipmentScript>(Obj("EquipmentInfo"));
		GameObject sound = Obj("Sound");
		GameObject gameMgrObj = Obj("GameMgr");
		// The strike zone sits at z 18.4, 0.9 high. The aim point is placed just in front of it at
		// z 18.25, and the hit direction and ball mark share the zone's position.
		GameObject strikeZoneObj = Seen("StrikeZone", null, 0, 0.9f, 18.4f);
		StrikeZoneScript strikeZone = Add<StrikeZoneScript>(strikeZoneObj);
		GameObject ballObj = Seen("Ball", null, 0, 1.8f, 0);
		// The one ball object gets its tag, a 0.07 scale, a Rigidbody and a Collider here, before
		// BallScript is added further down.
		ballObj.tag = "Ball_Tag";
		ballObj.transform.localScale = new Vector3(0.07f, 0.07f, 0.07f);
		ballObj.AddComponent<Rigidbody>();
		ballObj.AddComponent<Collider>();
		GameObject pitcherObj = Obj("Pitcher", null, 0, 0.235f, -0.449f);
		GameObject batterHolder = Obj("Batter");
		// Parent of all in-game UI, placed 10 units in front of the GUI cameras.
		GameObject guiObj = Obj("GUI", null, 0, 1000, 210);

		// the batter's aim point, then the ball, then the pitcher: in this order each frame
		GameObject guessPointObj = Seen("BatterGuessPoint", null, 0, 0.9f, 18.25f);
		BatterGuessPointScript guessPoint = Add<BatterGuessPointScript>(guessPointObj);
		guessPoint.ballObj = ballObj;
		guessPoint.pitcherObj = pitcherObj;
		guessPoint.batterObj = batterHolder;
		guessPoint.strikeZone = strikeZoneObj;
		guessPoint.hitDirObj = Obj("HitDir", null, 0, 0.9f, 18.4f);
		// Turned 180 degrees about y, so HitDir's forward axis points along -z, back toward the
		// pitcher at z about -0.45.
		guessPoint.hitDirObj.transform.Rotate(0, 180, 0);
		guessPoint.haloObj = Seen("Halo", guessPointObj);
		// Both shock waves are prefabs made by Particle, so each carries an ItemParticleScript.
		guessPoint.shockWaveEffect = Particle("ShockWave");
		guessPoint.shockWaveMiniEffect = Particle("ShockWaveMini");
		guessPoint.hitAudioSource = Sound("hitSound", sound);
		guessPoint.niceHitAudioSource = Sound("niceHitSound", sound);
		guessPoint.swingAudioSource = Sound("swingSound", sound);
		guessPoint.fMaxSeekingSpeed = 1.5f;
		guessPoint.ballMarkObj = Seen("BallMark", null, 0, 0.9f, 18.4f);

		GameMgr gameMgr = Add<GameMgr>(gameMgrObj);
		// GameMgr is created after the aim point, so it is handed back to guessPoint here rather
		// than with the fields above.
		guessPoint.gameMgr = gameMgr;

		GameObject gyroObj = Obj("GyroEffect");
		GyroEffectScript gyro = Add<GyroEffectScript>(gyroObj);
		gyro.ballObj = ballObj;
		gyro.nodeTrailRenderer = new TrailRenderer[4];
		// Four node trails plus a separate tail trail, each on its own child of GyroEffect.
		for (int i = 0; i < 4; i++) gyro.nodeTrailRenderer[i] = Obj("node" + i, gyroObj).AddComponent<TrailRenderer>();
		gyro.tailNodeTrailRenderer = Obj("tailNode", gyroObj).AddComponent<TrailRenderer>();

		BallScript ball = Add<BallScript>(ballObj);
		ball.pitcherObj = pitcherObj;
		ball.gameMgr = gameMgr;
		ball.strikeZone = strikeZoneObj;
		ball.gyroEffectScript = gyro;
		GameObject blizzard = Seen("BlizzardEffect");
		// The blizzard effect's body ignores gravity, and the Rigidbody is added before Prefab so
		// it is part of the prefab.
		blizzard.AddComponent<Rigidbody>().useGravity = false;
		Add<BlizzardEffectScript>(blizzard);
		ball.blizzardEffect = Prefab(blizzard);
		ball.itemParticle = Particle("ItemParticle");
		// Effect builds one normalText child under the FoulEffect script. The ground's HitEffect
		// further down is built the same way.
		ball.foulEffect = Prefab(Effect<FoulEffect>("FoulEffect", "normalText"));

		// the pitcher
		PitcherScript pitcher = Add<PitcherScript>(pitcherObj);
		// Unlike in the shop, the game's pitcher model is a live child of Pitcher rather than a
		// prefab.
		pitcher.pitcherModelObj = PitcherModel("PitcherModel", pitcherObj);
		// Throws start 1.6 up, 0.2 to the side and 0.5 forward of the pitcher's origin.
		pitcher.throwPoint = Obj("ThrowPoint", pitcherObj, 0.2f, 1.6f, 0.5f).transform;
		pitcher.pitcherCam = pitcherCam;
		pitcher.ballObj = ballObj;
		pitcher.gameObjScript = gameMgr;
		GameObject coin = Seen("ExtraCoin");
		coin.AddComponent<AudioSource>();
		Add<ExtraCoinScript>(coin);
		pitcher.coinObj = Prefab(coin);
		pitcher.strikeAudioSource = Sound("strikeSound", sound);
		pitcher.strikeOutAudioSource = Sound("strikeOutSound", sound);
		pitcher.ballAudioSource = Sound("ballSound", sound);
		pitcher.ballFourAudioSource = Sound("ballFourSound", sound);
		pitcher.mittAudioSource = Sound("mittSound", sound);
		pitcher.so_CrowdAudioSource = Sound("crowdSound", sound);
		pitcher.hitNhomerunAudioSource = Sound("hitNhomerunSound", sound);
		pitcher.textEffectAudioSource = Sound("textEffectSound", sound);
		pitcher.strikeOutEffect = Prefab(Effect<strikeOutEffect>("StrikeOutEffect", "strikeOutBlurText", "strikeOutNormalText", "strikeOutWhiteText", "outText"));
		pitcher.strikeEffect = Prefab(Effect<strikeEffect>("StrikeEffect", "blurText", "normalText", "whiteText"));
		pitcher.ballEffect = Prefab(Effect<ballEffect>("BallEffect", "blurText", "normalText", "whiteText"));
		// ConsecutiveKEffect gets an extra multiplyText child before it is made a prefab, which is
		// why it is built in two steps.
		GameObject consecutiveK = Effect<consecutiveKEffect>("ConsecutiveKEffect", "blurText", "normalText", "whiteText");
		Text("multiplyText", consecutiveK);
		pitcher.consecutiveKEffect = Prefab(consecutiveK);
		pitcher.threePitchEffect = Prefab(Effect<threePitchEffect>("ThreePitchEffect", "blurText", "normalText", "whiteText"));
		pitcher.suddenDeathEffect = Prefab(Effect<suddenDeathEffect>("SuddenDeathEffect", "blurText", "normalText", "whiteText"));
		// Each stamina effect gets a numberText child wired into its script by NumberEffect.
		pitcher.staminaPlusEffect = NumberEffect<staminaPlusEffect>("StaminaPlusEffect");
		pitcher.staminaMinusEffect = NumberEffect<staminaMinusEffect>("StaminaMinusEffect");
		PitcherLookMgr pitcherLook = Add<PitcherLookMgr>(pitcherObj);
		pitcherLook.pitcherObj = pitcherObj;
		pitcherLook.equipmentInfo = equipment;
		pitcher.customizeMgrScript = pitcherLook;

		// the batters
		BatterScript batter = Add<BatterScript>(batterHolder);
		// BatterScript, GroundScript, GUIMgr and IntroCameraScript take the GameMgr object, while
		// the pitcher, ball, aim point and tutorial take the GameMgr script itself.
		batter.gameMgr = gameMgrObj;
		batter.batterPrefab = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			// Batter1 to Batter4 each get both arm chains down to the hands and their own clips,
			// named batter1_ to batter4_.
			GameObject prefab = Obj("Batter" + (i + 1));
			string neck = "Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/";
			Path(prefab, neck + "Bip001 R Clavicle/Bip001 R UpperArm/Bip001 R Forearm/Bip001 R Hand");
			Path(prefab, neck + "Bip001 L Clavicle/Bip001 L UpperArm/Bip001 L Forearm/Bip001 L Hand");
			string n = "batter" + (i + 1);
			// Clip lengths are 2 for idle and walk, 0.3 for the check, cancel and end of a swing,
			// 0.4 for the high and low swings, and 1.5 for _3K and _3K2.
			Clips(prefab, 2, n + "_idle", n + "_walk");
			Clips(prefab, 0.3f, n + "_checkSwing", n + "_swingCancel", n + "_swingEnd");
			Clips(prefab, 0.4f, n + "_swingHigh", n + "_swingLow");
			Clips(prefab, 1.5f, n + "_3K", n + "_3K2");
			batter.batterPrefab[i] = Prefab(prefab);
		}
		batter.batPrefab = Prefab(Seen("Bat"));
		// Each of these arrays holds four entries, as many as there are batter prefabs. Index 2,
		// for example, holds scale 0.4, minimum speed 0.7, power 0.8 to 1, two hot zones, and
		// status power 0.8, contact 0.5 and speed 0.6.
		batter.batterNormalFigureScale = new[] { 0.3f, 0.35f, 0.4f, 0.45f };
		batter.batterFigureMinSpeed = new[] { 0.5f, 0.6f, 0.7f, 0.8f };
		batter.batterFigureMinPower = new[] { 0.7f, 0.75f, 0.8f, 0.85f };
		batter.batterFigureMaxPower = new[] { 1f, 1f, 1f, 1f };
		batter.batterHotZoneCnt = new[] { 1, 1, 2, 2 };
		batter.batterStatusPower = new[] { 0.5f, 0.6f, 0.8f, 0.9f };
		batter.batterStatusContact = new[] { 0.8f, 0.6f, 0.5f, 0.7f };
		batter.batterStatusSpeed = new[] { 0.9f, 0.5f, 0.6f, 0.4f };
		pitcher.batterScript = batter;

		GameObject ground = Obj("Ground", null, 0, -0.05f, 0);
		// A wide flat body, 400 by 400 across and 0.1 high in scale, with its centre 0.05 below y
		// 0.
		ground.transform.localScale = new Vector3(400, 0.1f, 400);
		ground.AddComponent<Collider>();
		GroundScript groundScript = Add<GroundScript>(ground);
		groundScript.pitcherObj = pitcherObj;
		groundScript.gameMgr = gameMgrObj;
		groundScript.hitEffect = Prefab(Effect<FoulEffect>("HitEffect", "normalText"));

		// the items GameMgr places
		GameObject item = Seen("Item");
		item.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
		// A trigger collider, so other colliders pass through it and only trigger events fire.
		item.AddComponent<Collider>().isTrigger = true;
		ItemScript itemScript = Add<ItemScript>(item);
		// The four reward prefabs are plain seen objects with no script of their own.
		itemScript.coinObj = Prefab(Seen("Coin"));
		itemScript.coinSack = Prefab(Seen("CoinSack"));
		itemScript.goldBar = Prefab(Seen("GoldBar"));
		itemScript.staminaObj = Prefab(Seen("StaminaItem"));
		// Item is made a prefab only after its collider, script and reward prefabs are in place,
		// so all of them are part of it.
		gameMgr.itemObj = Prefab(item);

		// the tutorial
		TutorialMgr tutorial = Add<TutorialMgr>(Obj("Tutorial", null, 0, 1000, 205));
		tutorial.gameMgr = gameMgr;
		tutorial.speechBubbleObj = Seen("speechBubble", tutorial.gameObject);
		tutorial.step4BubbleObj = Seen("step4Bubble", tutorial.gameObject);
		tutorial.goodJobBubbleObj = Seen("goodJobBubble", tutorial.gameObject);
		pitcher.tutorialMgr = tutorial;

		// the GUI and the screens GUIMgr moves
		GUIMgr gui = Add<GUIMgr>(guiObj);
		gui.pitcherObj = pitcherObj;
		gui.gameMgr = gameMgrObj;
		gui.gameMgrScript = gameMgr;
		GameObject gameUI = Obj("GameUI", guiObj);
		foreach (string label in new[] { "gameUIBG", "coinBGLabel", "outCntBGLabel", "staminaBGLabel", "ballSpeedBGLabel", "staminaLightningMarkLabel", "ballCntBGLabel" })
			Seen(label, gameUI);
		// The pause button calls GUIMgr.setOnPauseMenu, and the special pitch button calls
		// PitcherScript.specialPitching on the pitcher.
		gui.pauseBtnObj = Button("pauseBtn", gameUI, gui, "setOnPauseMenu").gameObject;
		gui.strikeCntLightObj = new[] { Seen("strikeLight0", gameUI), Seen("strikeLight1", gameUI) };
		gui.ballCntLightObj = new[] { Seen("ballLight0", gameUI), Seen("ballLight1", gameUI), Seen("ballLight2", gameUI) };
		gui.specialPitchBtnObj = Button("specialPitchBtn", gameUI, pitcher, "specialPitching");
		gui.specialPitchBtnEffect = Seen("specialPitchBtnEffect", gameUI);
		gui.specialPitchPercentageNumber = Text("specialPitchPercentage", gameUI);
		gui.staminaGaugeCircleLeftObj = Add<UIButton>(Seen("staminaGaugeLeft", gameUI));
		gui.staminaGaugeCircleRightObj = Add<UIButton>(Seen("staminaGaugeRight", gameUI));
		gui.staminaGaugeCenter = Add<UIButton>(Seen("staminaGaugeCenter", gameUI));
		gui.staminaRedGaugeCircleLeftObj = Add<UIButton>(Seen("staminaRedGaugeLeft", gameUI));
		gui.staminaRedGaugeCircleRightObj = Add<UIButton>(Seen("staminaRedGaugeRight", gameUI));
		gui.staminaRedGaugeCenterObj = Add<UIButton>(Seen("staminaRedGaugeCenter", gameUI));
		gui.staminaNumber = Text("staminaNumber", gameUI);
		gui.scoreTextObj = Text("scoreText", gameUI).gameObject;
		gui.strikeCntTextObj = Text("outCountText", gameUI).gameObject;
		gui.coinTextObj = Text("coinText", gameUI).gameObject;
		gui.velocityText = Text("velocityText", gameUI);
		gui.scoreBG = Seen("scoreBG", gameUI);
		gui.distanceNumber = Text("distanceNumber", gameUI);
		gui.suddenDeathEffect = Add<UIButton>(Seen("suddenDeathSign", gameUI));
		// Of all the game UI built here, only the sudden death sign gets a collider.
		gui.suddenDeathEffect.gameObject.AddComponent<Collider>();
		gui.suddenDeathStaminaEffect = Add<UIButton>(Seen("suddenDeathStamina", gameUI));
		gui.eliteEffect = Obj("EliteEffect", guiObj);
		Seen("normalText", gui.eliteEffect);
		Add<eliteEffect>(gui.eliteEffect);
		// The elite effect is finished, then switched off with all its children, and GameMgr gets
		// the same object.
		gui.eliteEffect.SetActiveRecursively(false);
		gameMgr.eliteEffect = gui.eliteEffect;

		GameObject pauseMenu = Obj("PauseMenu", guiObj);
		Button("resumeBtn", pauseMenu, gui, "setOffPauseMenu");
		Button("restartBtn", pauseMenu, pitcher, "restartGame");
		// The main and shop buttons here, and all four buttons on the result screen, call nothing
		// from this builder.
		Button("mainBtn", pauseMenu, null, "");
		Button("shopBtn", pauseMenu, null, "");
		Seen("pauseLabel", pauseMenu);

		GameObject batterInfo = Obj("BatterInfoUI", guiObj);
		Seen("bgLabel", batterInfo);
		Seen("levelLabel", batterInfo);
		GameObject[] gauges = new GameObject[9];
		string[] gaugeNames = { "PowerGauge", "contactGauge", "speedGauge" };
		// i / 3 picks the gauge and i % 3 the part: i = 4 gives contactGaugeCenterLabel, and i = 8
		// gives speedGaugeRightLabel.
		for (int i = 0; i < 9; i++) gauges[i] = Seen(gaugeNames[i / 3] + new[] { "Left", "Center", "Right" }[i % 3] + "Label", batterInfo);
		// Only the Center and Right parts, at indices 1, 2, 4, 5, 7 and 8, go to GUIMgr; the Left
		// parts are only shown.
		gui.batterPowerGauge = gauges[1];
		gui.batterPowerGaugeRight = gauges[2];
		gui.batterContactGauge = gauges[4];
		gui.batterContactGaugeRight = gauges[5];
		gui.batterSpeedGauge = gauges[7];
		gui.batterSpeedGaugeRight = gauges[8];

		// The loading screen starts 10000 above the GUI, off screen like the menu's windows.
		GameObject loadingUI = Obj("LoadingUI", guiObj, 0, 10000);
		gui.loadingProgress = Seen("loadingProgress", loadingUI);
		gui.loadingBG = Seen("loadingBG", loadingUI);
		gui.loadingText = Seen("loadingText", loadingUI);

		GameObject resultUI = Obj("ResultUI", guiObj);
		Seen("shadowBGLabel", resultUI);
		Seen("bgLabel", resultUI);
		Button("mainBtn", resultUI, null, "");
		Button("shopBtn", resultUI, null, "");
		Button("restartBtn", resultUI, null, "");
		Button("mailBtn", resultUI, null, "");
		gui.resultStrikeCntObj = Text("resultStrikeCount", resultUI).gameObject;
		gui.resultStrikeOutCntObj = Text("resultStrikeOutCount", resultUI).gameObject;
		gui.resultStraightKCntObj = Text("resultStraightKCount", resultUI).gameObject;
		gui.resultThreePitchesKObj = Text("resultThreePitchesK", resultUI).gameObject;
		gui.resultBattersFacedCntObj = Text("resultBattersFaced", resultUI).gameObject;
		gui.resultTotalScoreObj = Text("resultTotalScore", resultUI).gameObject;
		gui.resultCoinObj = Text("resultCoin", resultUI).gameObject;
		// GUIMgr gets the Sound parent, which holds every sound source made for the game here,
		// besides the two sources it uses directly.
		gui.sound = sound;
		gui.resultBGM = Sound("resultBGM", sound);
		gui.suddenDeathAudioSource = Sound("suddenDeathSound", sound);
		pitcher.guiMgr = gui;

		// the game manager's scene
		gameMgr.ballObj = ballObj;
		gameMgr.strikeZoneObj = strikeZoneObj;
		gameMgr.batterGuessPointObj = guessPointObj;
		gameMgr.guiMgr = gui;
		gameMgr.guiCam = guiCam;
		gameMgr.guiBatterCam = guiBatterCam;
		gameMgr.pitcherCam = pitcherCam;
		gameMgr.pitcherAniCam = pitcherAniCam;
		gameMgr.batterEntranceCam = batterEntranceCam;
		gameMgr.battingBallCamCatcherBack = catcherBackCam;
		gameMgr.battingBallCamCatcherLeft = catcherLeftCam;
		gameMgr.battingBallCamCatcherRight = catcherRightCam;
		gameMgr.battingBallCamLeftSide = leftSideCam;
		gameMgr.replayCam = replayCam;
		gameMgr.batterObj = batterHolder;
		gameMgr.pitcherObj = pitcherObj;
		gameMgr.fpsGUIText = Obj("FPS").AddComponent<GUIText>();
		// Seven entries each. Index 3, for example, allows up to 6 coins, 2 to 3 coin sacks and 1
		// to 2 gold bars.
		gameMgr.cycleMaxCoin = new[] { 5, 5, 6, 6, 7, 7, 8 };
		gameMgr.cycleMinCoinSack = new[] { 1, 1, 1, 2, 2, 2, 3 };
		gameMgr.cycleMaxCoinSack = new[] { 2, 2, 3, 3, 3, 4, 4 };
		gameMgr.cycleMinGoldenBar = new[] { 1, 1, 1, 1, 2, 2, 2 };
		gameMgr.cycleMaxGoldenBar = new[] { 1, 1, 2, 2, 2, 3, 3 };
		gameMgr.eliteEffectAudioSource = Sound("eliteSound", sound);
		GameObject playBall = Obj("PlayBallEffect");
		// The play ball effect gets an AudioSource and a normalText child before its script, and
		// is then made a prefab.
		playBall.AddComponent<AudioSource>();
		Seen("normalText", playBall);
		Add<playBallEffect>(playBall);
		gameMgr.playBallEffect = Prefab(playBall);
		gameMgr.tutorialMgr = tutorial;

		// the intro
		IntroCameraScript intro = Add<IntroCameraScript>(Obj("Intro"));
		intro.introCam1 = introCam1;
		intro.introCam2 = introCam2;
		intro.introCam3 = introCam3;
		intro.pitcherEntranceCam = pitcherEntranceCam;
		intro.guiCam = guiCam;
		intro.pitcherObj = pitcherObj;
		intro.gameMgr = gameMgrObj;

		// the hit ball's distance in digits
		GameObject[] digits = new GameObject[11];
		// Eleven digit prefabs. Each distanceNumber is given the same digits array while this loop
		// is still filling it, so at that moment entries i to 10 are still null.
		for (int i = 0; i < 11; i++)
		{
			GameObject digit = Seen("digit" + i);
			// Each digit also gets a MeshFilter holding an empty mesh.
			digit.AddComponent<MeshFilter>().mesh = new Mesh();
			Add<distanceNumber>(digit).distanceNumPrefab = digits;
			digits[i] = Prefab(digit);
		}
		// BallDistance under the GUI receives the same array once all eleven entries are filled.
		Add<ballDistance>(Obj("BallDistance", guiObj)).numberObj = digits;
	}
}

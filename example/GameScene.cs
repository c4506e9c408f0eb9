/*
 * Builds in code the objects of two scenes, the level map's music and the whole game scene, and
 * starts the game on a chosen level. Load registers both builders by name in Host.scenes and loads
 * the level map. It then runs one frame and sets GridBehavior.levelToLoad, and only after that
 * loads the game scene, whose Tutorial reads that level in its Start. Build makes each object
 * through Make, adds its components and sets their fields. It then wires the scripts together:
 * CameraController, Tutorial, CrashPanel and the XPlay parts all get references to objects built
 * earlier in the same method.
 */
using UnityEngine;

/// <summary>
/// Builds the game scene as its scene file would: the objects, their components and the inspector
/// values, then the engine awakes them. Public so a test or a caller can build the same scene.
/// </summary>
public static class GameScene
{
	public const string Name = "game";
	public const string LevelMap = "levelmap";

	/// <summary>Starts as the game does: the level map runs a frame (its menu music starts and is
	/// kept), then it sets the level and loads the game scene.</summary>
	public static void Load(int level)
	{
		Host.scenes[LevelMap] = BuildLevelMap;
		Host.scenes[Name] = Build;
		Host.LoadScene(LevelMap, BuildLevelMap);
		Host.Frame(Commands.FrameTime);
		// Set between the two loads, before Build runs, because Tutorial.Start builds its steps
		// from this value, and only level 1 gets any.
		GridBehavior.levelToLoad = level;
		Host.LoadScene(Name, Build);
	}

	/// <summary>The level map's part that the game scene uses: its music. The rest of the level map
	/// is not in this project.</summary>
	public static void BuildLevelMap()
	{
		GameObject menuMusic = Make("BackgroundMusicMenu", null, Vector3.zero);
		menuMusic.AddComponent<LoopAtSpecificTimeMenu>().timeIndex = 30;
		for (int i = 0; i < 2; i++)
			Make("MenuMusicSource" + (i + 1), menuMusic, Vector3.zero).AddComponent<AudioSource>().clip = Clip("menu_music");
	}

	/// <summary>
	/// Creates a named object at the root or under parent. The parent is set before the local
	/// position because Unity's transform.parent setter keeps the world position, so a local
	/// position set first would be shifted by the parent's transform.
	/// </summary>
	static GameObject Make(string name, GameObject parent, Vector3 localPosition)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = localPosition;
		return go;
	}

	/// <summary>
	/// Adds a sprite widget of type T, a UISprite or a subclass such as UISlicedSprite, to go
	/// itself rather than to a new child, and sets its sprite name.
	/// </summary>
	static T Sprite<T>(GameObject go, string spriteName) where T : UISprite, new()
	{
		T sprite = go.AddComponent<T>();
		sprite.spriteName = spriteName;
		return sprite;
	}

	static AudioClip Clip(string name) { return new AudioClip { name = name }; }

	/// <summary>A button: its collider, its glow (TweenColor) and a child sprite.</summary>
	static GameObject Button<T>(string name, GameObject parent, Vector3 localPosition, string spriteName) where T : UISprite, new()
	{
		GameObject button = Make(name, parent, localPosition);
		button.AddComponent<BoxCollider>();
		TweenColor glow = button.AddComponent<TweenColor>();
		glow.style = UITweener.Style.PingPong;
		glow.to = new Color(1, 1, 0.5f);
		// The glow is built disabled and ping-pongs toward pale yellow (1, 1, 0.5) when enabled;
		// callers may change the target colour, as the pause button does with red.
		glow.enabled = false;
		// The sprite goes on a child named after the button, e.g. PlayButton gets
		// PlayButtonSprite, while the collider and glow stay on the button itself.
		Sprite<T>(Make(name + "Sprite", button, Vector3.zero), spriteName);
		return button;
	}

	static UIButtonMessage Message(GameObject button, GameObject target, string functionName)
	{
		UIButtonMessage message = button.AddComponent<UIButtonMessage>();
		message.target = target;
		message.functionName = functionName;
		return message;
	}

	static TweenPosition Bob(GameObject go)
	{
		// Ping-pongs go's position between y 1.5 and y 2 with x and z held at 0, so it suits an
		// object centred on its parent; TileMarker, which starts at y 1.5, uses it.
		TweenPosition bob = go.AddComponent<TweenPosition>();
		bob.style = UITweener.Style.PingPong;
		bob.from = new Vector3(0, 1.5f, 0);
		bob.to = new Vector3(0, 2f, 0);
		return bob;
	}

	public static void Build()
	{
		// The 3D world: the camera rig, the grid, the crash indicator, clouds and a billboard.
		GameObject rig = Make("CameraRig", null, Vector3.zero);
		GameObject pivot = Make("CameraPivot", rig, Vector3.zero);
		// Main Camera, a perspective camera, sits 8 units up and 6 back from CameraPivot inside
		// CameraRig; the MainCamera tag is the one Unity's Camera.main looks up.
		GameObject mainCamera = Make("Main Camera", pivot, new Vector3(0, 8, -6));
		mainCamera.tag = "MainCamera";
		mainCamera.AddComponent<Camera>().orthographic = false;

		GameObject grid = Make("Grid", null, Vector3.zero);
		GridBehavior gridBehavior = grid.AddComponent<GridBehavior>();

		GameObject indicator = Make("CrashIndicator", null, Vector3.zero);
		CrashIndicator crashIndicator = indicator.AddComponent<CrashIndicator>();
		crashIndicator.planeRenderer = Make("CrashPlane", indicator, Vector3.zero).AddComponent<MeshRenderer>();
		crashIndicator.planeRenderer.sharedMaterial = new Material { name = "crash" };
		GameObject height = Make("CrashHeight", indicator, Vector3.zero);
		height.AddComponent<MeshRenderer>().sharedMaterial = new Material { name = "crash_marker" };
		crashIndicator.positionHeightTransform = height.transform;
		// The red and blue materials are only handed to CrashIndicator; neither is given to a
		// renderer here, the two renderers having crash and crash_marker.
		crashIndicator.redMaterial = new Material { name = "crash_red", color = Color.red };
		crashIndicator.blueMaterial = new Material { name = "crash_blue", color = Color.blue };

		GameObject clouds = Make("Clouds", null, new Vector3(0, 4, 0));
		// movementPerSecond of 0.5 on x is set on the parent Clouds, so all three children share
		// it; they sit at x -20, 0 and 20 and z 0, 3 and 6, 4 units up with their parent.
		clouds.AddComponent<CloudsMover>().movementPerSecond = new Vector3(0.5f, 0, 0);
		for (int i = 0; i < 3; i++)
		{
			GameObject cloud = Make("Cloud" + (i + 1), clouds, new Vector3(-20 + i * 20, 0, i * 3));
			Make("CloudMesh", cloud, Vector3.zero).AddComponent<MeshRenderer>();
		}
		GameObject billboard = Make("Billboard", null, new Vector3(3, 1, 3));
		billboard.AddComponent<CameraFacingBillboard>();
		billboard.AddComponent<MeshRenderer>();

		// The NGUI interface, one unit a pixel, seen by its own camera.
		GameObject ui = Make("UI Root", null, Vector3.zero);
		Camera uiCamera = Make("UICamera", ui, new Vector3(0, 0, -10)).AddComponent<Camera>();
		// Half the screen height makes one unit one pixel: a 768-pixel screen gives size 384, so
		// the view spans y -384 to 384. Screen.height is an int in Unity, so an odd height is
		// truncated, e.g. 767 gives 383.
		uiCamera.orthographicSize = Screen.height / 2;

		GameObject controller = Make("CameraController", null, Vector3.zero);
		controller.AddComponent<AudioSource>();
		// CameraController gets its own AudioSource first, then the main camera's transform, the
		// grid, the crash indicator and five named clips. Its other fields (the mode hilights, the
		// hint button and the XPlay switch) are filled further down, once those objects exist.
		CameraController cameraController = controller.AddComponent<CameraController>();
		cameraController.gameCamera = mainCamera.transform;
		cameraController.grid = grid.transform;
		cameraController.crashIndicator = crashIndicator;
		cameraController.speedUpClip = Clip("speed_up");
		cameraController.speedDownClip = Clip("speed_down");
		cameraController.messageDropClip = Clip("message_drop");
		cameraController.shipGoneWrongClip = Clip("ship_gone_wrong");
		cameraController.shipCrashClip = Clip("ship_crash");

		// With one unit a pixel, the mode panel sits 400 right of and 300 below the UI centre; its
		// play, pause and FF buttons are at x -60, 60 and 180 inside it.
		GameObject modePanel = Make("ModePanel", ui, new Vector3(400, -300, 0));
		GameObject play = Button<UISlicedSprite>("PlayButton", modePanel, new Vector3(-60, 0, 0), "modepanel_play");
		Message(play, null, "PlayClicked");
		GameObject pause = Button<UISlicedSprite>("PauseButton", modePanel, new Vector3(60, 0, 0), "modepanel_pause");
		Message(pause, null, "PauseClicked");
		pause.GetComponent<TweenColor>().to = Color.red;
		GameObject ff = Button<UISprite>("FFButton", modePanel, new Vector3(180, 0, 0), "modepanel_ff");
		Message(ff, null, "FFClicked");
		// FF gets a second TweenPosition beside its glow, with from at x 60, the pause button's
		// spot, and to at its own x 180, over 0.3 seconds.
		TweenPosition ffSlide = ff.AddComponent<TweenPosition>();
		ffSlide.from = new Vector3(60, 0, 0);
		ffSlide.to = new Vector3(180, 0, 0);
		ffSlide.duration = 0.3f;
		UIImageButton ffImage = ff.AddComponent<UIImageButton>();
		ffImage.normalSprite = ffImage.hoverSprite = "modepanel_ff";
		Sprite<UISprite>(Make("ModeHilight", modePanel, new Vector3(60, 0, 0)), "modepanel_hilight");
		cameraController.playButtonHilight = Sprite<UISprite>(Make("PlayButtonHilight", modePanel, new Vector3(-60, 0, 0)), "modepanel_play_active");
		cameraController.pauseButtonHilight = Sprite<UISprite>(Make("PauseButtonHilight", modePanel, new Vector3(60, 0, 0)), "modepanel_pause_active");

		GameObject fanPanel = Make("FanPanel", ui, new Vector3(-400, -300, 0));
		string[] directions = { "Up", "Right", "Down", "Left" };
		for (int i = 0; i < 4; i++)
		{
			// Directions run Up, Right, Down, Left, and i is the direction sent with each fan;
			// FanButtonRight gets direction 1 and sprite fan_right, 70 units right of FanButtonUp.
			GameObject fan = Button<UISprite>("FanButton" + directions[i], fanPanel, new Vector3(i * 70, 0, 0), "fan_" + directions[i].ToLower());
			fan.tag = "FanButton";
			UIButtonFanMessage fanMessage = fan.AddComponent<UIButtonFanMessage>();
			fanMessage.element = PlacerBehaviour.Element.Fan;
			fanMessage.direction = i;
			fanMessage.functionName = "FanSelected";
		}

		GameObject undoPanel = Make("UndoPanel", ui, new Vector3(-400, 300, 0));
		Button<UISprite>("UndoButton", undoPanel, Vector3.zero, "undo");
		GameObject hint = Button<UISprite>("HintButton", undoPanel, new Vector3(80, 0, 0), "hint");
		hint.AddComponent<SolutionToggle>();
		cameraController.hintButton = hint;

		Message(Button<UISprite>("MenuButton", ui, new Vector3(450, 330, 0), "menu"), controller, "MenuClicked");
		// The pause menu starts at y 800 and the crash panel at y 500, both beyond the top edge of
		// a screen under 1000 pixels high with one unit a pixel.
		GameObject pauseMenu = Make("PauseMenu", ui, new Vector3(0, 800, 0));
		Sprite<UISlicedSprite>(pauseMenu, "pause_menu_bg");
		Message(Button<UISprite>("ResumeButton", pauseMenu, new Vector3(0, 40, 0), "resume"), controller, "ResumeClicked");
		Message(Button<UISprite>("QuitButton", pauseMenu, new Vector3(0, -40, 0), "quit"), controller, "QuitClicked");

		GameObject panel = Make("CrashPanel", ui, new Vector3(0, 500, 0));
		panel.AddComponent<BoxCollider>();
		CrashPanel crashPanel = panel.AddComponent<CrashPanel>();
		crashPanel.messageLabel = Make("CrashLabel", panel, Vector3.zero).AddComponent<UILabel>();
		crashPanel.button = Make("FocusButton", panel, new Vector3(150, 0, 0));
		Sprite<UISprite>(crashPanel.button, "focus");
		crashPanel.messageDropClip = Clip("message_drop");

		// The XPlay device's parts.
		GameObject xPlay = Make("XPlay", null, Vector3.zero);
		cameraController.xPlaySwitcher = xPlay.AddComponent<XPlayGameInputSwitch>();
		GameObject xPlayTile = Make("XPlayTileHilight", xPlay, Vector3.zero);
		xPlayTile.AddComponent<MeshRenderer>();
		GameObject xPlayControls = Make("XPlayControlHilight", ui, new Vector3(0, -330, 0));
		XPlayTutorialControlHilight controlHilight = xPlayControls.AddComponent<XPlayTutorialControlHilight>();
		// One hilight per member of XPlayTutorialControlHilight.Button, in the order Enum.GetNames
		// returns them, so buttonHilights[i] belongs to the i-th name. Names are lowercased for
		// the sprite, e.g. DPad gives xplay_dpad, and the hilights are 50 units apart.
		string[] buttons = System.Enum.GetNames(typeof(XPlayTutorialControlHilight.Button));
		controlHilight.buttonHilights = new GameObject[buttons.Length];
		for (int i = 0; i < buttons.Length; i++)
		{
			controlHilight.buttonHilights[i] = Make("XPlay" + buttons[i], xPlayControls, new Vector3(i * 50, 0, 0));
			Sprite<UISprite>(controlHilight.buttonHilights[i], "xplay_" + buttons[i].ToLower());
		}

		// The tutorial and what it shows.
		GameObject arrow = Make("ButtonArrow", ui, Vector3.zero);
		TweenPosition arrowBob = arrow.AddComponent<TweenPosition>();
		arrowBob.style = UITweener.Style.PingPong;
		TweenScale arrowPulse = arrow.AddComponent<TweenScale>();
		arrowPulse.style = UITweener.Style.PingPong;
		arrowPulse.from = new Vector3(72f, 69f, 0f);
		arrowPulse.to = new Vector3(80f, 77f, 0f);
		Sprite<UISprite>(Make("ButtonArrowSprite", arrow, Vector3.zero), "arrow");

		GameObject text = Make("TextTopDisplay", ui, new Vector3(0, 80, 0));
		text.AddComponent<BoxCollider>();
		TweenPosition textSlide = text.AddComponent<TweenPosition>();
		textSlide.duration = 0.5f;
		// The text display's slide is built disabled, with a 0.5-second duration and no from or
		// to; PositionTweenQueue is the component handed the label, character sprite and close
		// button.
		textSlide.enabled = false;
		PositionTweenQueue queue = text.AddComponent<PositionTweenQueue>();
		queue.label = Make("TextLabel", text, Vector3.zero).AddComponent<UILabel>();
		queue.characterSprite = Sprite<UISprite>(Make("CharacterSprite", text, new Vector3(-300, 0, 0)), "");
		queue.closeButton = Make("CloseButton", text, new Vector3(300, 0, 0));
		Sprite<UISprite>(queue.closeButton, "close");

		GameObject tileHilight = Make("TileHilight", null, Vector3.zero);
		GameObject marker = Make("TileMarker", tileHilight, new Vector3(0, 1.5f, 0));
		marker.AddComponent<MeshRenderer>();
		Bob(marker);
		TileHilightBehaviour tileHilightBehaviour = tileHilight.AddComponent<TileHilightBehaviour>();
		tileHilightBehaviour.arrow = Make("TileArrow", tileHilight, new Vector3(0, 2.5f, 0));
		tileHilightBehaviour.arrow.AddComponent<MeshRenderer>();

		// Tutorial is given every object its steps show or hide; its Start hides them again, which
		// is why they are all built active here.
		Tutorial tutorial = Make("Tutorial", null, Vector3.zero).AddComponent<Tutorial>();
		tutorial.buttonArrow = arrow;
		tutorial.fanPanel = fanPanel;
		tutorial.modePanel = modePanel;
		tutorial.undoPanel = undoPanel;
		tutorial.textTopDisplay = text;
		tutorial.tileHilight = tileHilight;
		tutorial.grid = gridBehavior;
		tutorial.xPlayTileHilight = xPlayTile.AddComponent<XPlayTileHilight>();
		tutorial.xPlayControlHilight = controlHilight;

		// The game's music; the menu's is kept from the level map.
		GameObject gameMusic = Make("BackgroundMusicGame", null, Vector3.zero);
		LoopAtSpecificTimeGame gameLoop = gameMusic.AddComponent<LoopAtSpecificTimeGame>();
		gameLoop.musicFiles = new[] { "game_music_1", "game_music_2" };
		// musicFiles and timeIndexes pair by index: game_music_1 with 62 and game_music_2 with 48.
		// The two sources made below get no clip here.
		gameLoop.timeIndexes = new[] { 62f, 48f };
		for (int i = 0; i < 2; i++)
			Make("GameMusicSource" + (i + 1), gameMusic, Vector3.zero).AddComponent<AudioSource>();

		// Services and debug tools.
		Make("Analytics", null, Vector3.zero).AddComponent<Analytics>();
		Make("DebugSettings", null, Vector3.zero).AddComponent<DebugSettings>();
		GameObject audioButton = Make("AudioButton", ui, new Vector3(-450, 330, 0));
		audioButton.AddComponent<BoxCollider>();
		audioButton.AddComponent<AudioButton>().soundOffSprite = Sprite<UISprite>(Make("SoundOff", audioButton, Vector3.zero), "sound_off");
		GameObject audioTest = Make("AudioTest", null, Vector3.zero);
		audioTest.AddComponent<AudioSource>();
		AudioTest tester = audioTest.AddComponent<AudioTest>();
		tester.clip1 = Clip("test1");
		tester.clip2 = Clip("test2");

		// NGUI's own widgets.
		UITexture background = Make("Background", ui, new Vector3(-512, 384, 10)).AddComponent<UITexture>();
		// The background's texture is 256 by 128. At (-512, 384) it sits at the top-left corner of
		// a 1024 by 768 view, and at z 10 it is farther from the UI camera at z -10 than the
		// widgets at z 0.
		background.material = new Material { name = "background", mainTexture = new Texture { name = "background", width = 256, height = 128 } };
		GameObject atlas = Make("Atlas", ui, Vector3.zero);
		UITiledSprite tiled = Make("TiledBorder", ui, new Vector3(-200, 200, 0)).AddComponent<UITiledSprite>();
		tiled.atlas = atlas.AddComponent<UIAtlas>();
		tiled.material = new Material { name = "atlas", mainTexture = new Texture { name = "atlas", width = 64, height = 64 } };
		// mInner marks a 32 by 32 region inside the 64 by 64 atlas texture, and the scale of 100
		// by 70 sets the border's size in UI units.
		tiled.mInner = new Rect(0, 0, 32, 32);
		tiled.transform.localScale = new Vector3(100, 70, 1);
		GameObject viewport = Make("ViewportCamera", ui, Vector3.zero);
		viewport.AddComponent<Camera>();
		UIViewport uiViewport = viewport.AddComponent<UIViewport>();
		uiViewport.sourceCamera = uiCamera;
		// The viewport's corners are (-200, 200) and (200, -100) under UI Root, a region 400 wide
		// and 300 high, and sourceCamera is the UI camera built above.
		uiViewport.topLeft = Make("ViewportTopLeft", ui, new Vector3(-200, 200, 0)).transform;
		uiViewport.bottomRight = Make("ViewportBottomRight", ui, new Vector3(200, -100, 0)).transform;
	}
}

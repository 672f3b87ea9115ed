using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// The game's two scenes, built in code as Unity builds them from the scene files: the objects,
/// their components and the inspector fields. Blocks lie on a 6 x 6 board of 4.1-unit cells.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// A block's centre lies on whole multiples of half a cell. Cell (col, row) is centred at (col
	/// * 4.1, row * 4.1), with row 0 at the bottom.
	/// </summary>
	const float Cell = 4.1f;
	/// <summary>
	/// Walls and the destination stay on layer 0, so a ray limited to this layer passes through
	/// them.
	/// </summary>
	const int BlockLayer = 8;

	/// <summary>Per level: each block's name, axis, first column and row, and length in cells.</summary>
	static readonly (string name, ObjectType type, int col, int row, int length)[][] LevelBlocks = {
		new[] { ("MainBox", ObjectType.Horizontal, 0, 3, 2), ("Car1", ObjectType.Vertical, 3, 2, 2), ("Car2", ObjectType.Vertical, 4, 3, 2), ("Car3", ObjectType.Horizontal, 3, 0, 2) },
		new[] { ("MainBox", ObjectType.Horizontal, 1, 3, 2), ("Car1", ObjectType.Vertical, 4, 3, 3), ("Car2", ObjectType.Horizontal, 0, 5, 3) },
		new[] { ("MainBox", ObjectType.Horizontal, 0, 3, 2), ("Car1", ObjectType.Vertical, 2, 3, 2), ("Car2", ObjectType.Vertical, 5, 0, 3) },
	};

	public static void Splash()
	{
		Transform canvas = Make("Canvas", null).transform;
		SimpleHideSplash splash = Make("Splash", null).AddComponent<SimpleHideSplash>();
		splash.overlay = Make("Overlay", canvas).AddComponent<Image>();
		splash.loading = Make("Loading", canvas, false);
		// Button makes the object active, so the Start button is hidden only after its listener is
		// wired.
		splash.startButton = Button("Start", canvas, splash.OnStartButtonClicked);
		splash.startButton.SetActive(false);

		Make("Ads", null).AddComponent<AdvertisementsManager>().AdMobInterstitialID_1 = "ca-app-pub-0000000000000000/0000000001";

		LocalNotification notification = Make("Notification", null).AddComponent<LocalNotification>();
		notification.gameName = "Block Puzzle";
		notification.descriptionText = "A new puzzle is waiting for you.";
	}

	public static void Game()
	{
		// The Rate and MoreApps store links carry these two values.
		Application.identifier = "com.example.blockpuzzle";
		Application.companyName = "Example Puzzle Games";

		GameObject cam = Make("Main Camera", null);
		// 2.5 cells (10.25) puts the camera over the middle of the board, whose cell centres run
		// from 0 to 20.5. At z = -10 the ray starts in front of every box, and no box reaches past
		// -2.05.
		cam.transform.position = new Vector3(2.5f * Cell, 2.5f * Cell, -10);
		cam.AddComponent<Camera>();
		// Touches test only layer 8, the blocks.
		cam.AddComponent<TouchManager>().layerMask = 1 << BlockLayer;
		cam.AddComponent<ObjectMover>();

		GameObject game = Make("Game", null);
		GameManager manager = game.AddComponent<GameManager>();
		LevelManager levelManager = game.AddComponent<LevelManager>();
		SoundManager sound = game.AddComponent<SoundManager>();
		ButtonHandler buttons = game.AddComponent<ButtonHandler>();
		LayoutManager layout = game.AddComponent<LayoutManager>();
		RateMe rate = game.AddComponent<RateMe>();
		rate.privacyPolicy = "https://example.com/privacy-policy";
		game.AddComponent<Screenshots>();
		buttons._gameManager = manager;
		buttons.soundManager = sound;
		levelManager._camera = cam;

		Transform canvas = Make("Canvas", null).transform;
		Transform start = (layout.StartScreen = buttons.StartScreen = Make("StartScreen", canvas)).transform;
		Button("Play", start, buttons.OnButtonPlay);
		Button("HowToUse", start, buttons.OnButtonHowToUse);
		Button("Rate", start, rate.OnButton_Rate);
		Button("MoreApps", start, rate.OnButton_MoreApps);
		Button("PrivacyPolicy", start, rate.PrivacyPolicy);
		sound.soundButton = Button("Sound", start, buttons.OnButtonSound);
		sound.soundButton.AddComponent<Image>();
		sound.soundOn = new Sprite { name = "sound on" };
		sound.soundOff = new Sprite { name = "sound off" };
		sound.musicSource = game.AddComponent<AudioSource>();
		sound.soundSource = game.AddComponent<AudioSource>();
		sound.click = new AudioClip { name = "click" };
		sound.homeMusic = new AudioClip { name = "home music" };
		sound.gameMusic1 = new AudioClip { name = "game music 1" };
		sound.gameMusic2 = new AudioClip { name = "game music 2" };
		sound.gameMusic3 = new AudioClip { name = "game music 3" };
		sound.gameMusic4 = new AudioClip { name = "game music 4" };

		Transform selection = (layout.LevelSelectionScreen = buttons.LevelSelectionScreen = Make("LevelSelectionScreen", canvas, false)).transform;
		Button("SelectionHome", selection, buttons.OnButtonHome);
		Sprite star = new Sprite { name = "star" }, starBackground = new Sprite { name = "star background" };
		// There is one button per level, in LevelBlocks order, so index i of Levels and of
		// manager.levels name the same level.
		levelManager.Levels = new GameObject[LevelBlocks.Length];
		for (int i = 0; i < LevelBlocks.Length; i++)
		{
			// This is declared inside the loop so each handler captures its own name. Capturing i
			// would give every button the value i has after the loop.
			string levelName = "Level" + i;
			// The button is named by the zero-based index, and its label shows i + 1.
			GameObject levelButton = levelManager.Levels[i] = Button(i.ToString(), selection, () => buttons.OnLevelPress(levelName));
			Make("Lock", levelButton.transform);
			Make("Text", levelButton.transform, false).AddComponent<Text>().text = (i + 1).ToString();
			Transform stars = Make("Stars", levelButton.transform).transform;
			for (int s = 1; s <= 3; s++)
				Make("Star" + s, stars).AddComponent<Image>().sprite = starBackground;
			DisplayLevelStars display = levelButton.AddComponent<DisplayLevelStars>();
			display.stars = star;
			display.stars_bg = starBackground;
		}

		Transform inGame = (buttons.InGameUI = Make("InGameUI", canvas, false)).transform;
		manager.LabelLevelName = Make("LevelLabel", inGame);
		manager.LabelLevelName.AddComponent<Text>().text = "Level: 1";
		buttons.labelMoves = manager.LabelMoves = Make("MovesLabel", inGame);
		manager.LabelMoves.AddComponent<Text>().text = "Moves: 0";
		Button("Back", inGame, buttons.OnButtonInGameBack);
		Button("Reset", inGame, buttons.OnButtonInGameReset);
		Button("Undo", inGame, buttons.OnButtonInGameUndo);

		Transform exit = (buttons.ExitMenu = Make("ExitMenu", canvas, false)).transform;
		Button("Yes", exit, buttons.OnButtonExitYes);
		Button("No", exit, buttons.OnButtonExitNo);

		Transform complete = (levelManager.levelCompleteScreen = buttons.LevelCompleteScreen = Make("LevelCompleteScreen", canvas, false)).transform;
		manager.nextButton = Button("Next", complete, buttons.OnButtonNext);
		Button("CompleteReset", complete, buttons.OnButtonLevelCompleteReset);
		Button("CompleteBack", complete, buttons.OnButtonLevelCompleteBack);
		Button("CompleteHome", complete, buttons.OnButtonHome);
		manager.stars = new GameObject[3];
		manager.labels = new GameObject[3];
		string[] praise = { "Good", "Great", "Excellent" };
		for (int s = 0; s < 3; s++)
		{
			manager.stars[s] = Make("Star" + (s + 1), complete);
			// Praise labels start hidden; label s belongs with star s + 1.
			manager.labels[s] = Make(praise[s], complete, false);
			manager.labels[s].AddComponent<Text>().text = praise[s] + "!";
		}

		buttons.LevelBackGround = Make("LevelBackGround", canvas, false);
		Transform howTo = (buttons.HowToUsePanel = Make("HowToUsePanel", canvas, false)).transform;
		Button("HowToUseBack", howTo, buttons.OnButtonBackHowToUse);
		buttons.spriteBackGround = Make("SpriteBackGround", canvas);

		// Levels live outside the canvas, under a hidden parent, and each one starts inactive.
		Transform levels = (levelManager.gameLevels = buttons.GameLevels = Make("GameLevels", null, false)).transform;
		manager.levels = new Transform[LevelBlocks.Length];
		for (int i = 0; i < LevelBlocks.Length; i++)
		{
			Transform level = manager.levels[i] = Make("Level" + i, levels, false).transform;
			// The walls ring the board one cell outside it, on columns -1 and 6 and rows -1 and 6.
			Box("WallLeft", level, "Background", -1, -1, 1, 8);
			Box("WallBottom", level, "Background", 0, -1, 6, 1);
			Box("WallTop", level, "Background", 0, 6, 6, 1);
			// The right wall skips row 3, where the Destination sits. Every level puts MainBox on
			// row 3.
			Box("WallRight", level, "Background", 6, -1, 1, 4);
			Box("WallRightTop", level, "Background", 6, 4, 1, 3);
			Box("Destination", level, "Destination", 6, 3, 1, 1).AddComponent<DestinationObject>();
			foreach (var block in LevelBlocks[i])
			{
				bool horizontal = block.type == ObjectType.Horizontal;
				// A horizontal block spans length columns and a vertical one spans length rows;
				// its tag is the axis name.
				GameObject box = Box(block.name, level, block.type.ToString(), block.col, block.row, horizontal ? block.length : 1, horizontal ? 1 : block.length);
				box.layer = BlockLayer;
				DragableObject dragable = box.AddComponent<DragableObject>();
				dragable.objectType = block.type;
				// The flag is set by name, so each level's target block must be named MainBox.
				dragable.masterBox = block.name == "MainBox";
			}
		}
	}

	static GameObject Make(string name, Transform parent, bool active = true)
	{
		GameObject o = new GameObject(name);
		// The parent is set before SetActive so that activeInHierarchy already sees it.
		o.transform.parent = parent;
		o.SetActive(active);
		return o;
	}

	static GameObject Button(string name, Transform parent, UnityAction onClick)
	{
		GameObject o = Make(name, parent);
		o.AddComponent<Button>().onClick.AddListener(onClick);
		return o;
	}

	/// <summary>A box collider over whole cells, from its first column and row.</summary>
	static GameObject Box(string name, Transform level, string tag, int col, int row, int width, int height)
	{
		GameObject o = Make(name, level);
		o.tag = tag;
		// This is the box's centre. Example: width 2 at column 0 gives (0 + 0.5) * 4.1 = 2.05, and
		// a width-1 box sits on its column's centre.
		o.transform.position = new Vector3((col + (width - 1) / 2f) * Cell, (row + (height - 1) / 2f) * Cell, 0);
		// The box is one cell deep on z, so a ray along z from the camera crosses every box.
		o.AddComponent<BoxCollider>().size = new Vector3(width * Cell, height * Cell, Cell);
		return o;
	}
}

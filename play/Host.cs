// The console host: the engine's host part that Unity's player and the game's scene files do. It
// builds each scene's objects in code, runs frames, and takes commands from standard input.
using System;
using ChartboostSDK;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
	// Radii of the colliders: the cat sweeps the screen in 72 frames, and a block passes within
	// reach of it for 2 × (Body + Reach) / 0.05 = 80 frames, so a cat steered meets each wave.
	const float Body = 0.6f, Reach = 1.4f, Tail = 0.4f;

	/// <summary>
	/// Frames advance only through wait and click commands, so nothing runs between input lines;
	/// the loop ends at the end of input.
	/// </summary>
	public static void Main()
	{
		Start();
		string line;
		while ((line = Console.ReadLine()) != null)
			Command(line);
	}

	/// <summary>
	/// Registers the scene builders and loads boot.
	/// </summary>
	public static void Start()
	{
		// The boot scene holds only AutoStart; BootLoadsTheTitle expects one frame to bring the
		// title scene.
		Engine.Scenes["boot"] = () => new GameObject("AutoStart").AddComponent<AutoStart>();
		Engine.Scenes["title"] = Title;
		Engine.Scenes["main"] = Game;
		// The relay keeps its Text on its own object, so its log is read as the Text of "CBScene".
		Engine.Scenes["CBScene"] = () =>
		{
			GameObject relay = new GameObject("CBScene");
			relay.AddComponent<CBScene>().Log = relay.AddComponent<Text>();
		};
		Engine.Load("boot");
	}

	public static void Command(string line)
	{
		// A limit of 2 keeps everything after the first space as one argument. An empty line
		// leaves words[0] empty and ends up as an unknown command, and so does a wait whose count
		// does not parse; a negative count runs no frames.
		string[] words = line.Trim().Split(' ', 2);
		int frames;
		if (words[0] == "wait" && words.Length == 2 && int.TryParse(words[1], out frames))
			for (int i = 0; i < frames; i++)
				Engine.Frame();
		else if (words[0] == "click" && words.Length == 2)
			Click(words[1]);
		else if (line.Trim() == "closead")
			Chartboost.closeInterstitial();
		else if (line.Trim() == "show")
			Show();
		else
			Console.WriteLine("unknown command: " + line);
	}

	/// <summary>
	/// A press takes one frame; a button that is not interactable ignores it.
	/// </summary>
	static void Click(string name)
	{
		// Find sees only active objects, so a button under an inactive parent such as DeathMenu
		// reports "no active button".
		GameObject g = GameObject.Find(name);
		Button button = g == null ? null : g.GetComponent<Button>();
		if (button == null)
			Console.WriteLine("no active button: " + name);
		else if (button.interactable)
			button.onClick();
		// The frame runs even when nothing was pressed; a scene load asked for by the press takes
		// effect at its end, so the new scene is in place once click returns.
		Engine.Frame();
	}

	static void Show()
	{
		Console.WriteLine("scene " + Application.loadedLevelName);
		foreach (GameObject g in Engine.Active())
		{
			Text text = g.GetComponent<Text>();
			Image image = g.GetComponent<Image>();
			Button button = g.GetComponent<Button>();
			// Newlines in a text are escaped so that each object stays on one output line.
			Console.WriteLine("  " + g.name + " " + g.transform.position
				+ (text == null ? "" : " text \"" + text.text.Replace("\n", "\\n") + "\"")
				+ (image == null ? "" : " sprite " + (image.sprite == null ? "none" : image.sprite.name))
				+ (button == null ? "" : " interactable " + button.interactable));
		}
		Console.WriteLine("Score {0} HiScore {1} Combo {2} GameSpeed {3} ContinuePoint {4} SoundOn {5} Cat_Dead {6} CBFlug {7}",
			StaticValue.Score, StaticValue.HiScore, StaticValue.Combo, StaticValue.GameSpeed,
			StaticValue.ContinuePoint, StaticValue.SoundOn, StaticValue.Cat_Dead, StaticValue.CBFlug);
	}

	static void Title()
	{
		GameObject logo = new GameObject("Logo");
		logo.AddComponent<Image>();
		ImageLocalizing localizing = logo.AddComponent<ImageLocalizing>();
		localizing.UsingSprites[0] = Art("logo");
		localizing.UsingSprites[10] = Art("logo_en");
		GameObject mascot = new GameObject("Mascot");
		mascot.AddComponent<Animator>();
		mascot.AddComponent<TestAnime>();
		new GameObject("Chartboost_kai").AddComponent<CBdeleter>();
		// One spawner per band: Up takes the small block and the other the big one; the title test
		// expects small clones at y 1 to 3.5 and big ones at −3.5 to −1.
		foreach (bool up in new[] { true, false })
		{
			Spawner spawner = new GameObject("Spawner").AddComponent<Spawner>();
			spawner.Up = up;
			spawner.SpawnPrefab = up ? Block("SmallBlock", 2, "In") : Block("BigBlock", 1, "In");
		}
		Press<ButtonManager>("Start", null, b => b.MoveScene("main")).ButtonCode = "Start";
		ButtonManager info = Press<ButtonManager>("Info", null, b => b.Action());
		info.ButtonCode = "Info";
		// The panel is a root of its own, and InfoExit sits under it, so hiding the panel hides
		// its exit too. Deactivating it inside the builder sends no OnDisable, since Tree does
		// nothing while Engine.building, and Load's OnEnable pass then skips it as not live.
		GameObject panel = new GameObject("InfoPanel");
		info.UsingGameObject[0] = panel;
		ButtonManager exit = Press<ButtonManager>("InfoExit", panel, b => b.Action());
		exit.ButtonCode = "InfoExit";
		exit.UsingGameObject[0] = info.gameObject;
		exit.UsingGameObject[1] = panel;
		panel.SetActive(false);
		Mute();
	}

	static void Game()
	{
		GameObject sound = new GameObject("Sound");
		AudioSource bgm = sound.AddComponent<AudioSource>();
		bgm.clip = Clip("bgm");
		SoundMng soundMng = sound.AddComponent<SoundMng>();
		soundMng.BgmSource = bgm;
		soundMng.bomb = Clip("bomb");
		soundMng.InClip = Clip("in");
		soundMng.hyoro = Clip("hyoro");
		soundMng.CountSet = Clip("countset");
		soundMng.CountGo = Clip("countgo");

		GameObject cat = new GameObject("Cat");
		cat.transform.position = new Vector3(-2, 0, 0);
		cat.AddComponent<Collider2D>().radius = Body;
		Animator animator = cat.AddComponent<Animator>();
		animator.state = "Base Layer.neko2_walk";
		animator.events["Base Layer.attack"] = "PlaySoundByun";
		animator.events["Base Layer.zuza"] = "PlaySoundHyoro";
		CatController controller = cat.AddComponent<CatController>();
		controller.SoundManager = soundMng;
		GameObject tail = new GameObject("Tail", cat);
		// Tail is a child, so this world position is stored as an offset of −0.8 from the cat and
		// the tail follows the cat; as they share a root, Contacts never pairs the two.
		tail.transform.position = new Vector3(-2.8f, 0, 0);
		tail.AddComponent<Collider2D>().radius = Tail;
		catcol tailCol = tail.AddComponent<catcol>();
		// TriggerName is the name that Block gives the dog's child collider; the dog test expects
		// a dog that reaches the tail to kill the cat.
		tailCol.TriggerName = "Out";
		tailCol.SendMes = "OutProcess";

		SpawnerYoYo spawner = new GameObject("Spawner").AddComponent<SpawnerYoYo>();
		spawner.G_DB_Small = Block("SmallBlock", 2, "In");
		spawner.BigBlockPrefab = Block("BigBlock", 1, "In");
		spawner.DogPrefab = Block("Dog", 0, "Out");

		GameObject counter = new GameObject("Counter");
		counter.AddComponent<Image>();
		GameObject count = new GameObject("CounterText", counter);
		count.AddComponent<Text>();
		startCounter counting = count.AddComponent<startCounter>();
		counting.count3Sprite = Art("count3");
		counting.count2Sprite = Art("count2");
		counting.count1Sprite = Art("count1");
		counting.soundManager = soundMng;

		controller.PointDraw = Label("Score");
		controller.Log = Label("Log");
		getfps debug = Label("Debug").gameObject.AddComponent<getfps>();
		debug.FpsText = debug.GetComponent<Text>();
		// For Press<Image>, T is the Image that Press has just added, so the lambda ignores it and
		// steers the cat through the captured controller.
		Press<Image>("Up", null, i => controller.SetUp(true));
		Press<Image>("Down", null, i => controller.SetUp(false));
		Mute();

		GameObject menu = new GameObject("DeathMenu");
		controller.RestartButton = menu;
		Press<Image>("Restart", menu, i => controller.Restart());
		foreach (string code in new[] { "Continue", "Continue2" })
		{
			ButtonManager button = Press<ButtonManager>(code, menu, b => b.MoveScene("this"));
			button.ButtonCode = code;
			GameObject left = new GameObject(code + "Count", button.gameObject);
			left.AddComponent<Image>();
			button.UsingGameObject[0] = left;
			button.UsingSprites[2] = Art("count3");
			button.UsingSprites[3] = Art("count2");
			button.UsingSprites[4] = Art("count1");
			button.UsingSprites[10] = Art("on");
			button.UsingSprites[11] = Art("off");
		}
		Press<ButtonManager>("Retry", menu, b => b.MoveScene("this")).ButtonCode = "Retry";
		Press<ButtonManager>("Top", menu, b => b.MoveScene("title")).ButtonCode = "Top";
		Press<moveScene>("Replay", menu, m => m.moveEvent("replay"));
		Press<moveScene>("Again", menu, m => m.moveEvent("continue"));
		moveScene ad = Press<moveScene>("AdPlay", menu, m => m.move("main"));
		ad.IFLoadScene = "main";
		ad.LoadSceneAfterLoadedAd = "CBScene";
		// The menu is inactive once the scene is built, so its buttons can't be clicked until
		// something activates it.
		menu.SetActive(false);
	}

	/// <summary>
	/// A button: an Image, a Button whose press calls the component T, and T.
	/// </summary>
	static T Press<T>(string name, GameObject parent, Action<T> press) where T : Component, new()
	{
		GameObject g = new GameObject(name, parent);
		g.AddComponent<Image>();
		Button button = g.AddComponent<Button>();
		// Looking first keeps T from being added twice when it is a component that Press adds
		// itself, such as Image.
		T component = g.GetComponent<T>() ?? g.AddComponent<T>();
		button.onClick = () => press(component);
		return component;
	}

	static void Mute()
	{
		MuteButtonChange mute = Press<MuteButtonChange>("Mute", null, m => m.Change());
		mute.OnSprite = Art("On");
		mute.Off = Art("Off");
	}

	/// <summary>
	/// A block or dog prefab: a DodgeBlock with one child collider, In or Out.
	/// </summary>
	static GameObject Block(string name, int type, string child)
	{
		// Prefab takes the object out of the scene's roots, so the prefab itself never runs or
		// collides; Instantiate copies it along with its child.
		GameObject block = Engine.Prefab(name);
		block.AddComponent<DodgeBlock>().type = type;
		// The collider sits on the child, so OnTriggerEnter2D goes to the child object named In or
		// Out and to the object it meets, not to the DodgeBlock.
		new GameObject(child, block).AddComponent<Collider2D>().radius = Reach;
		return block;
	}

	static Text Label(string name)
	{
		return new GameObject(name).AddComponent<Text>();
	}

	static Sprite Art(string name)
	{
		// Each call makes a new sprite, so the tests compare sprites by name.
		return new Sprite { name = name };
	}

	static AudioClip Clip(string name)
	{
		return new AudioClip { name = name };
	}
}

// The example that plays Unity's part: it builds each level's objects with the game's scripts on them, sends the
// scripts their messages frame by frame, and takes typed commands (clicks, taps, the back key) from standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public class Example
{
	/// <summary>
	/// Each Frame moves the game clock on by this much, so Wait(settle) runs about twenty frames
	/// and a WaitForSeconds(0.3) resumes about six frames after it starts.
	/// </summary>
	public const float frameTime = 0.05f;

	// After every command frames run for this long, so that a click's animations and short waits settle.
	public const float settle = 1f;

	/// <summary>
	/// The order matters: a team index kept in PlayerPrefs selects the same entry here, in flags
	/// and in uniforms, so index 1 is Germany everywhere.
	/// </summary>
	public static readonly string[] teams = { "Brazil", "Germany", "Italy", "Spain", "France", "England", "Argentina", "Netherlands", "Portugal", "Uruguay" };

	/// <summary>
	/// Static field initializers run in textual order, so teams must stay declared above this line
	/// or Textures would read a null array.
	/// </summary>
	static Texture2D[] flags = Textures("flag_"), uniforms = Textures("uniform_");

	/// <summary>
	/// Every button of every level gets these same two clips, so printed "sound: click" lines from
	/// different buttons cannot be told apart.
	/// </summary>
	static AudioClip click = new AudioClip("click"), swipe = new AudioClip("swipe");

	public string level;

	/// <summary>
	/// Objects that have had Start. HashSet.Add is true only the first time, so each object gets
	/// Start once, on the first frame it is active in the hierarchy.
	/// </summary>
	HashSet<GameObject> started = new HashSet<GameObject>();

	/// <summary>
	/// The windows are created before the buttons of a level, because Menu and PlayBack copy these
	/// fields into each button when it is built.
	/// </summary>
	GameObject pointed, loading, settingWindow, helpWindow, creditWindow;

	/// <summary>
	/// Button sets gui, normal and selected as a side effect, so Menu, PlayBack and Chooser read
	/// the values of the button just made.
	/// </summary>
	GUITexture gui;

	Texture2D normal, selected;

	/// <summary>
	/// Gui uses this to give each GUITexture its own row; Load resets it.
	/// </summary>
	int slot;

	/// <summary>
	/// Application and Time are static, so each new Example resets platform, quit and clock;
	/// PlayerPrefs keep their values.
	/// </summary>
	public Example(bool android)
	{
		Application.platform = android ? RuntimePlatform.Android : RuntimePlatform.LinuxPlayer;
		Application.quit = false;
		Time.time = 0f;
	}

	public static void Main(string[] args)
	{
		Example example = new Example(args.Contains("--android"));
		example.Load("0");
		example.Wait(settle);
		string line;
		while (!Application.quit && (line = Console.ReadLine()) != null)
		{
			example.Command(line);
		}
	}

	public void Command(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// the command word and how many words the line holds
		switch (words.FirstOrDefault() + words.Length)
		{
		case "hover2":
			Hover(words[1]);
			break;
		case "click2":
			Click(words[1]);
			break;
		case "back1":
			Back();
			break;
		case "wait2":
			Wait(float.Parse(words[1], CultureInfo.InvariantCulture));
			break;
		case "pref3":
			PlayerPrefs.SetInt(words[1], int.Parse(words[2]));
			break;
		case "look1":
			Look();
			break;
		default:
			Console.WriteLine("commands: hover NAME, click NAME, back, wait SECONDS, pref KEY VALUE, look");
			break;
		}
		// The settle time runs after every command, the usage text included.
		Wait(settle);
	}

	// Points at the object: OnMouseExit to the one pointed at before, OnMouseEnter to it.
	public void Hover(string name)
	{
		// Seek returns null for a name that is absent or inactive; nothing is sent then and the
		// pointed object stays as it was.
		GameObject go = Seek(name);
		if (go != null)
		{
			if (pointed != null)
			{
				pointed.SendMessage("OnMouseExit", SendMessageOptions.DontRequireReceiver);
			}
			pointed = go;
			go.SendMessage("OnMouseEnter", SendMessageOptions.DontRequireReceiver);
		}
	}

	// A mouse click; on Android a tap.
	public void Click(string name)
	{
		GameObject go = Seek(name);
		if (go != null && Application.platform == RuntimePlatform.Android)
		{
			Tap(name, TouchPhase.Began);
			Tap(name, TouchPhase.Ended);
		}
		else if (go != null)
		{
			// A real mouse enters before it releases, so OnMouseEnter is sent first unless the
			// object is already pointed at.
			if (go != pointed)
			{
				Hover(name);
			}
			go.SendMessage("OnMouseUp", SendMessageOptions.DontRequireReceiver);
		}
	}

	// One frame of a touch on the object's GUITexture, with the mouse messages that Unity sends for it.
	public void Tap(string name, TouchPhase phase)
	{
		GameObject go = Seek(name);
		// The touch sits at the centre of the object's pixelInset, so a HitTest on that texture
		// succeeds.
		Input.touches = new Touch[] { new Touch { phase = phase, position = go.GetComponent<GUITexture>().pixelInset.center } };
		if (phase == TouchPhase.Began)
		{
			Hover(name);
		}
		else
		{
			go.SendMessage("OnMouseUp", SendMessageOptions.DontRequireReceiver);
			go.SendMessage("OnMouseExit", SendMessageOptions.DontRequireReceiver);
			pointed = null;
		}
		// The touch stays in Input.touches through this frame's Update and is cleared right after
		// it.
		Frame();
	}

	public void Back()
	{
		// The key holds only for the next frame's Update; Frame then resets it to None.
		Input.keyUp = KeyCode.Escape;
		Frame();
	}

	public void Wait(float seconds)
	{
		// Stops early once a script quits, so no frames run after Application.Quit.
		for (float time = 0f; time < seconds && !Application.quit; time += frameTime)
		{
			Frame();
		}
	}

	// Start to the scripts of objects that are new or newly active, Update to the active ones, then the clock,
	// the coroutines and, at the end of the frame, the level that a script asked for.
	public void Frame()
	{
		Send("Start", go => started.Add(go));
		Send("Update", go => true);
		// Input is cleared after Update, so each touch or key lasts exactly one frame.
		Input.touches = new Touch[0];
		Input.keyUp = KeyCode.None;
		// The clock moves before coroutines resume, so a wait that ends at the new time resumes in
		// this frame.
		Time.time += frameTime;
		MonoBehaviour.ResumeCoroutines();
		// A level asked for during the frame is loaded only after every message and coroutine of
		// the old level has run.
		if (Application.levelToLoad != null)
		{
			Load(Application.levelToLoad);
		}
	}

	void Send(string message, Func<GameObject, bool> to)
	{
		// A snapshot, so objects created while messages are sent do not break the loop; they get
		// the message next frame.
		foreach (GameObject go in GameObject.all.ToList())
		{
			if (go.activeInHierarchy && to(go))
			{
				go.SendMessage(message, SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	// Each active object of the level and the texture, text or uniform that it shows.
	public void Look()
	{
		foreach (GameObject go in GameObject.all.Where(go => go.activeInHierarchy))
		{
			// For example a menu button prints "play play": its name and then the name of its
			// GUITexture's texture.
			Console.WriteLine(go.name + string.Concat(go.components.Select(Shows)));
		}
	}

	static string Shows(Component component)
	{
		GUITexture texture = component as GUITexture;
		GUIText text = component as GUIText;
		Renderer renderer = component as Renderer;
		return texture != null ? " " + texture.texture?.name : text != null ? " \"" + text.text + "\"" : renderer != null ? " " + renderer.material.mainTexture?.name : "";
	}

	GameObject Seek(string name)
	{
		GameObject go = GameObject.Find(name);
		if (go == null)
		{
			Console.WriteLine("no active object " + name);
		}
		return go;
	}

	// "0" and "1" are levels 0 (the main menu) and 1 (the match).
	public void Load(string name)
	{
		// Clearing levelToLoad keeps the same request from loading again. An unknown name leaves
		// an empty level.
		GameObject.DestroyAll();
		Application.levelToLoad = null;
		started.Clear();
		pointed = loading = settingWindow = helpWindow = creditWindow = null;
		slot = 0;
		level = name;
		Console.WriteLine("level: " + name);
		switch (name)
		{
		case "0":
			MainMenu();
			break;
		case "selectyourteam":
			SelectYourTeam();
			break;
		case "selectyouroponents":
			SelectYourOponents();
			break;
		case "tournament":
			Tournament();
			break;
		case "1":
			Match();
			break;
		case "moregames":
			loading = Obj("loading", null, false);
			Menu(btns.Back, null);
			break;
		}
	}

	void MainMenu()
	{
		loading = Obj("loading", null, false);
		settingWindow = Obj("setting_window", null, false);
		helpWindow = Obj("help_window", null, false);
		creditWindow = Obj("credit_window", null, false);
		foreach (btns type in new btns[] { btns.Play, btns.Setting, btns.MoreGames, btns.HelpGame, btns.MoreApps, btns.Rateus, btns.Credit, btns.Exit })
		{
			Menu(type, null);
		}
		// These buttons are children of the setting window, so Find and Send reach them only while
		// it is shown.
		PlayBack(Btns.Setting_back, settingWindow);
		PlayBack(Btns.Adsfree, settingWindow);
		Button<deactivate_game>("help_close", helpWindow).gameobject = helpWindow;
		Button<deactivate_game>("credit_close", creditWindow).gameobject = creditWindow;
		Obj("ads_startaps").AddComponent<Startaps>();
		Obj("airpush").AddComponent<Airpush>();
		Script<MusicController>("music", null);
	}

	void SelectYourTeam()
	{
		loading = Obj("loading", null, false);
		Gui(Obj("flag"), null);
		Obj("goalkeeper").AddComponent<Renderer>();
		Text("team_name");
		// Chooser finds "flag", "team_name" and "goalkeeper" by name, so they must be created and
		// active before it.
		Chooser("team_next", btn_Status.Next);
		Chooser("team_back", btn_Status.Back);
		Menu(btns.QuickPlay, null);
		Menu(btns.NewTournament, null);
		Menu(btns.Back, null);
		// The Tournament button is a child of this object, so hiding the object hides the button.
		GameObject buttons = Obj("tournament_btns");
		buttons.AddComponent<Newtournament>().tournament_btns = buttons;
		Menu(btns.Tournament, buttons);
		Obj("ads_startaps").AddComponent<Startaps>();
	}

	void SelectYourOponents()
	{
		loading = Obj("loading", null, false);
		settingWindow = Obj("setting_window", null, false);
		GameObject menu = Obj("selectionmenu");
		// Children of the selection menu, so the tests reach them as "selectionmenu/player" and
		// "selectionmenu/opponent".
		GUITexture player = Gui(Obj("player", menu), null), opponent = Gui(Obj("opponent", menu), null);
		player.gameObject.AddComponent<Animation>();
		opponent.gameObject.AddComponent<Animation>();
		// One button per click_statess value, named by it, such as "p_up" and "op_down".
		foreach (click_statess type in Enum.GetValues(typeof(click_statess)))
		{
			TeamSelectScreen button = Button<TeamSelectScreen>(type.ToString(), null);
			button.BtnType = type;
			button.playerflages_guitexture = player;
			button.oppontflages_guitexture = opponent;
			button.flages_texture2d = flags;
			button.click_BtnSound = click;
			button.swipeSound = swipe;
		}
		Obj("goalkeeper").AddComponent<Renderer>();
		Text("team_name");
		// Button creates the object named "flag" here, and Chooser's Find("flag") then returns
		// that same object.
		Chooser("flag", btn_Status.Next);
		PlayBack(Btns.Play, null);
		PlayBack(Btns.Back, null);
	}

	void Tournament()
	{
		loading = Obj("loading", null, false);
		settingWindow = Obj("setting_window", null, false);
		matchwith1 fixtures = Obj("fixtures").AddComponent<matchwith1>();
		fixtures.flages_texture2d = flags;
		fixtures.teams_name = teams;
		fixtures.winner_team_name = new string[4];
		// Rounds makes four of each, named round1_ to round4_, such as "round2_opponent_flag".
		fixtures.playerflages_guitexture = Rounds("player_flag", name => Gui(Obj(name), null));
		fixtures.player_team_text = Rounds("player_name", Text);
		fixtures.oppontflages_guitexture = Rounds("opponent_flag", name => Gui(Obj(name), null));
		fixtures.oppont_team_text = Rounds("opponent_name", Text);
		fixtures.Status_winer = Rounds("result", Text);
		fixtures.checkBox = Rounds("tick", name => Obj(name, null, false));
		fixtures.frame = Rounds("frame", name => Obj(name, null, false));
		PlayBack(Btns.Play, null);
		PlayBack(Btns.Back, null);
	}

	// Level 1, of which this project holds only the stage music, the loading screen and a window.
	void Match()
	{
		Script<StageMusic>("stage", null);
		Loading screen = Obj("loading").AddComponent<Loading>();
		screen.Player = Obj("player");
		screen.Oponenet = Obj("opponent");
		GameObject window = Obj("window");
		Button<deactivate>("close", window).gameobject = window;
	}

	void Menu(btns type, GameObject parent)
	{
		// Lower-cased, so btns.MoreGames is the object "moregames".
		mainmenu button = Button<mainmenu>(type.ToString().ToLower(), parent);
		button.btnsType = type;
		button.btn_gui = gui;
		button.btn_nrml_txture = normal;
		button.btn_slctr_txture = selected;
		button.click_btnsSound = click;
		button.swipeSound = swipe;
		button.loading = loading;
		button.setting_window = settingWindow;
		button.creditgobj = creditWindow;
		button.Help_obj = helpWindow;
	}

	void PlayBack(Btns type, GameObject parent)
	{
		menu_play_back button = Button<menu_play_back>(type.ToString().ToLower(), parent);
		button.BtnType = type;
		button.level_guitexture = gui;
		// The normal texture comes first, the selected one second.
		button.level_tex2d = new Texture2D[] { normal, selected };
		button.click_BtnSound = click;
		button.loading = loading;
		button.Setting_window = settingWindow;
	}

	// The player's team shown in the level's "flag", "goalkeeper" and "team_name".
	void Chooser(string name, btn_Status status)
	{
		FlagChooser button = Button<FlagChooser>(name, null);
		button.Btn_Status = status;
		button.btn_GUI = gui;
		button.normal_texture = normal;
		button.selector_texture = selected;
		button.flag_GUI = GameObject.Find("flag").GetComponent<GUITexture>();
		button.flag_texture = flags;
		button.flag_text = GameObject.Find("team_name").GetComponent<GUIText>();
		button.flag_name = teams;
		button.Goalkeeper = GameObject.Find("goalkeeper");
		button.uniform_Texture = uniforms;
		button.click_btnsSound = click;
	}

	T Button<T>(string name, GameObject parent) where T : Component, new()
	{
		// The normal texture is named like the object and the other gets "_selected", so the
		// "play" button shows "play" or "play_selected".
		normal = new Texture2D(name);
		selected = new Texture2D(name + "_selected");
		T script = Script<T>(name, parent);
		gui = Gui(script.gameObject, normal);
		return script;
	}

	T Script<T>(string name, GameObject parent) where T : Component, new()
	{
		GameObject go = Obj(name, parent);
		// Each script object has an AudioSource before its script, so the script's audio property
		// finds it from the start.
		go.AddComponent<AudioSource>();
		return go.AddComponent<T>();
	}

	GameObject Obj(string name, GameObject parent = null, bool active = true)
	{
		GameObject go = new GameObject(name, parent);
		// An inactive object and all its children are skipped by Find, Look and the frame's
		// messages.
		go.active = active;
		return go;
	}

	// Each GUITexture at its own place on the screen.
	GUITexture Gui(GameObject go, Texture2D texture)
	{
		GUITexture shown = go.AddComponent<GUITexture>();
		shown.texture = texture;
		// Rows are 40 pixels apart: the third texture of a level gets y 80 and its centre is at
		// (50, 95).
		shown.pixelInset = new Rect(0f, 40f * slot++, 100f, 30f);
		return shown;
	}

	GUIText Text(string name)
	{
		return Obj(name).AddComponent<GUIText>();
	}

	static T[] Rounds<T>(string part, Func<string, T> make)
	{
		return Enumerable.Range(1, 4).Select(round => make("round" + round + "_" + part)).ToArray();
	}

	static Texture2D[] Textures(string prefix)
	{
		return teams.Select(team => new Texture2D(prefix + team)).ToArray();
	}
}

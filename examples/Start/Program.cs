// The host's part for the menu scene "Menu": what the Unity editor's scene and inspector held (the
// objects, their components and public fields, a plain layout on 1280x800 and blank clips), then
// frames stepped from typed commands: click X Y, key NAME, wait SECONDS.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public static class Program {
	/// <summary>
	/// Counts of entries already printed from EngineHost's Logged, Played, Opened and Loaded lists,
	/// so that Print shows only what is new since the last frame.
	/// </summary>
	static int logged, played, opened, loaded;

	static void Main() {
		Open();
		// One frame runs Awake, Start and OnGUI, so the first Print shows the menu as it is drawn.
		EngineHost.Step();
		Print();
		string line;
		// The quit check comes before the read, so a frame that calls Application.Quit ends the
		// loop without waiting for more input.
		while (!EngineHost.QuitCalled && (line = Console.ReadLine()) != null) {
			// Dropping empty entries lets repeated spaces between words still give three words for
			// a click.
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			Console.WriteLine("> " + line);
			// Invariant culture makes "640.5" read as a decimal point whatever the machine's
			// locale.
			if (words.Length == 3 && words[0] == "click" && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float x)
				&& float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out float y)) {
				EngineHost.Click(x, y);
			} else if (words.Length == 2 && words[0] == "key" && Enum.TryParse(words[1], true, out KeyCode key) && key != KeyCode.None) {
				// The press and the release fall in two separate frames, one Step each.
				EngineHost.Key(key, true);
				EngineHost.Key(key, false);
			} else if (words.Length == 2 && words[0] == "wait" && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float s) && s >= 0) {
				// Run steps ceil(s / FrameStep - 1e-4) frames: wait 1 gives 50 frames at 0.02, and
				// wait 0 gives none but still prints.
				EngineHost.Run(s);
			} else {
				Console.WriteLine("can't read that line; commands: click X Y, key NAME, wait SECONDS");
				// An unread line skips Print, so no screen is printed for it.
				continue;
			}
			Print();
		}
	}

	/// <summary>
	/// Builds the menu scene, and builds it again whenever the game loads "Menu", as Unity does from
	/// the scene file.
	/// </summary>
	public static void Open() {
		// Reset clears Scenes and SceneLoaded, so both must be set after this call.
		EngineHost.Reset("Menu");
		// Debug lines are not written as they happen; Print shows them from Logged instead.
		EngineHost.Echo = false;
		// A scene's index is its place in this list: "Menu" is 0, "L01" is 1 and "MainMenu" is 11.
		EngineHost.Scenes = new List<string> { "Menu", "L01", "L02", "L03", "L04", "L05", "L06", "L07", "L08", "L09", "L10", "MainMenu" };
		// Step destroys every root object that is not a prefab before calling this, so loading
		// "Menu" starts from an empty scene.
		EngineHost.SceneLoaded = scene => {
			if (scene == "Menu") {
				BuildMenuScene();
			}
		};
		BuildMenuScene();
	}

	static void Print() {
		Console.WriteLine("screen (" + Application.loadedLevelName + "):");
		// Drawn is cleared before each frame's OnGUI, so this lists only what the last frame drew.
		foreach (EngineHost.Control c in EngineHost.Drawn) {
			Console.WriteLine("  " + c);
		}
		Since(EngineHost.Logged, ref logged, "log: ");
		Since(EngineHost.Played, ref played, "sound: ");
		Since(EngineHost.Opened, ref opened, "link opened: ");
		Since(EngineHost.Loaded, ref loaded, "scene loaded: ");
		if (EngineHost.QuitCalled) {
			Console.WriteLine("  quit");
		}
	}

	static void Since(List<string> list, ref int seen, string label) {
		for (; seen < list.Count; seen++) {
			Console.WriteLine("  " + label + list[seen]);
		}
	}

	static GUIStyle Style(string name) {
		// EngineHost.Draw records the style's name, which is how printed controls show which
		// button is which.
		return new GUIStyle { name = name };
	}

	static GameObject Screen(string name, bool active) {
		var g = new GameObject(name);
		g.AddComponent<AudioSource>();
		g.AddComponent<AudioListener>();
		// The scripts on an inactive screen get no Awake, Start or Update until it is set active.
		g.SetActive(active);
		return g;
	}

	public static void BuildMenuScene() {
		var click = new AudioClip("button click");
		GameObject menu = Screen("Main Menu", true);
		GameObject picker = Screen("Level Menu", false);
		GameObject loading = Screen("Loading", false);
		GameObject exit = Screen("Exit", false);
		GameObject tutorial = Screen("Tutorial", false);

		var m = menu.AddComponent<Main_MenuCameraControl>();
		m.level_Menu = picker;
		m.Tutorial_Menu = tutorial;
		m.exit = exit;
		m.buttonsound = click;
		m.Background = Style("background"); m.bg_pos = new Rect(0, 0, 1280, 800);
		m.Title = Style("title"); m.t_pos = new Rect(340, 40, 600, 150);
		m.Play_btn = Style("Play"); m.pb_pos = new Rect(460, 230, 360, 117);
		m.RateUs_btn = Style("Rate Us"); m.rs_pos = new Rect(460, 370, 360, 117);
		m.MoreGames_btn = Style("More Games"); m.mgb_pos = new Rect(460, 510, 360, 117);
		// Sound and Sound Off share one rect, so both buttons sit on the same spot.
		m.Sound_btn = Style("Sound"); m.sb_pos = new Rect(880, 650, 360, 117);
		m.SoundOff_btn = Style("Sound Off"); m.sbo_pos = new Rect(880, 650, 360, 117);

		var l = picker.AddComponent<Level_Menu>();
		l.menu = menu;
		l.Loadingmenu = loading;
		l.buttonsound = click;
		l.MainBackground = Style("background"); l.mbg_pos = new Rect(0, 0, 1280, 800);
		l.Background = Style("level panel"); l.bg_pos = new Rect(140, 80, 1000, 640);
		l.MainMenu_btn = Style("Main Menu"); l.mm_pos = new Rect(540, 680, 200, 60);
		string[] words = { "One", "Two", "Three", "Four", "Five", "Six", "Seven", "Eight", "Nine", "Ten" };
		for (int i = 1; i <= 10; i++) {
			// Five columns 200 apart and rows 250 apart: level 7 gives (6 % 5, 6 / 5) = (1, 1), so
			// x = 370 and y = 410.
			var at = new Rect(170 + (i - 1) % 5 * 200, 160 + (i - 1) / 5 * 250, 181, 150);
			Set(l, "lvl" + i + "_btn", Style("Level " + i));
			Set(l, "b" + i + "_pos", at);
			Set(l, "point" + i, Style("Level " + i + " points"));
			// The points label starts 160 below the button's top, which is 10 below its 150
			// height.
			Set(l, "p" + i + "_pos", new Rect(at.x, at.y + 160, 181, 30));
			// Level 1 has no lock; for i = 2 the fields are "levelTwoLock" and "LvlTwopos", and
			// each lock takes its button's rect.
			if (i > 1) {
				Set(l, "level" + words[i - 1] + "Lock", Style("Level " + i + " lock"));
				Set(l, "Lvl" + words[i - 1] + "pos", at);
			}
		}

		var s = loading.AddComponent<LoadingScreen>();
		s.Background = Style("loading background"); s.bg_pos = new Rect(0, 0, 1280, 800);
		s.Bar = Style("bar"); s.bar_pos = new Rect(300, 600, 680, 40);
		// Each of the five bar segments starts with zero size, 5 and 4 pixels inside the bar's
		// corner.
		s.Bar1 = Style("bar 1"); s.bar1_pos = new Rect(305, 604, 0, 0);
		s.Bar2 = Style("bar 2"); s.bar2_pos = new Rect(305, 604, 0, 0);
		s.Bar3 = Style("bar 3"); s.bar3_pos = new Rect(305, 604, 0, 0);
		s.Bar4 = Style("bar 4"); s.bar4_pos = new Rect(305, 604, 0, 0);
		s.Bar5 = Style("bar 5"); s.bar5_pos = new Rect(305, 604, 0, 0);
		s.Bullet = Style("bullet"); s.b_pos = new Rect(300, 560, 40, 20);

		var e = exit.AddComponent<Exit>();
		e.menu = menu;
		e.Background = Style("exit background"); e.bg_pos = new Rect(0, 0, 1280, 800);
		e.exit = Style("Exit the game?"); e.e_pos = new Rect(340, 200, 600, 200);
		e.yes = Style("Yes"); e.y_pos = new Rect(400, 450, 200, 100);
		e.No = Style("No"); e.n_pos = new Rect(680, 450, 200, 100);

		var t = tutorial.AddComponent<tutor>();
		t.menu = menu;
		t.buttonsound = click;
		t.tutorial = Style("tutorial"); t.t_pos = new Rect(0, 0, 1280, 800);
		t.Back_btn = Style("Main Menu"); t.bb_pos = new Rect(540, 700, 200, 60);
	}

	/// <summary>
	/// Sets a public field by name, as the inspector does for the level picker's forty of them.
	/// </summary>
	static void Set(object target, string field, object value) {
		// GetField finds only public fields, so a misspelt name returns null and SetValue then
		// throws.
		target.GetType().GetField(field).SetValue(target, value);
	}
}

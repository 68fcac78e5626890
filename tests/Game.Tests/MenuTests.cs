/*
 * Drives the menu and screen scripts by clicking rectangles and pressing keys through the engine
 * host. Checks look at active flags, PlayerPrefs, audio volume, time scale and the host's records
 * of opened links, played clips, loaded scenes, log lines and quit requests. Most tests use a
 * setup helper that assigns button rectangles and steps once so Start runs, then click Top, Middle
 * or Bottom. Delays are pinned by running the engine just short of and just past the expected
 * wait, such as 0.9 then 0.2 seconds for one second.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Jobs 1 to 11: the IMGUI menus, the uGUI main menu, the back key, the intro, and the mission
/// complete, pause and death screens.
/// </summary>
public class MenuTests {
	/// <summary>
	/// The three button rectangles shared from Scene, plus a fourth to the right for the main
	/// menu's sound buttons.
	/// </summary>
	static readonly Rect Top = Scene.Top, Middle = Scene.Middle, Bottom = Scene.Bottom;
	static readonly Rect Right = new Rect(700, 100, 200, 100);

	/// <summary>
	/// Both sound rectangles sit on Right, so one click hits whichever sound button is showing.
	/// </summary>
	static Main_MenuCameraControl MainMenu(out GameObject picker, out GameObject exit) {
		var m = Scene.Screen<Main_MenuCameraControl>("Main Menu");
		m.level_Menu = picker = Scene.Obj("Level Menu", active: false);
		m.exit = exit = Scene.Obj("Exit", active: false);
		m.pb_pos = Top;
		m.rs_pos = Middle;
		m.mgb_pos = Bottom;
		m.sb_pos = m.sbo_pos = Right;
		EngineHost.Step();
		return m;
	}

	[Fact]
	public void MainMenuPlayShowsThePickerAfterOneSecond() {
		Scene.Fresh();
		MainMenu(out GameObject picker, out _);
		// Play waits one second: the picker is hidden at 0.9 seconds and shown at 1.1.
		Scene.Click(Top);
		EngineHost.Run(0.9f);
		Assert.False(picker.activeSelf);
		EngineHost.Run(0.2f);
		Assert.True(picker.activeSelf);
	}

	[Fact]
	public void MainMenuRateUsAndMoreGamesOpenTheirLinksAfterOneSecond() {
		Scene.Fresh();
		MainMenu(out _, out _);
		// Both clicks only schedule their links; nothing opens until the one-second delay passes,
		// and the rate link opens first.
		Scene.Click(Middle);
		Scene.Click(Bottom);
		Assert.Empty(EngineHost.Opened);
		EngineHost.Run(1.1f);
		Assert.Equal(2, EngineHost.Opened.Count);
		Assert.Contains("details?id=", EngineHost.Opened[0]);
		Assert.Contains("developer?id=", EngineHost.Opened[1]);
	}

	[Fact]
	public void MainMenuSoundButtonMutesAndTheSoundOffButtonUnmutes() {
		Scene.Fresh();
		Main_MenuCameraControl m = MainMenu(out _, out _);
		// Muting sets volume 0 and collapses the sound button to width 0, so the next click on the
		// same rectangle hits the sound-off button, which restores volume 1 and width 360.
		Scene.Click(Right);
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal(0, m.sb_pos.width);
		Scene.Click(Right);
		Assert.Equal(1, AudioListener.volume);
		Assert.Equal(360, m.sb_pos.width);
	}

	[Fact]
	public void MainMenuStartPicksTheSoundOffButtonWhenMuted() {
		Scene.Fresh();
		// Volume is already 0 before Start runs, so Start hides the sound button and sizes the
		// sound-off one to 360.
		AudioListener.volume = 0;
		Main_MenuCameraControl m = MainMenu(out _, out _);
		Assert.Equal(0, m.sb_pos.width);
		Assert.Equal(360, m.sbo_pos.width);
	}

	[Fact]
	public void MainMenuEscapeShowsTheExitPromptAndHidesTheMenu() {
		Scene.Fresh();
		Main_MenuCameraControl m = MainMenu(out _, out GameObject exit);
		// Escape going down shows the exit prompt and deactivates the menu.
		EngineHost.Key(KeyCode.Escape, true);
		Assert.True(exit.activeSelf);
		Assert.False(m.gameObject.activeSelf);
	}

	static Exit ExitPrompt(out GameObject menu) {
		Scene.Fresh();
		menu = Scene.Obj("Main Menu");
		var e = Scene.Screen<Exit>("Exit");
		e.menu = menu;
		e.y_pos = Top;
		e.n_pos = Middle;
		EngineHost.Step();
		return e;
	}

	[Fact]
	public void ExitHidesTheMenuAndYesSavesAndQuits() {
		ExitPrompt(out GameObject menu);
		// Starting the prompt alone hides the menu; yes then stores 2 under Menu and requests a
		// quit.
		Assert.False(menu.activeSelf);
		Scene.Click(Top);
		Assert.Equal(2, PlayerPrefs.GetInt("Menu"));
		Assert.True(EngineHost.QuitCalled);
	}

	[Fact]
	public void ExitNoShowsTheMenuAndHidesItself() {
		Exit e = ExitPrompt(out GameObject menu);
		Scene.Click(Middle);
		EngineHost.Step();
		Assert.True(menu.activeSelf);
		Assert.False(e.gameObject.activeSelf);
		Assert.False(EngineHost.QuitCalled);
	}

	/// <summary>
	/// Buttons 1, 2, 3 and 10 are each 181 wide at x 0, 200, 400 and 600. A click clip is assigned
	/// so the played list shows when a button ran.
	/// </summary>
	static Level_Menu Picker(out GameObject menu, out GameObject loading) {
		var l = Scene.Screen<Level_Menu>("Level Menu");
		l.menu = menu = Scene.Obj("Main Menu");
		l.Loadingmenu = loading = Scene.Obj("Loading", active: false);
		l.buttonsound = new AudioClip("click");
		l.b1_pos = new Rect(0, 0, 181, 100);
		l.b2_pos = new Rect(200, 0, 181, 100);
		l.b3_pos = new Rect(400, 0, 181, 100);
		l.b10_pos = new Rect(600, 0, 181, 100);
		l.mm_pos = Bottom;
		EngineHost.Step();
		return l;
	}

	[Fact]
	public void LevelOnePlaysTheClickThenShowsLoadingAndLoadsL01() {
		Scene.Fresh();
		Level_Menu l = Picker(out GameObject menu, out GameObject loading);
		Assert.False(menu.activeSelf);
		// Level one plays the click at once, shows loading between 1.1 and 1.3 seconds and loads
		// L01 only 0.2 later, by which point the picker is off.
		EngineHost.Click(50, 50);
		Assert.Equal(new[] { "click" }, EngineHost.Played);
		EngineHost.Run(1.1f);
		Assert.False(loading.activeSelf);
		EngineHost.Run(0.2f);
		Assert.True(loading.activeSelf);
		Assert.Empty(EngineHost.Loaded);
		EngineHost.Run(0.2f);
		Assert.Equal(new[] { "L01" }, EngineHost.Loaded);
		Assert.False(l.gameObject.activeSelf);
	}

	[Fact]
	public void ALockedLevelReadsLockedAndItsButtonDoesNothing() {
		Scene.Fresh();
		Picker(out _, out GameObject loading);
		// No LevelTwo key is set, so button two is labelled Locked with zero width, and a click at
		// its centre plays, shows and loads nothing.
		EngineHost.Control level2 = EngineHost.Drawn.Single(c => c.Kind == "Button" && c.Rect.x == 200);
		Assert.Equal("Locked", level2.Text);
		Assert.Equal(0, level2.Rect.width);
		EngineHost.Click(250, 50);
		EngineHost.Run(1.5f);
		Assert.Empty(EngineHost.Played);
		Assert.False(loading.activeSelf);
		Assert.Empty(EngineHost.Loaded);
	}

	[Fact]
	public void ALevelOpensOnlyWhenItsKeyHoldsItsOwnNumber() {
		Scene.Fresh();
		// A key opens a level only when it holds that level's number, so LevelThree = 2 stays
		// locked while LevelTen = 10 opens L10.
		PlayerPrefs.SetInt("LevelThree", 2);
		PlayerPrefs.SetInt("LevelTen", 10);
		Picker(out _, out _);
		Assert.Equal("Locked", EngineHost.Drawn.Single(c => c.Kind == "Button" && c.Rect.x == 400).Text);
		EngineHost.Click(650, 50);
		EngineHost.Run(1.5f);
		Assert.Equal(new[] { "L10" }, EngineHost.Loaded);
	}

	[Fact]
	public void PickerMainMenuRestoresTimeAndLoadsMenu() {
		Scene.Fresh("L03");
		// Time is frozen before the picker starts; the main menu button sets time scale back to 1
		// at once and loads Menu after the delay.
		Time.timeScale = 0;
		Picker(out _, out _);
		Scene.Click(Bottom);
		Assert.Equal(1, Time.timeScale);
		EngineHost.Run(1.3f);
		Assert.Equal(new[] { "Menu" }, EngineHost.Loaded);
	}

	[Fact]
	public void LoadingBarSegmentsAppearOnTheirFramesAndTheBulletSpeedsUp() {
		Scene.Fresh();
		var s = Scene.Screen<LoadingScreen>("Loading");
		float[] widths = new float[8], xs = new float[8];
		// Over frames 1 to 7 the five bar widths sum to 0, 183, 534, 1018, 1575, 1575 and 2244
		// (index 0 unused), so segments appear on frames 2, 3, 4, 5 and 7.
		for (int frame = 1; frame <= 7; frame++) {
			EngineHost.Step();
			widths[frame] = s.bar1_pos.width + s.bar2_pos.width + s.bar3_pos.width + s.bar4_pos.width + s.bar5_pos.width;
			xs[frame] = s.b_pos.x;
		}
		Assert.Equal(new float[] { 0, 0, 183, 534, 1018, 1575, 1575, 2244 }, widths);
		EngineHost.Run(1);
		// The bullet travels further in the second second than in the first, so its speed grows.
		float step1 = s.b_pos.x - xs[7];
		EngineHost.Run(1);
		Assert.True(s.b_pos.x - xs[7] - step1 > step1);
	}

	[Fact]
	public void TutorialHidesTheMenuAndItsMainMenuButtonBringsItBack() {
		Scene.Fresh();
		GameObject menu = Scene.Obj("Main Menu");
		var t = Scene.Screen<tutor>("Tutorial");
		t.menu = menu;
		t.bb_pos = Top;
		EngineHost.Step();
		// Starting the tutorial hides the menu, and its button brings the menu back after one
		// second and hides the tutorial.
		Assert.False(menu.activeSelf);
		Scene.Click(Top);
		EngineHost.Run(0.9f);
		Assert.False(menu.activeSelf);
		EngineHost.Run(0.2f);
		Assert.True(menu.activeSelf);
		Assert.False(t.gameObject.activeSelf);
	}

	/// <summary>
	/// Every public GameObject field gets a hidden object named after it. The ten locks start
	/// visible so that Start's hiding shows which levels are open.
	/// </summary>
	static MyMainMenu UguiMenu() {
		var m = Scene.Obj("Canvas").Add<MyMainMenu>();
		foreach (var f in typeof(MyMainMenu).GetFields()) {
			if (f.FieldType == typeof(GameObject)) {
				f.SetValue(m, Scene.Obj(f.Name, active: false));
			}
		}
		for (int i = 0; i < 10; i++) {
			m.btnLock[i] = Scene.Obj("Lock " + (i + 1));
		}
		EngineHost.Step();
		return m;
	}

	[Fact]
	public void UguiMenuStartHidesUnlockedLocksAndLevelButtonsLoadTheirScene() {
		Scene.Fresh();
		PlayerPrefs.SetInt("LevelTwo", 2);
		PlayerPrefs.SetInt("LevelFive", 4);
		MyMainMenu m = UguiMenu();
		// Only lock two is hidden: LevelTwo holds 2, while LevelFive holds 4 rather than 5, so
		// lock five stays.
		Assert.Equal(new[] { true, false, true, true, true }, m.btnLock.Take(5).Select(l => l.activeSelf));
		Assert.Contains("Heyzap: video ad fetched", EngineHost.Logged);
		// Loadlevel7 shows the loading panel, loads L07 and ends by fetching an incentivized ad.
		m.Loadlevel7();
		EngineHost.Step();
		Assert.True(m.LoadLevelPanel.activeSelf);
		Assert.Equal(new[] { "L07" }, EngineHost.Loaded);
		Assert.Equal("Heyzap: incentivized ad fetched", EngineHost.Logged.Last());
	}

	[Fact]
	public void UguiMenuPanelsSoundTutorialAndPages() {
		Scene.Fresh();
		MyMainMenu m = UguiMenu();
		// Escape opens the exit panel and No closes it; play, back and back-yes then leave both
		// the level panel and the back panel hidden.
		EngineHost.Key(KeyCode.Escape, true);
		Assert.True(m.ExitPanel.activeSelf);
		m.btnNo();
		Assert.False(m.ExitPanel.activeSelf);
		m.btnPlay();
		m.backPanel();
		m.backYes();
		Assert.False(m.LevelMenuPanel.activeSelf || m.BackPanel.activeSelf);
		// With the sound-on button showing, the first btnSound sets volume 1 and shows the
		// sound-off button, and the second sets volume 0.
		m.SoundOnButton.SetActive(true);
		m.btnSound();
		Assert.Equal(1, AudioListener.volume);
		Assert.True(m.SoundOffButton.activeSelf);
		m.btnSound();
		Assert.Equal(0, AudioListener.volume);
		m.btnTutorialOn();
		Assert.True(m.TutorialPanel.activeSelf);
		m.btnTutorialOff();
		// Each LevelSelection call pages forward: the first shows page 1, and the second shows
		// page 2 and hides page 1.
		m.LevelSelection();
		Assert.True(m.LevelMenu1.activeSelf);
		m.LevelSelection();
		Assert.True(m.LevelMenu2.activeSelf && !m.LevelMenu1.activeSelf);
		m.btnRate("market://rate");
		Assert.Equal(new[] { "market://rate" }, EngineHost.Opened);
		m.btnYes();
		Assert.True(EngineHost.QuitCalled);
	}

	[Fact]
	public void BackKeyReleasedQuitsWhenNoAdTakesIt() {
		Scene.Fresh();
		Scene.Obj("Back").Add<StartAppBackPlugin>();
		// Pressing back loads an ad without quitting; the quit only comes when the key is
		// released.
		EngineHost.Key(KeyCode.Escape, true);
		Assert.Contains("StartApp: ad loaded", EngineHost.Logged);
		Assert.False(EngineHost.QuitCalled);
		EngineHost.Key(KeyCode.Escape, false);
		Assert.True(EngineHost.QuitCalled);
	}

	/// <summary>
	/// Gives each public GameObject field an object named after it, with only cam1 and mercides1
	/// starting active.
	/// </summary>
	static CameraControl Intro() {
		var c = Scene.Obj("Plane").Add<CameraControl>();
		foreach (var f in typeof(CameraControl).GetFields().Where(f => f.FieldType == typeof(GameObject))) {
			f.SetValue(c, Scene.Obj(f.Name, active: f.Name == "cam1" || f.Name == "mercides1"));
		}
		return c;
	}

	[Fact]
	public void IntroCamerasFollowTheTimeline() {
		Scene.Fresh("Intro");
		CameraControl c = Intro();
		// Run times add up: cam2 by 10.1 seconds, cam3 with convoy and helis by 15.1, cam4 without
		// helis by 18.6, cam6 by 37.0 and explosion by 39.2.
		EngineHost.Run(10.1f);
		Assert.True(c.cam2.activeSelf && !c.cam1.activeSelf);
		EngineHost.Run(5);
		Assert.True(c.cam3.activeSelf && c.Convey.activeSelf && c.Heli1.activeSelf && c.Heli2.activeSelf);
		EngineHost.Run(3.5f);
		Assert.True(c.cam4.activeSelf && !c.Heli1.activeSelf && !c.Heli2.activeSelf);
		EngineHost.Run(18.4f);
		Assert.True(c.cam6.activeSelf && !c.explode.activeSelf);
		EngineHost.Run(2.2f);
		Assert.True(c.explode.activeSelf && c.mercides1.activeSelf);
		// By 39.4 seconds mercides2 has replaced mercides1 and cam6 is off; by 44.6, cam7 is on
		// and the convoy and mercides2 are hidden.
		EngineHost.Run(0.2f);
		Assert.True(c.mercides2.activeSelf && !c.mercides1.activeSelf && !c.cam6.activeSelf);
		EngineHost.Run(5.2f);
		Assert.True(c.cam7.activeSelf && !c.Convey.activeSelf && !c.mercides2.activeSelf);
	}

	[Fact]
	public void ATapSkipsTheIntroToCam7() {
		Scene.Fresh("Intro");
		CameraControl c = Intro();
		var tap = Scene.Obj("Tap").Add<ScreenTap>();
		tap.cam0 = Scene.Obj("cam0");
		tap.cam1 = c.cam1; tap.cam2 = c.cam2; tap.cam3 = c.cam3; tap.cam4 = c.cam4; tap.cam5 = c.cam5; tap.cam6 = c.cam6; tap.cam7 = c.cam7;
		tap.convey = c.Convey;
		EngineHost.Run(16);
		// At 16 seconds the skip prompt is the only control drawn.
		Assert.Equal("Tap to Skip..", EngineHost.Drawn.Single().Text);
		EngineHost.Touch(TouchPhase.Began);
		// A touch disables the intro script and jumps to cam7, hiding cam3, the convoy and cam0;
		// the timeline no longer brings cam4 up afterwards.
		Assert.False(c.enabled);
		Assert.True(c.cam7.activeSelf && !c.cam3.activeSelf && !c.Convey.activeSelf && !tap.cam0.activeSelf);
		EngineHost.Run(5);
		Assert.False(c.cam4.activeSelf);
	}

	static MissionComplete Complete(string level, out GameObject loading) {
		Scene.Fresh(level);
		// A Player object exists before the screen starts, so Start can find it.
		Scene.Obj("Player");
		var m = Scene.Screen<MissionComplete>("Mission Complete");
		m.Controls = Scene.Obj("Controls");
		m.LoadingMenu = loading = Scene.Obj("Loading", active: false);
		m.Success = new AudioClip("success");
		m.ntb_pos = Top;
		m.rtb_pos = Middle;
		m.mm_pos = Bottom;
		EngineHost.Step();
		return m;
	}

	[Fact]
	public void MissionCompleteNextUnlocksAndLoadsTheNextLevel() {
		MissionComplete m = Complete("L01", out GameObject loading);
		// Start finds the player, plays the success clip, caches a rewarded video and hides the
		// controls.
		Assert.Equal("Player", m.Player.name);
		Assert.Equal(new[] { "success" }, EngineHost.Played);
		Assert.Contains("Chartboost: rewarded video cached for Home Screen", EngineHost.Logged);
		Assert.False(m.Controls.activeSelf);
		// The listener is switched off first to show that next turns it back on along with the
		// loading menu.
		m.GetComponent<AudioListener>().enabled = false;
		Scene.Click(Top, true);
		Assert.True(loading.activeSelf);
		Assert.True(m.GetComponent<AudioListener>().enabled);
		EngineHost.Run(1.3f);
		// After the delay, LevelTwo holds 2 and L02 loads.
		Assert.Equal(2, PlayerPrefs.GetInt("LevelTwo"));
		Assert.Equal(new[] { "L02" }, EngineHost.Loaded);
		Assert.False(m.gameObject.activeSelf);
		Assert.Equal("Heyzap: incentivized ad fetched", EngineHost.Logged.Last());
	}

	[Fact]
	public void MissionCompleteAfterL10GoesToTheMainMenu() {
		// L10 has no next level, so next loads MainMenu.
		Complete("L10", out _);
		Scene.Click(Top, true);
		EngineHost.Run(1.3f);
		Assert.Equal(new[] { "MainMenu" }, EngineHost.Loaded);
	}

	[Fact]
	public void MissionCompleteRestartAndMainMenu() {
		// Restart reloads the current level; on a fresh screen, main menu loads MainMenu and
		// fetches a video ad.
		Complete("L05", out _);
		Scene.Click(Middle, true);
		EngineHost.Run(1.1f);
		Assert.Equal(new[] { "L05" }, EngineHost.Loaded);
		Complete("L05", out _);
		Scene.Click(Bottom, true);
		EngineHost.Run(1.1f);
		Assert.Equal(new[] { "MainMenu" }, EngineHost.Loaded);
		Assert.Equal("Heyzap: video ad fetched", EngineHost.Logged.Last());
	}

	[Fact]
	public void PauseStopsTimeAndResumeGivesTheControlsBack() {
		Scene.Fresh("L02");
		player_button_controls hud = Scene.Player();
		var pause = hud.pause.GetComponent<PauseMenu>();
		EngineHost.Step();
		// The pause button sits at (1220, 60). Pressing it stops time at once, and the pause menu
		// appears on the next frame with the HUD pieces and player controls off.
		EngineHost.Click(1220, 60);
		Assert.Equal(0, Time.timeScale);
		EngineHost.Step();
		Assert.True(pause.gameObject.activeSelf);
		Assert.False(hud.enabled || hud.GetComponent<vp_SimpleCrosshair>().enabled || hud.GetComponent<vp_SimpleHUD>().enabled);
		Assert.False(pause.Player_Controls.activeSelf);
		// Resume restores time and shows an interstitial immediately, then after about 0.12
		// seconds hides the pause menu and re-enables the HUD and controls.
		Scene.Click(Top, true);
		Assert.Equal(1, Time.timeScale);
		Assert.Contains("Heyzap: interstitial ad shown", EngineHost.Logged);
		EngineHost.Run(0.12f);
		Assert.False(pause.gameObject.activeSelf);
		Assert.True(hud.enabled && hud.GetComponent<vp_SimpleCrosshair>().enabled && hud.GetComponent<vp_SimpleHUD>().enabled);
		Assert.True(pause.Player_Controls.activeSelf);
	}

	[Fact]
	public void PauseRestartReloadsTheLevelAndMainMenuLoadsMainMenu() {
		Scene.Fresh("L02");
		player_button_controls hud = Scene.Player();
		EngineHost.Step();
		EngineHost.Click(1220, 60);
		EngineHost.Step();
		// Restart reloads L02; the player is then rebuilt and paused again, and main menu restores
		// time before loading MainMenu.
		Scene.Click(Middle, true);
		EngineHost.Run(1.3f);
		Assert.Equal(new[] { "L02" }, EngineHost.Loaded);
		hud = Scene.Player();
		EngineHost.Step();
		EngineHost.Click(1220, 60);
		EngineHost.Step();
		Scene.Click(Bottom, true);
		Assert.Equal(1, Time.timeScale);
		EngineHost.Run(1.3f);
		Assert.Equal("MainMenu", EngineHost.Loaded.Last());
	}

	[Fact]
	public void DeathScreenHidesTheControlsAndRestartReloadsTheLevel() {
		Scene.Fresh("L04");
		player_button_controls hud = Scene.Player();
		EngineHost.Step();
		// Zeroing health and calling health() raises the death screen, leaving no active Controls
		// object and playing the death clip.
		hud.HealthValue = 0;
		hud.health();
		EngineHost.Step();
		Assert.False(GameObject.Find("Controls"));
		Assert.Equal("death", EngineHost.Played.Last());
		// Restart waits between 1.1 and 1.3 seconds before reloading L04.
		Scene.Click(Top, true);
		EngineHost.Run(1.1f);
		Assert.Empty(EngineHost.Loaded);
		EngineHost.Run(0.2f);
		Assert.Equal(new[] { "L04" }, EngineHost.Loaded);
	}

	[Fact]
	public void DeathScreenRestartWaitsWhileTimeIsStopped() {
		Scene.Fresh("L04");
		player_button_controls hud = Scene.Player();
		EngineHost.Step();
		hud.HealthValue = 0;
		hud.health();
		EngineHost.Step();
		// With time stopped, three seconds of running load nothing, so the wait counts scaled
		// time; once time resumes, the reload follows within 1.3 seconds.
		Time.timeScale = 0;
		Scene.Click(Top, true);
		EngineHost.Run(3);
		Assert.Empty(EngineHost.Loaded);
		Time.timeScale = 1;
		EngineHost.Run(1.3f);
		Assert.Equal(new[] { "L04" }, EngineHost.Loaded);
	}
}

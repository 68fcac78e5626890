/*
 * Drives the start-up menus with clicks on the 1280x800 screen. Play opens the level menu; the
 * level one button runs a loading bar and then loads L01; reloading Menu builds a menu that
 * answers Play again.
 */
using UnityEngine;
using Xunit;

public class StartTests {
	static void Play() {
		Program.Open();
		EngineHost.Step();
		// The Play button's spot; 1.1 s lets the menu change finish.
		EngineHost.Click(640, 280);
		EngineHost.Run(1.1f);
	}

	[Fact]
	public void MenuSceneAnswersPlay() {
		Play();
		Assert.True(GameObject.Find("Level Menu").activeSelf);
		Assert.Null(GameObject.Find("Main Menu"));
	}

	[Fact]
	public void LevelOneShowsTheLoadingBarGrowingBeforeItLoads() {
		Play();
		// The level one button; at 1.24 s bar 1 has reached 183 while bar 2 has not grown.
		EngineHost.Click(250, 230);
		EngineHost.Run(1.24f);
		Assert.Contains(EngineHost.Drawn, c => c.Style == "bar 1" && c.Rect.width == 183);
		Assert.Contains(EngineHost.Drawn, c => c.Style == "bar 2" && c.Rect.width == 0);
		EngineHost.Run(0.06f);
		Assert.Contains(EngineHost.Drawn, c => c.Style == "bar 4" && c.Rect.width == 557);
		Assert.Empty(EngineHost.Loaded);
		EngineHost.Run(0.2f);
		Assert.Equal(new[] { "L01" }, EngineHost.Loaded);
	}

	[Fact]
	public void LoadingMenuAgainBuildsItAgainAndItAnswersPlay() {
		Play();
		EngineHost.Click(640, 710);
		EngineHost.Run(1.3f);
		Assert.Equal(new[] { "Menu" }, EngineHost.Loaded);
		EngineHost.Click(640, 280);
		EngineHost.Run(1.1f);
		Assert.True(GameObject.Find("Level Menu").activeSelf);
	}
}

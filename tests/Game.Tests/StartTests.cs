using UnityEngine;
using Xunit;

public class StartTests {
	[Fact]
	public void MenuSceneAnswersPlay() {
		Scene.Fresh();
		Program.BuildMenuScene();
		EngineHost.Step();
		EngineHost.Click(640, 280);
		EngineHost.Run(1.1f);
		Assert.True(GameObject.Find("Level Menu").activeSelf);
		Assert.Null(GameObject.Find("Main Menu"));
	}
}

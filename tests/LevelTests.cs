using UnityEngine;
using Xunit;

public class LevelTests
{
	[Fact]
	public void BriefingThenGamePlay()
	{
		GameUI ui = Scene.Start(0);
		Scene.Do("wait 0.02");
		Assert.Equal("Level1", ui.levelLabel.text);
		Assert.Equal("Our mission in this level as a paraglide is to reach at the destination carefully!", ui.uiLabel_other.text);
		Assert.False(Scene.Shown("Every_Panel") || Scene.Shown("cMainCamera"));
		Assert.Equal(GlobalScripts.GameState.GameReady, GlobalScripts.gameState);

		Scene.Do("wait 20");
		Assert.Equal(GlobalScripts.GameState.GamePlaying, GlobalScripts.gameState);
		Assert.All(new[] { "Every_Panel", "pauseButton", "radarSystem", "cMainCamera" }, name => Assert.True(Scene.Shown(name), name));
	}
}

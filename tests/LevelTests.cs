/*
 * Checks the level scene as a whole: the briefing handing over to play, which of the shared
 * objects each level shows and follows, the jet's landing handing control back to Man, and the
 * timing of the skid marks.
 */
using System.Linq;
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

	[Theory]
	[InlineData(0, "Man Env1", "Man")]
	[InlineData(1, "Jet gear Env2", "Jet")]
	[InlineData(3, "Man Jet2 Env1", "Man")]
	[InlineData(4, "Man Man2 Env1", "Man2")]
	public void LevelSetup(int level, string active, string followed)
	{
		Scene.Start(level);
		Scene.Do("wait 0.02");
		string[] names = { "Man", "Man2", "Jet", "Jet2", "gear", "Env1", "Env2" };
		// Where keeps the order of names, so the joined string lists the active objects in that
		// fixed order.
		Assert.Equal(active, string.Join(" ", names.Where(Scene.Shown)));
		Assert.Same(GameObject.Find(followed).transform, GameObject.Find("PlayerCam").GetComponent<CameraFollow>().target);
	}

	[Fact]
	public void JetLandingBringsBackMan()
	{
		Scene.Start(1);
		GameObject jet = GameObject.Find("Jet");
		Transform rig = GameObject.Find("PlayerCam").transform;
		Vector3 playerPos = GameObject.Find("PlayerPos").transform.position;
		// hit sends OnCollisionEnter to Jet's scripts with a Collision wrapped around
		// DeadCollider's collider.
		Scene.Do("wait 0.02", "hit Jet DeadCollider");
		Assert.False(jet.GetComponent<Rigidbody>().isKinematic);
		Assert.False(Scene.Shown("Man") || Scene.Shown("ManDest") || Scene.Shown("JoyStick"));
		// The frame before the hit already placed the rig at jet + offset, since level 1 follows
		// the jet.
		Assert.Equal(jet.transform.position + new Vector3(0, 3, -8), rig.position);

		Scene.Do("hit Jet Destination");
		Assert.True(jet.GetComponent<Rigidbody>().isKinematic);
		Assert.True(Scene.Shown("Man") && Scene.Shown("ManDest") && Scene.Shown("JoyStick"));
		GameObject man = GameObject.Find("Man");
		// Man is moved to PlayerPos, (20, 0, 30), at once; the next frame's Update puts the rig at
		// (20, 3, 22).
		Assert.Equal(playerPos, man.transform.position);
		Scene.Do("wait 0.02");
		Assert.Equal(playerPos + new Vector3(0, 3, -8), rig.position);
	}

	[Fact]
	public void SkidMarksShowForFourSeconds()
	{
		Scene.Start(1);
		Scene.Do("wait 1");
		Assert.False(Scene.Shown("skidobjects") || Scene.Shown("SkidSmokes"));
		Scene.Do("click Jet ShowSkidMarks", "wait 0.02");
		Assert.True(Scene.Shown("skidobjects") && Scene.Shown("SkidSmokes"));
		// That is 200 frames; the marks are expected to hide after four seconds and not to return.
		Scene.Do("wait 4");
		Assert.False(Scene.Shown("skidobjects") || Scene.Shown("SkidSmokes"));
		Scene.Do("wait 1");
		Assert.False(Scene.Shown("skidobjects") || Scene.Shown("SkidSmokes"));
	}
}

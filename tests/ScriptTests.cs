/*
 * Drives single scripts through the start's commands: the stunt player's jump and its handover to
 * the joystick, one gate turning once, the island's trigger flags, and PlayerManager passing the
 * jet's cockpit camera to FlightView.
 */
using UnityEngine;
using Xunit;

public class ScriptTests
{
	[Fact]
	public void JumpThenJoystick()
	{
		Scene.Start(0);
		Scene.Do("wait 0.02");
		Assert.True(Scene.Shown("JumpButton"));
		Assert.False(Scene.Shown("JoyStick"));
		GameObject man = GameObject.Find("Man");
		Scene.Do("click Man StartPlayer");
		// StartPlayer moves Man at once, before any frame: 1000 × 0.02 = 20 up and (10 + 500) ×
		// 0.02 = 10.2 forward.
		Assert.Equal(new Vector3(0, 1000 * 0.02f, (10 + 500) * 0.02f), man.transform.position);
		Assert.True(man.GetComponent<Animation>().IsPlaying("walk"));
		Assert.False(Scene.Shown("JumpButton"));
		// The joystick is expected between 1.4 and 1.6 s after the jump.
		Scene.Do("wait 1.4");
		Assert.False(Scene.Shown("JoyStick"));
		Scene.Do("wait 0.2");
		Assert.True(Scene.Shown("JoyStick"));
		Assert.True(man.GetComponent<Animation>().IsPlaying("idle"));

		Scene.Start(4);
		Scene.Do("wait 0.02");
		Assert.True(Scene.Shown("JumpButton1"));
		GameObject man2 = GameObject.Find("Man2");
		Scene.Do("click Man2 StartPlayer");
		Assert.False(Scene.Shown("JumpButton1"));
		// The expected step, 9000 × 0.02 = 180 up, differs from the 1000 that LevelScene gives
		// both men; the tolerance absorbs float error.
		Assert.Equal(9000 * 0.02f, man2.transform.position.y, 0.01);
		Assert.Equal((10 + 7000) * 0.02f, man2.transform.position.z, 0.01);
	}

	[Fact]
	public void OnePressTurnsOneGateOnce()
	{
		Scene.Start(0);
		GateOpener gate = GameObject.Find("Gate").GetComponent<GateOpener>();
		gate.x = 30;
		gate.y = 60;
		// It is named Gate2 so that click Gate reaches only the first gate.
		GateOpener second = new GameObject("Gate2").AddComponent<GateOpener>();
		second.x = 10;
		second.y = 20;
		Scene.Do("wait 0.02", "click Gate OnBtnGate", "wait 0.02");
		Assert.Equal(Quaternion.Euler(30, 0, 60), gate.transform.rotation);
		Assert.Equal(Quaternion.identity, second.transform.rotation);
		// Resetting the rotation and running another frame shows that the press is spent.
		gate.transform.rotation = Quaternion.identity;
		Scene.Do("wait 0.02");
		Assert.Equal(Quaternion.identity, gate.transform.rotation);
	}

	[Fact]
	public void IslandFlags()
	{
		Scene.Start(0);
		Scene.Do("wait 0.02", "enter Island Destination");
		Assert.False(GlobalScripts.island_flag);
		Scene.Do("enter Island DeadCollider");
		Assert.True(GlobalScripts.island_flag);

		Scene.Do("set Denstorny_flag true", "enter Island DeadCollider");
		Assert.False(GlobalScripts.Denstorny_flag);
		Scene.Do("exit Island DeadCollider");
		Assert.True(GlobalScripts.Denstorny_flag);
	}

	[Fact]
	public void PlayerManagerHandsTheCockpitCameraOn()
	{
		Scene.Start(1);
		Camera cockpit = GameObject.Find("Jet").GetComponent<EnemyIndicator>().CockpitCamera;
		Scene.Do("wait 0.02");
		Assert.Equal(new[] { cockpit }, GameObject.Find("PlayerCam").GetComponent<FlightView>().Cameras);

		Scene.Start(1);
		GameObject.Find("Jet").GetComponent<EnemyIndicator>().CockpitCamera = null;
		Scene.Do("wait 0.02");
		Assert.Empty(GameObject.Find("PlayerCam").GetComponent<FlightView>().Cameras);
	}
}

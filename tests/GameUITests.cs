/*
 * Plays one level scene per test through the start's text commands and checks what GameUI shows:
 * timer, panels, time scale, volume, level progress, sounds and the ring pointer. Each test begins
 * with Scene.Start, which clears the scene and GlobalScripts, and every wait runs 0.02-second
 * frames. The first 20 seconds of a level are its briefing, which is why most checks come after a
 * wait of just over 20.
 */
using UnityEngine;
using Xunit;

public class GameUITests
{
	[Fact]
	public void TimerCountsDownBlinksAndEndsTheLevel()
	{
		GameUI ui = Scene.Start(0);
		// That is 1025 frames: after the 20 s briefing, 0.5 s of timeLimit[0] = 60 has run, shown
		// as 00:59 at full alpha.
		Scene.Do("wait 20.5");
		Assert.Equal("00:59", ui.timeUILabel.text);
		Assert.Equal(1, ui.timeUILabel.color.a);

		// At 70.3 s, 60 − 50.3 = 9.7 s remain, shown as 00:09; under ten seconds the label is
		// expected to blink and the warning sound to play.
		Scene.Do("wait 49.8");
		Assert.Equal("00:09", ui.timeUILabel.text);
		float alpha = ui.timeUILabel.color.a;
		Assert.InRange(alpha, 0.2f, 0.8f);
		Assert.True(ui.timeAudioSource.isPlaying);
		Scene.Do("wait 0.3");
		Assert.True(ui.timeUILabel.color.a > alpha);

		Scene.Do("wait 10");
		Assert.Equal("Time Over!", ui.failedText.text);
		Assert.False(ui.timeAudioSource.isPlaying);
		Scene.Do("wait 2.1");
		Assert.True(Scene.Shown("Dead_Panel"));
	}

	[Fact]
	public void PauseAfterTheBriefingAndResume()
	{
		GameUI ui = Scene.Start(0);
		Scene.Do("wait 1", "key Escape");
		Assert.False(Scene.Shown("Pause_Panel"));

		Scene.Do("wait 20", "key Escape");
		Assert.True(Scene.Shown("Pause_Panel"));
		Assert.Equal(ui.uiLabel_other.text, ui.berifLabel.text);
		Assert.False(Scene.Shown("Every_Panel") || Scene.Shown("radarSystem"));
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0, AudioListener.volume);
		// With timeScale 0 each frame's deltaTime is 0, so timeLimit[0], which is the counter
		// itself, holds still.
		float left = ui.timeLimit[0];
		Scene.Do("wait 2");
		Assert.Equal(left, ui.timeLimit[0]);

		// Click sends the message to every MonoBehaviour on UI at once; the wait then runs a frame
		// for its effects.
		Scene.Do("click UI Resume_Button", "wait 0.02");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(1, AudioListener.volume);
		Assert.True(Scene.Shown("Every_Panel") && Scene.Shown("radarSystem"));
		Assert.False(Scene.Shown("Pause_Panel"));
		Assert.True(ui.timeLimit[0] < left);

		Scene.Do("click UI StopFunc", "wait 0.02");
		Assert.True(Scene.Shown("Pause_Panel"));
	}

	[Fact]
	public void GameOverShowsTheDeadPanel()
	{
		Scene.Start(1);
		Scene.Do("wait 20.1", "click UI GameOver", "wait 0.02");
		Assert.True(Scene.Shown("deadCamera") && Scene.Shown("Dead_Panel"));
		Assert.False(Scene.Shown("cMainCamera"));

		Scene.Start(0);
		// Man2 starts hidden, so Find cannot reach its Effect child; the test goes through
		// StuntGameManager and checks activeSelf.
		GameObject effect = GameObject.Find("GameManager").GetComponent<StuntGameManager>().Man2.transform.GetChild(0).gameObject;
		Scene.Do("wait 20.1", "click UI GameOver", "wait 0.02");
		Assert.True(effect.activeSelf);
		// On level 0 the dead panel is expected between 1.9 and 2.1 s after game over, not at once
		// as on level 1.
		Scene.Do("wait 1.9");
		Assert.False(Scene.Shown("Dead_Panel"));
		Scene.Do("wait 0.2");
		Assert.True(Scene.Shown("Dead_Panel"));
	}

	[Fact]
	public void SuccessPanelBlocksThePause()
	{
		Scene.Start(0);
		Scene.Do("wait 20.1", "set Levelsuccesflag true", "wait 0.02");
		Assert.True(Scene.Shown("Succes_Panel"));
		Assert.False(Scene.Shown("LastCompleate_Panel"));
		Assert.Equal(0, Time.timeScale);
		Scene.Do("key Escape");
		Assert.False(Scene.Shown("Pause_Panel"));

		// Level index 4 is the last of the five, which gets LastCompleate_Panel instead.
		Scene.Start(4);
		Scene.Do("wait 20.1", "set Levelsuccesflag true", "wait 0.02");
		Assert.True(Scene.Shown("LastCompleate_Panel"));
		Assert.False(Scene.Shown("Succes_Panel"));
	}

	[Fact]
	public void NextLevelRaisesLevelNumOnlyWhenHigher()
	{
		Scene.Start(1);
		PlayerPrefs.SetInt("level_num", 2);
		Scene.Do("click UI Next_Level");
		Assert.Equal(2, GlobalScripts.CurrLevelIndex);
		Assert.Equal("AllLevels", Application.requestedLevel);
		Assert.Equal(2, PlayerPrefs.GetInt("level_num"));

		// The frame sees the AllLevels load and rebuilds the scene without resetting
		// GlobalScripts, so CurrLevelIndex 2 carries over; level_num rises only when the new index
		// is higher.
		Scene.Do("wait 0.02", "click UI Next_Level");
		Assert.Equal(3, GlobalScripts.CurrLevelIndex);
		Assert.Equal(3, PlayerPrefs.GetInt("level_num"));
	}

	[Fact]
	public void ReplayAndMenuButtons()
	{
		Scene.Start(2);
		Scene.Do("wait 1", "set Levelsuccesflag true", "wait 0.02", "set LanddingSuccesFlag true", "set landdingfindFlag true", "click UI Replay_Button");
		Assert.Equal("Loading", Application.requestedLevel);
		Assert.False(GlobalScripts.Levelsuccesflag || GlobalScripts.LanddingSuccesFlag || GlobalScripts.landdingfindFlag);
		Assert.Equal(2, GlobalScripts.CurrLevelIndex);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(1, AudioListener.volume);

		Scene.Start(2);
		Scene.Do("wait 1", "set Levelsuccesflag true", "wait 0.02", "click UI Main_Button");
		Assert.Equal("LevelSelect", Application.requestedLevel);
		Assert.Equal(1, AudioListener.volume);
		// Program.Frame rebuilds only for AllLevels or Loading, so the frame after LevelSelect is
		// asked for makes Do return false.
		Assert.False(Program.Do("wait 0.02"));

		Scene.Start(2);
		Scene.Do("wait 21", "key Escape", "click UI Menu_Button");
		Assert.Equal(0, Application.requestedLevel);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(1, AudioListener.volume);
	}

	[Fact]
	public void EnemyBarEasesTowardTheHealthLeft()
	{
		GameUI ui = Scene.Start(0);
		Scene.Do("wait 0.02", "set currEnemyHealth 50", "wait 1");
		// The fill starts at 1 and must move but not reach the lower bound within a second, so it
		// eases instead of jumping.
		Assert.InRange(ui.enemy_healthbar.fillAmount, 0.51f, 0.9f);
	}

	[Fact]
	public void GunSound()
	{
		GameUI ui = Scene.Start(0);
		AudioSource source = ui.audio;
		Scene.Do("click UI SoundFunc 1");
		Assert.Same(ui.SoundGun[1], source.clip);
		Assert.True(source.isPlaying);
		Scene.Do("click UI StopSoundFunc 1");
		Assert.False(source.isPlaying);
	}

	[Fact]
	public void RingDirectionAndPasses()
	{
		GameUI ui = Scene.Start(0);
		Scene.Do("wait 20.1");
		Transform ring = GameObject.Find("Gate").transform;
		ui.ShowRingDir(ring, true);
		Assert.True(ui.showRingDirection);
		Assert.Same(ring, ui.aktRingPos);
		ui.ShowRingDir(null, false);
		Assert.False(ui.showRingDirection);
		Assert.Same(ring, ui.aktRingPos);

		ui.ringsRemaining = 4;
		Assert.False(ui.otherAudioSource.isPlaying);
		ui.RingPassed();
		Assert.Equal(3, ui.ringsRemaining);
		Assert.True(ui.otherAudioSource.isPlaying);
	}
}

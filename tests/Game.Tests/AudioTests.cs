/*
 * Drives the booted game through the Run commands, Restart and the direct AudioManager calls, then
 * counts which of the manager's MyAudioSource components are playing a named clip. A clip counts
 * only while its source reports isPlaying, so each check reflects the moment it runs.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Job 25 and 29: music switch and fade, the per-frame sound limit, the on/off switches, the
// PlayMaker actions, and a button's sounds and event.
public class AudioTests : Play
{
	/// <summary>
	/// Only sources on the AudioManager's own object are searched, and a source with no clip never
	/// matches.
	/// </summary>
	static MyAudioSource[] Playing(string clip)
	{
		return Singleton<AudioManager>.Instance.GetComponents<MyAudioSource>().Where(s => s.isPlaying && s.clip != null && s.clip.name == clip).ToArray();
	}

	[Fact]
	public void TheMusicFadesOverToTheNewTrackAndStopsWhenSwitchedOff()
	{
		Run("wait 1");
		Assert.Single(Playing("STAGE_SELECT"));
		Singleton<AudioManager>.Instance.fadeSwitchBGM(BGM_TAG.STAGE_2, 0.5f);
		// Two seconds is well past the 0.5 s fade, so the old track must already be silent.
		Run("wait 2");
		Assert.Empty(Playing("STAGE_SELECT"));
		Assert.Single(Playing("STAGE_2"));
		Singleton<AudioManager>.Instance.setBGMOnOff(false);
		Assert.Empty(Playing("STAGE_2"));
		Assert.False(Singleton<AudioManager>.Instance.isBGMOn());
	}

	[Fact]
	public void TheOptionWindowsSoundSwitchesAreKeptAcrossRuns()
	{
		// Clicking BGMButton in the option window turns only the music off, so after Restart the
		// music is still off and sound effects are still on.
		Run("event STAGESELECT_SCENE/OPTION_BUTTON\nclick BGMButton");
		Assert.False(Singleton<AudioManager>.Instance.isBGMOn());
		Restart();
		Assert.False(Singleton<AudioManager>.Instance.isBGMOn());
		Assert.True(Singleton<AudioManager>.Instance.isSEOn());
	}

	[Fact]
	public void OneSoundPlaysAtMostFiveTimesInAFrame()
	{
		Run("wait 2");
		// All eight calls run in the same frame, since no Run advances time between them.
		for (int i = 0; i < 8; i++) {
			Singleton<AudioManager>.Instance.playSE(SE_TAG.BUTTON_PUSHUP);
		}
		Assert.Equal(5, Playing("BUTTON_PUSHUP").Length);
		// With sound effects switched off, a new playSE must play nothing.
		Singleton<AudioManager>.Instance.setSEOnOff(false);
		Singleton<AudioManager>.Instance.stopAllSE();
		Singleton<AudioManager>.Instance.playSE(SE_TAG.BUTTON_PUSHDOWN);
		Assert.Empty(Playing("BUTTON_PUSHDOWN"));
	}

	[Fact]
	public void TheTitlesStateMachinePlaysItsMusic()
	{
		GameStart.Quit();
		GameStart.Boot();
		Assert.Single(Playing("TITLE"));
	}

	[Fact]
	public void AButtonPlaysItsSoundsAndSendsItsEvent()
	{
		Run("event STAGESELECT_SCENE/STAGE_BUTTON 1");
		Run("click BackButton");
		Assert.NotEmpty(Playing("BUTTON_PUSHDOWN"));
		Assert.NotEmpty(Playing("BUTTON_PUSHUP"));
		Assert.StartsWith("scenes: StageSelectManager\n", Run("screen"));
	}
}

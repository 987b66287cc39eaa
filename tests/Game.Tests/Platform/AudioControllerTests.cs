/*
 * Each test builds the audio controller from its prefab on a freshly reset engine, then checks
 * which clip ends up on which source. Music goes to the background source, one-shot effects to the
 * effect source, and looping effects to the loop source. Each enum entry plays the clip carrying
 * its own name.
 */
using System.IO;
using UnityEngine;
using Xunit;

namespace Game.Tests.Platform
{
  public class AudioControllerTests
  {
    readonly AudioController audio;

    public AudioControllerTests()
    {
      // A new random temp folder per test means no engine or save state carries over from another
      // test.
      Engine.Reset(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));
      audio = ((GameObject)Object.Instantiate(AudioPrefab.Build())).GetComponent<AudioController>();
    }

    [Fact]
    public void MusicPlaysTheChosenTableEntryUntilMuted()
    {
      AudioSource bgm = audio.audioManager.bgmAudioSource;

      audio.PlayMainMenuBGM();
      Assert.Equal("BGM_MAINMENU", bgm.clip.name);
      Assert.True(bgm.isPlaying);

      audio.PlayBGM(AudioBGM.AudioCallType.BGM_LAST);
      Assert.Equal("BGM_LAST", bgm.clip.name);
      Assert.True(bgm.isPlaying);

      // Muting is expected to stop the background source, not just lower it, since isPlaying turns
      // false.
      audio.MuteBGM();
      Assert.False(bgm.isPlaying);
    }

    [Fact]
    public void EffectsPlayTheirTablesEntries()
    {
      audio.PlayAudioNotification(AudioNotification.AudioCallType.Confirm_BtnYes);
      Assert.Equal("Confirm_BtnYes", audio.audioManager.sfxAudioSource.clip.name);
      audio.PlayAudioDefault(AudioDefault.AudioCallType.Option_SFXOff);
      Assert.Equal("Option_SFXOff", audio.audioManager.sfxAudioSource.clip.name);

      AudioSource loop = audio.audioManager.sfxLoopAudioSource;
      audio.PlayAudioSpaceLoop(AudioSpaceHUD.AudioCallType.NavMovement_Move);
      // The volume is lowered here so that the next loop call can show its effect on it.
      audio.SetSfxLoopAudioVolume(0.2f);
      Assert.Equal("NavMovement_Move", loop.clip.name);
      Assert.True(loop.isPlaying);

      audio.PlayAudioDefaultLoop(AudioDefault.AudioCallType.Dialogue_DefRunText);
      Assert.Equal("Dialogue_DefRunText", loop.clip.name);
      // The 0.2 set above is gone, so starting another loop through PlayAudioDefaultLoop is
      // expected to play it at volume 1.
      Assert.Equal(1f, loop.volume);
      audio.StopSfxLoopAudio();
      Assert.False(loop.isPlaying);
    }
  }
}

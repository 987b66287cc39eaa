// Issue: options from the room HUD: music, sound, language, difficulty, controls, cloud save and load, closing.
using SolvoVik.Utilities.Localization;
using UnityEngine;
using Xunit;

namespace Game.Tests.Jobs
{
  public class OptionsTests
  {
    /// <summary>
    /// The audio manager whose sources' mute flags show whether music and sound effects are off.
    /// </summary>
    static AudioManager Audio { get { return AudioController.Instance.audioManager; } }

    [Fact]
    public void MusicOffThenOnAndSoundOffAreKeptAfterClose()
    {
      var run = GameRun.NewGameInRoom("mode2");
      run.Click("optionsBtn");
      // The music button toggles. The first press mutes the BGM source and shows OFF, and the
      // second unmutes it and shows ON.
      run.Click("musicBtn");
      Assert.Contains("musicOffObj: OFF", run.Screen);
      Assert.True(Audio.bgmAudioSource.mute);
      run.Click("musicBtn");
      Assert.Contains("musicOnObj: ON", run.Screen);
      Assert.False(Audio.bgmAudioSource.mute);
      run.Click("soundBtn");
      run.Click("closeBtn");

      // Settings chosen before close are saved: on the restarted run the sound effects are still
      // muted and the music is still on.
      var next = run.Restart();
      next.Wait(1f);
      Assert.True(Audio.sfxAudioSource.mute);
      Assert.False(Audio.bgmAudioSource.mute);
    }

    [Fact]
    public void LanguageButtonChangesTheTextsAndFonts()
    {
      var run = GameRun.NewGameInRoom("mode2");
      run.Click("optionsBtn");
      Assert.Contains("gameModeText: Explorer", run.Screen);
      // The language button is reached by its path under option. One click swaps both the texts
      // and the title's font, with no wait beyond the frame Click steps.
      run.Click("option/languageGroupRight/JP");
      Assert.Contains("gameModeText: 探索者", run.Screen);
      Assert.Contains("controllerText: マウスとキーボード", run.Screen);
      Assert.Equal("NotoSansJP_Regular", UIRootController.Instance.optionCtrl.transform.Find("title").GetComponent<UnityEngine.UI.Text>().font.name);
      Assert.Equal(EnumLanguage.JP, SaveInfoManager.Instance.optionInfo.language);
    }

    [Fact]
    public void DifficultyShowsTheNewGamesChoiceAndAChangeIsKeptAfterARestart()
    {
      var run = GameRun.NewGameInRoom("mode2");
      // The Setting key opens the options. They show Explorer, the name of the PC_3 difficulty
      // that mode2 picked at the new game.
      run.Key("Setting");
      Assert.Contains("gameModeText: Explorer", run.Screen);
      run.Click("closeBtn");
      Assert.Equal(EnumDifficultyMode.PC_3, SaveInfoManager.Instance.optionInfo.difficultyMode);
      run.Key("Setting");
      // gameModeBtn alternates the shown mode between Normal and Explorer. Three presses from
      // Explorer land on PC_2, which closing applies along with PC_2's hint settings.
      run.Click("gameModeBtn");
      Assert.Contains("gameModeText: Normal", run.Screen);
      run.Click("gameModeBtn");
      Assert.Contains("gameModeText: Explorer", run.Screen);
      run.Click("gameModeBtn");
      run.Click("closeBtn");
      Assert.Equal(EnumDifficultyMode.PC_2, SaveInfoManager.Instance.optionInfo.difficultyMode);
      Assert.Same(GameDataController.Instance.pc2Setting.hintV2Setting, GameDataController.Instance.hintV2Setting);

      // The restarted run loads the save, so the changed difficulty persists across runs.
      run.Restart().Wait(1f);
      Assert.Equal(EnumDifficultyMode.PC_2, SaveInfoManager.Instance.optionInfo.difficultyMode);
    }

    [Fact]
    public void GamepadIsKeptOnYesAndDroppedWhenTheConfirmTimesOut()
    {
      var run = GameRun.NewGameInRoom("mode2");
      run.Click("optionsBtn");
      run.Click("controllerBtn");
      // The gamepad question counts down from 5. Yes before it ends switches the control to
      // Gamepad, and a further press switches back to Mouse & Keyboard without asking.
      run.WaitFor("Play with a gamepad?  [5]");
      run.Click("confirmBtnYes");
      run.WaitFor("controllerText: Gamepad");
      run.Click("controllerBtn");
      Assert.Contains("controllerText: Mouse & Keyboard", run.Screen);

      run.Click("controllerBtn");
      // Left unanswered, the question closes once the count runs out, and the control stays Mouse
      // & Keyboard.
      run.WaitFor("Play with a gamepad?  [4]");
      run.Wait(5f);
      Assert.DoesNotContain("Play with a gamepad?", run.Screen);
      Assert.Contains("controllerText: Mouse & Keyboard", run.Screen);
      Assert.Equal(EnumPlatformControl.MOUSE_KEYBOARD, PlatformControllerManager.Instance.nowControl);
    }

    [Fact]
    public void CloudSaveAndLoadShowTheirFailureNotesWhileNobodyIsSignedIn()
    {
      var run = GameRun.NewGameInRoom("mode2");
      run.Click("optionsBtn");
      run.Click("cloudSaveBtn");
      run.Click("confirmBtnYes");
      // With nobody signed in, each cloud action fails within up to 15 seconds. Each failure note
      // then takes two Next clicks to clear before the options are usable again.
      run.WaitFor("noteMsgText: Couldn't save to the cloud.", 15f);
      run.Click("nextBtn");
      run.Click("nextBtn");
      run.Click("cloudLoadBtn");
      run.Click("confirmBtnYes");
      run.WaitFor("noteMsgText: Couldn't load from the cloud.", 15f);
      run.Click("nextBtn");
      run.Click("nextBtn");
      Assert.Contains("[cloudLoadBtn]", run.Screen);
    }

    [Fact]
    public void ClosesByButtonBackInputAndBackKeyButNotWhileTheCloudBlockShows()
    {
      var run = GameRun.NewGameInRoom("mode2");
      // Cancel, Escape and the Setting key itself each close the options that Setting opened,
      // returning to the HUD.
      foreach (string close in new[] { "Cancel", "Escape", "Setting" })
      {
        run.Key("Setting");
        Assert.Contains("[cloudSaveBtn]", run.Screen);
        run.Key(close);
        run.Wait(0.1f);
        Assert.DoesNotContain("[cloudSaveBtn]", run.Screen);
        Assert.Contains("[optionsBtn]", run.Screen);
      }

      run.Click("optionsBtn");
      GameObject block = UIRootController.Instance.optionCtrl.connectBlockObj;
      block.SetActive(true);
      // While the connect block is active, neither Escape nor the close button closes the panel,
      // which keeps showing CONNECTING. Once the block is hidden, close works again.
      run.Key("Escape");
      run.Click("closeBtn");
      Assert.Contains("connectBlockObj: CONNECTING...", run.Screen);
      block.SetActive(false);
      run.Click("closeBtn");
      run.Wait(0.1f);
      Assert.DoesNotContain("[cloudSaveBtn]", run.Screen);
    }
  }
}

/*
 * Tests the save layer across simulated runs. NewRun resets the engine on a folder and sets up the
 * encoder, so a second NewRun on the same folder reads what the first wrote. Options are read when
 * the run starts, while game data needs LoadGame. The tests also cover a new game's defaults, the
 * encoder round trip, progress as a set, product ownership with its flag, new-entry counting in
 * the collection, and a restart that keeps memories restorable.
 */
using System.IO;
using Opus.Encodings;
using SolvoVik.Utilities.Localization;
using SolvoVik.Utilities.Save;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
  public class SaveTests
  {
    /// <summary>A new run on the save folder dir, with the save helper set up as MainController.Awake does.</summary>
    static SaveInfoManager NewRun(string dir)
    {
      Engine.Reset(dir);
      SaveHelper.Instance.Initialize(new SaveEncoder());
      return SaveInfoManager.Instance;
    }

    static string NewDir()
    {
      return Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
    }

    [Fact]
    public void GameSavedIsLoadedByTheNextRun()
    {
      string dir = NewDir();
      SaveInfoManager save = NewRun(dir);
      // With nothing saved LoadGame returns false, and the test then edits the defaults of a new
      // game.
      Assert.False(save.LoadGame());
      save.RemoveProgress(EnumGameProgress.INTRO_CUTSCENE);
      save.RemoveProgress(EnumGameProgress.TUTORIAL_ROOMPROP);
      save.AddProgress(EnumGameProgress.PAYWALL);
      save.playerInfo.lastStoryId = "One_1";
      save.UpdateProduct(EnumProduct.PACK_MAKONOTE, false);
      save.AddCollectionMemory("Slide_Demo");
      save.SaveGame();
      save.optionInfo.language = EnumLanguage.KR;
      save.optionInfo.enableMusic = false;
      save.optionInfo.difficultyMode = EnumDifficultyMode.HARD;
      // The options are saved by their own call, separate from SaveGame; changes made after
      // SaveGame reach disk only through SaveOptionInfo.
      save.SaveOptionInfo();

      save = NewRun(dir);
      // Checked before LoadGame: the options are already loaded when the new run starts.
      Assert.Equal(EnumLanguage.KR, save.optionInfo.language);
      Assert.False(save.optionInfo.enableMusic);
      Assert.Equal(EnumDifficultyMode.HARD, save.optionInfo.difficultyMode);
      Assert.True(save.LoadGame());
      Assert.True(save.CheckProgress(EnumGameProgress.PAYWALL));
      Assert.False(save.CheckProgress(EnumGameProgress.TUTORIAL_ROOMPROP));
      // TUTORIAL_ROOMMOVE_KEYBOARD was never touched, so the default progress of a new game
      // survives the round trip next to the edits.
      Assert.True(save.CheckProgress(EnumGameProgress.TUTORIAL_ROOMMOVE_KEYBOARD));
      Assert.Equal("One_1", save.playerInfo.lastStoryId);
      bool isEquip;
      Assert.True(save.CheckProduct(EnumProduct.PACK_MAKONOTE, out isEquip));
      // The flag keeps the false given to UpdateProduct before saving.
      Assert.False(isEquip);
      Assert.Equal(1, save.GetCollectionNewCount());
    }

    [Fact]
    public void NewRunWithoutSaveStartsANewGameAskingForDifficulty()
    {
      SaveInfoManager save = NewRun(NewDir());
      Assert.Equal(EnumDifficultyMode.NA, save.optionInfo.difficultyMode);
      Assert.False(save.LoadGame());
      Assert.True(save.CheckProgress(EnumGameProgress.INTRO_CUTSCENE));
      Assert.False(save.CheckProgress(EnumGameProgress.ENABLE_FILTER));
      Assert.False(save.CheckProduct(EnumProduct.FULL_GAME));
      Assert.Equal(EnumPostMode.NORMAL, save.playerInfo.postMode);
      Assert.Equal(string.Empty, save.playerInfo.lastStoryId);
    }

    [Fact]
    public void EncoderRoundTrips()
    {
      var encoder = new SaveEncoder();
      // Korean, symbol and CJK characters check that non-ASCII text survives encoding and
      // decoding.
      string text = "{\"systemName\":\"별 ☆ 星\",\"n\":1}";
      Assert.Equal(text, encoder.Decode(encoder.Encode(text)));
    }

    [Fact]
    public void ProgressIsHeldOnceAndRemoveTellsWhetherItWasHeld()
    {
      SaveInfoManager save = NewRun(NewDir());
      save.LoadGame();
      save.AddProgress(EnumGameProgress.FREE_MODE);
      // Adding twice does not stack, since one remove below clears the progress.
      save.AddProgress(EnumGameProgress.FREE_MODE);
      Assert.True(save.CheckProgress(EnumGameProgress.FREE_MODE));
      Assert.True(save.RemoveProgress(EnumGameProgress.FREE_MODE));
      Assert.False(save.CheckProgress(EnumGameProgress.FREE_MODE));
      // Remove reports false when the progress was not held.
      Assert.False(save.RemoveProgress(EnumGameProgress.FREE_MODE));
    }

    [Fact]
    public void ProductIsOwnedOnlyOnceRecordedAndKeepsItsShownFlag()
    {
      SaveInfoManager save = NewRun(NewDir());
      save.LoadGame();
      bool isEquip;
      Assert.False(save.CheckProduct(EnumProduct.PACK_PLANETDREAM, out isEquip));
      save.UpdateProduct(EnumProduct.PACK_PLANETDREAM, true);
      Assert.True(save.CheckProduct(EnumProduct.PACK_PLANETDREAM, out isEquip));
      Assert.True(isEquip);
      // Updating a product that is already owned changes only its flag; it stays owned.
      save.UpdateProduct(EnumProduct.PACK_PLANETDREAM, false);
      Assert.True(save.CheckProduct(EnumProduct.PACK_PLANETDREAM, out isEquip));
      Assert.False(isEquip);
      Assert.False(save.CheckProduct(EnumProduct.FULL_GAME));
    }

    [Fact]
    public void CollectionCountsEachNewEntryOnce()
    {
      SaveInfoManager save = NewRun(NewDir());
      save.LoadGame();
      Assert.False(save.CheckCollectionNew());
      save.AddCollectionMemory("Slide_Demo");
      // Three adds over two names give two entries, so the duplicate is counted once.
      save.AddCollectionMemory("Slide_Demo");
      save.AddCollectionMemory("Slide_End");
      Assert.Equal(2, save.GetCollectionNewCount());
      // Clearing isNew on one entry drops the new count from 2 to 1, while the total stays 2.
      save.GetCollectionInfo("Slide_Demo").isNew = false;
      Assert.Equal(1, save.GetCollectionNewCount());
      Assert.True(save.CheckCollectionNew());
      Assert.Equal(2, save.playerInfo.totalCollectionCount);
    }

    [Fact]
    public void RestartResetsTheGameAndPlayBringsTheMemoriesBack()
    {
      SaveInfoManager save = NewRun(NewDir());
      save.LoadGame();
      save.AddProgress(EnumGameProgress.PAYWALL);
      save.AddCollectionMemory("Slide_Demo");
      save.SaveGame();

      // Resetting the player info clears progress and collection, and the reset state is saved.
      save.InitPlayerInfo(save.playerInfo);
      save.SaveGame();
      Assert.False(save.CheckProgress(EnumGameProgress.PAYWALL));
      Assert.Null(save.GetCollectionInfo("Slide_Demo"));

      // The restarted save has not run its opening: the menu offers a new game.
      Assert.False(save.LoadGame());
      // The memory saved before the restart comes back, marked as not new.
      save.RestoreMemory();
      Assert.NotNull(save.GetCollectionInfo("Slide_Demo"));
      Assert.False(save.CheckCollectionNew());
    }
  }
}

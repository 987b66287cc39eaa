// Issue: the shop, purchases, the paywall, redeem, restore, equip, episode packs, locked props.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using GameServer;
using SolvoVik.Utilities.Iap;
using UnityEngine;
using Xunit;

namespace Game.Tests.Jobs
{
  /// <summary>
  /// Each test builds its own GameRun and judges the game by run.Screen, a text dump of what is
  /// shown. The asserts look for "name: text" for a label and "[name]" for a shown button. Grants
  /// are read back from SaveInfoManager, and several tests restart the run to prove that a grant
  /// was saved and not only held in memory.
  /// </summary>
  public class ShopTests
  {
    /// <summary>
    /// The store's product id that the restore test puts on IAPManager's record; the shop is
    /// expected to turn it into EnumProduct.FULL_GAME when it fetches.
    /// </summary>
    const string FullGameIapId = "com.solvovik.opus01.unlockcomplete";

    /// <summary>The store stand-in takes the payment of the purchases made while act runs (the test's own call).</summary>
    internal static void Paid(Action act)
    {
      // The flag is static, so it would stay on for every later purchase in the process; the
      // finally turns it off even when act or an assert inside it throws. This keeps an unpaid buy
      // in a later test, such as UnpaidBuyIsRefusedAndGrantsNothing, from being approved.
      GooglePlayBilling.approvePurchasesForTests = true;
      try { act(); }
      finally { GooglePlayBilling.approvePurchasesForTests = false; }
    }

    /// <summary>A click on a button of the shown card with that title.</summary>
    static void ClickOnCard(GameRun run, string title, string button)
    {
      // Single throws unless exactly one shown card has the title, so the caller must first bring
      // that card's tab on screen; activeInHierarchy skips cards of hidden tabs that still exist
      // in the scene.
      UIPackItemBaseCtrl card = UnityEngine.Object.FindObjectsOfType<UIPackItemBaseCtrl>().Single(c => c.gameObject.activeInHierarchy && c.titleText.text == title);
      // The button is looked up by child name under that card only, so a name every card shares,
      // such as "btnBuy", cannot hit another card.
      HostInput.Click(card.transform.Find(button).gameObject);
      run.Wait(0.1f);
    }

    /// <summary>Reads the story dialog to its end as the player does (Next completes a row's typing, the next Next goes
    /// on); returns the rows' texts, their line breaks as spaces.</summary>
    static List<string> Read(GameRun run)
    {
      var texts = new List<string>();
      run.WaitFor("MsgText: ");
      while (UIRootController.Instance.storyDialogCtrl.gameObject.activeInHierarchy)
      {
        run.Click("nextBtn");
        // The first Next has completed the typing, so the row's full text is on screen. The last
        // note or dialog line is split at its first ": " only, which keeps colons inside the text,
        // and " / " becomes a space: "dialogMsgText: Thank you / for your purchase!" gives "Thank
        // you for your purchase!". Last throws when neither kind of line is shown.
        texts.Add(run.Screen.Split('\n').Last(l => l.StartsWith("noteMsgText: ") || l.StartsWith("dialogMsgText: ")).Split(new[] { ": " }, 2, StringSplitOptions.None)[1].Replace(" / ", " "));
        run.Click("nextBtn");
        // Gives the dialog time to close or to start its next row before the loop checks it again.
        run.Wait(1f);
      }
      return texts;
    }

    /// <summary>Types the code into the redeem prompt and confirms it.</summary>
    static void Redeem(GameRun run, string code)
    {
      run.Click("redeemBtn");
      run.WaitFor("confirmInputText: Enter your redeem code.");
      run.Click("confirmInputValue");
      HostInput.Type(code);
      // Yes submits the code; when the code goes to the server the answer comes later, so callers
      // WaitFor the notification.
      run.Click("confirmInputBtnYes");
    }

    /// <summary>Runs act while the game reaches the web server stand-in as its proxy.</summary>
    static void WithServer(Action<WebServer> act)
    {
      var server = new WebServer(AppContext.BaseDirectory, 0);
      // HttpClient.DefaultProxy is process-wide, so it is kept here and put back in the finally
      // for the tests that follow.
      IWebProxy standardProxy = HttpClient.DefaultProxy;
      server.Start();
      // The true flag makes local addresses bypass the proxy, while the game's requests to other
      // hosts go to the server started above, at the port it reports after Start.
      HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + server.port, true);
      try { act(server); }
      finally {
        // Both steps run in the finally, so a failing assert inside act still stops the server and
        // restores the proxy.
        server.Stop();
        HttpClient.DefaultProxy = standardProxy;
      }
    }

    /// <summary>
    /// Reads ownership only; the overload with an out bool, used in the equip test, also tells
    /// whether the item is worn.
    /// </summary>
    static bool Owns(EnumProduct product) { return SaveInfoManager.Instance.CheckProduct(product); }

    /// <summary>
    /// The sprite of the avatar skin under the room's hero; the tests compare its name,
    /// "Hero_Skin1P" without the coat and "Hero_Skin2P" with it.
    /// </summary>
    static Sprite HeroSkin() { return GameController.Instance.roomCtrl.heroCtrl.GetComponentInChildren<AvatarSkinBase>().spriteRenderer.sprite; }

    [Fact]
    public void ShopOpensFromTheRoomWithItsSheetInTabsAndCloses()
    {
      var run = GameRun.NewGameInRoom();
      run.Click("iapBtn");
      Assert.Contains("titleText: Full Game", run.Screen);
      Assert.Contains("btnBuyPrice: Buy", run.Screen);
      Assert.DoesNotContain("[goToSpaceBtn]", run.Screen);
      run.Key("NextTab");
      Assert.Contains("titleText: Captain's Coat", run.Screen);
      Assert.DoesNotContain("Full Game", run.Screen);
      run.Key("NextTab");
      run.Key("NextTab");
      Assert.Contains("titleText: Follow Us", run.Screen);
      Assert.Contains("titleText: Our Next Game", run.Screen);
      run.Key("LastTab");
      Assert.Contains("titleText: Captain's Coat", run.Screen);
      // The Shop key toggles: this press closes the shop and brings the room back, and the next
      // press opens the shop again.
      run.Key("Shop");
      Assert.Contains("[goToSpaceBtn]", run.Screen);
      Assert.DoesNotContain("closeBtn", run.Screen);

      run.Key("Shop");
      run.Click("shop/closeBtn");
      Assert.Contains("[iapBtn]", run.Screen);
    }

    [Fact]
    public void UnpaidBuyIsRefusedAndGrantsNothing()
    {
      var run = GameRun.NewGameInRoom();
      run.Key("Shop");
      run.Click("btnBuy 1");
      run.Key("NextTab");
      run.Click("btnBuy");
      // Four seconds give a late store answer time to arrive; afterwards the Buy button is still
      // shown, no message has opened and nothing is owned.
      run.Wait(4f);
      Assert.Contains("[btnBuy]", run.Screen);
      Assert.DoesNotContain("MsgText", run.Screen);
      Assert.False(Owns(EnumProduct.SKIN_2P) || Owns(EnumProduct.FULL_GAME));
    }

    [Fact]
    public void AFashionItemOwnedIsWornAndTakenOff()
    {
      var run = GameRun.NewGameInRoom();
      // The coat is granted straight into the save, so its card offers Equip instead of Buy.
      SaveInfoManager.Instance.UpdateProduct(EnumProduct.SKIN_2P, false);
      run.Key("Shop");
      run.Key("NextTab");
      run.Click("btnEquip");
      Assert.Contains("[btnUnequip]", run.Screen);
      Assert.Equal("Hero_Skin2P", HeroSkin().name);

      run.Click("btnUnequip");
      Assert.Contains("[btnEquip]", run.Screen);
      Assert.Equal("Hero_Skin1P", HeroSkin().name);
      Assert.Empty(UnityEngine.Debug.errors);
      bool worn;
      // Restart loads the save anew, so the check reads what was stored: the coat is still owned
      // and not worn.
      run = run.Restart();
      run.Wait(1f);
      Assert.True(SaveInfoManager.Instance.CheckProduct(EnumProduct.SKIN_2P, out worn) && !worn);
    }

    [Fact]
    public void PaywallOnTheTelescopeLeavesOnlyThroughTheShop()
    {
      var run = GameRun.NewGameInRoom();
      SaveInfoManager.Instance.AddProgress(EnumGameProgress.PAYWALL);
      run.Click("goToSpaceBtn");
      Assert.Contains("[shopBtn]", run.Screen);
      Assert.Contains("titleText: Full Game", run.Screen);
      Assert.DoesNotContain("[goToSpaceBtn]", run.Screen);

      // Cancel hides only the paywall's shopBtn. The shop stays until its close button is clicked,
      // and the telescope shows the paywall again, so the paywall holds until the full game is
      // bought.
      run.Key("Cancel");
      Assert.DoesNotContain("[shopBtn]", run.Screen);
      run.Click("shop/closeBtn");
      Assert.Contains("[goToSpaceBtn]", run.Screen);
      run.Click("goToSpaceBtn");
      Assert.Contains("[shopBtn]", run.Screen);
    }

    [Fact]
    public void PaidFullGameOnThePaywallLetsThePlayerThrough()
    {
      var run = GameRun.NewGameInRoom();
      SaveInfoManager.Instance.AddProgress(EnumGameProgress.PAYWALL);
      run.Click("goToSpaceBtn");
      Paid(() => run.Click("btnBuy"));
      Assert.Equal(new[] { "Thank you for your purchase!" }, Read(run));
      Assert.DoesNotContain("[shopBtn]", run.Screen);
      Assert.True(Owns(EnumProduct.FULL_GAME));

      run.Click("goToSpaceBtn");
      Assert.DoesNotContain("[shopBtn]", run.Screen);
    }

    [Fact]
    public void PaidFullGameFromTheSelectScreenGoesOnWithTheNewGame()
    {
      var run = new GameRun();
      run.Wait(3f);
      run.Click("playBtn");
      run.Click("EN");
      run.Click("unlockBtn");
      Paid(() => ClickOnCard(run, "Full Game", "btnBuy"));
      Assert.Equal(new[] { "Thank you for your purchase!" }, Read(run));
      run.WaitFor("[mode1]");
      Assert.DoesNotContain("[unlockBtn]", run.Screen);
      Assert.Empty(UnityEngine.Debug.errors);

      run = run.Restart();
      run.Wait(1f);
      Assert.True(Owns(EnumProduct.FULL_GAME));
    }

    [Fact]
    public void RestoreGrantsWhatTheStoreHasOnRecordOnceTheShopFetches()
    {
      var run = GameRun.NewGameInRoom();
      // The store record is set directly; nothing is granted until the shop opens and fetches it.
      IAPManager.Instance.ownedProductIds = new List<string> { FullGameIapId };
      Assert.False(Owns(EnumProduct.FULL_GAME));
      run.Key("Shop");
      Assert.True(Owns(EnumProduct.FULL_GAME));
      // Only the text before the "Mako's Note" card is searched. That card must therefore be on
      // screen, since an IndexOf of -1 makes Substring throw, and no card before it may still
      // offer Buy.
      Assert.DoesNotContain("[btnBuy]", run.Screen.Substring(0, run.Screen.IndexOf("Mako's Note")));
    }

    [Fact]
    public void RedeemFailsOnAnEmptyCodeAndOnACodeTheServerRefuses()
    {
      WithServer(server => {
        var run = GameRun.NewGameInRoom();
        run.Key("Shop");
        // Back answers the prompt, not the shop under it.
        run.Click("redeemBtn");
        run.Wait(0.3f);
        run.Key("Escape");
        run.Wait(0.3f);
        Assert.DoesNotContain("confirmInputText", run.Screen);
        Assert.Contains("[redeemBtn]", run.Screen);

        run.Click("redeemBtn");
        // Yes with nothing typed: the refusal is on screen right after the click, with no wait,
        // unlike the server's answer that follows.
        run.Click("confirmInputBtnYes");
        Assert.Contains("notificationMsgText: That code didn't work. Please check it and try again.", run.Screen);
        run.Click("notification/closeBtn");

        Redeem(run, "WRONG1");
        run.WaitFor("notificationMsgText: That code didn't work.");
        Assert.False(Owns(EnumProduct.FULL_GAME));
      });
    }

    [Fact]
    public void AcceptedRedeemOnTheSelectScreenIsSavedAndTheNewGameGoesOn()
    {
      WithServer(server => {
        // acceptedCodes maps a code to the product names it grants; GIFT42 grants FULL_GAME.
        server.acceptedCodes["GIFT42"] = new[] { "FULL_GAME" };
        var run = new GameRun();
        run.Wait(3f);
        run.Click("playBtn");
        run.Click("EN");
        Redeem(run, "GIFT42");
        run.WaitFor("notificationMsgText: Code redeemed. Enjoy!");
        run.Click("notification/closeBtn");
        run.WaitFor("[mode1]");

        run = run.Restart();
        run.Wait(1f);
        Assert.True(Owns(EnumProduct.FULL_GAME));
      });
    }

    [Fact]
    public void FollowSavesItsRewardAndTheLinkOpensTheStorePage()
    {
      var run = GameRun.NewGameInRoom();
      // Application.openedURLs is a shared static list; it is cleared so that only this test's
      // URLs are compared.
      Application.openedURLs.Clear();
      run.Key("Shop");
      run.Key("LastTab");
      run.Key("NextTab");
      run.Key("NextTab");
      run.Click("btnFree");
      Assert.Equal(new[] { "Thanks for following us!" }, Read(run));
      Assert.True(Owns(EnumProduct.FOLLOW_FACEBOOK));
      run.Click("btnLink");
      // Assert.Equal compares in order: first the follow page, opened by btnFree, then the next
      // game's store page, opened by btnLink.
      Assert.Equal(new[] { "http://redirect.studio.example/OurGamesRedirect.html?game=Social_Facebook",
        "http://redirect.studio.example/OurGamesRedirect.html?game=Store_OPUS2&p=Android&l=EN" }, Application.openedURLs);
    }

    /// <summary>The next run of this run's save: Play, the post-story choice's free mode, the shop.</summary>
    static GameRun FreeModeShop(GameRun run)
    {
      run = run.Restart();
      run.Wait(3f);
      run.Click("playBtn");
      run.WaitFor("[mode2]");
      run.Click("mode2");
      run.WaitFor("[goToSpaceBtn]");
      run.Key("Shop");
      return run;
    }

    [Fact]
    public void BoughtEpisodePackStartsItsMissionOnceEarthIsFoundAndCompletes()
    {
      var run = GameRun.NewGameInRoom();
      // The save as the ending leaves it: Earth's mission held and its star scanned, free mode open.
      PlayerInfo player = SaveInfoManager.Instance.playerInfo;
      player.missionInfos.Add(new MissionInfo { starId = ConstValue.EARTH_STARID, missionId = ConstValue.EARTH_MISSIONID, missionGroup = "M5_2" });
      player.scanedSolarPlanet.Add(ConstValue.EARTH_STARID);
      player.isFoundEarth = player.canPlayFreeMode = true;
      // The edits live only in memory until SaveGame, and FreeModeShop's restart loads them from
      // the save.
      SaveInfoManager.Instance.SaveGame();
      run = FreeModeShop(run);
      Paid(() => ClickOnCard(run, "Mako's Note", "btnBuy"));
      Read(run);
      Assert.True(Owns(EnumProduct.PACK_MAKONOTE));

      run.Click("btnMissionStart");
      Assert.DoesNotContain("[closeBtn]", run.Screen);
      Assert.Equal("If you are reading this, my note has reached you.", Read(run)[0]);
      // The memory's slide plays before the last row.
      Assert.Equal(new[] { "A note from Mako? Let's find out where it came from." }, Read(run));
      run.WaitFor("[goToSpaceBtn]");
      run.Key("Shop");
      Assert.Contains("[btnMissionComplete]", run.Screen);
      run = FreeModeShop(run);
      Assert.Contains("[btnMissionComplete]", run.Screen);
      Assert.DoesNotContain("[btnMissionStart]", run.Screen);
      Assert.Empty(UnityEngine.Debug.errors);
    }

    [Fact]
    public void LockedWardrobeOffersTheCoatAndOpensOnceItIsBought()
    {
      var run = GameRun.NewGameInRoom();
      run.Click("Prop_Wardrobe");
      Assert.Equal(new[] { "The wardrobe is locked. New clothes are in the shop." }, Read(run));
      Assert.Contains("contentText: Get the Captain's Coat now?", run.Screen);
      run.Click("noBtn");
      Assert.DoesNotContain("contentText", run.Screen);
      Assert.True(GameController.Instance.roomCtrl.canMoveCamera);

      run.Click("Prop_Wardrobe");
      Read(run);
      Paid(() => run.Click("btnBuy"));
      Assert.Equal(new[] { "Thank you for your purchase!" }, Read(run));
      Assert.DoesNotContain("contentText", run.Screen);
      // The bought coat is worn at once, and the wardrobe switches from its locked object to its
      // unlocked one.
      Assert.Equal("Hero_Skin2P", HeroSkin().name);
      var wardrobe = GameObject.Find("Prop_Wardrobe").GetComponent<RoomPropIAPBase>();
      Assert.True(wardrobe.unlockObj.activeSelf && !wardrobe.lockObj.activeSelf);
      Assert.Empty(UnityEngine.Debug.errors);
    }
  }
}

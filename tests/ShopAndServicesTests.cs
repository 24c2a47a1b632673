/*
 * Tests for the shop page and for the game's calls out to services. Shop builds the shop with its
 * slide panel, page buttons, unlock buttons and three cost texts. It adds a pop-up whose type
 * depends on the scene, along with the page handler that holds it. Services puts the sound, ads
 * and achievement scripts on one object. Tests check panel slides of -185 per page, coins saved in
 * PlayerPrefs, purchases held back unless Purchaser.approvePurchases is set, and the log line each
 * eBUTTON_CALL_STATE produces.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static AchievementUnlocker;
using static eBUTTON_CALL_STATE;

public class ShopAndServicesTests : SceneTest
{
    /// <summary>
    /// These hold the parts of the shop that Shop built last. xUnit makes a new instance for each
    /// test, so they never carry over between tests.
    /// </summary>
    GameObject shopGo, panel, prev, next, levels, sharks, both;
    Text[] cost;

    static ExternalInterfaceHandler Eih { get { return ExternalInterfaceHandler.Instance; } }

    /// <summary>
    /// The cast needs the panel to have a RectTransform, which Shop gives it.
    /// </summary>
    static float PanelX(GameObject panel) { return ((RectTransform)panel.transform).anchoredPosition.x; }

    static void Services()
    {
        var s = Make("Services");
        s.AddComponent<SoundHanlder>()._SoundSource = s.AddComponent<AudioSource>();
        s.AddComponent<BtnAct_AdsRelated>();
        s.AddComponent<AdsManager1>();
        s.AddComponent<AchievementUnlocker>();
        Activate(s);
    }

    /// <summary>The shop pop-up (its exit animation on the shop object) and the scene's page handler.</summary>
    ShopPageHandler Shop(eSCENE_STATE scene)
    {
        Services();
        shopGo = Make("Shop");
        Transform t = shopGo.transform;
        var shop = shopGo.AddComponent<ShopPageHandler>();
        // The panel is made without Make, so it starts active and has no parent.
        shop._MovePanelBase = panel = new GameObject("Panel", typeof(RectTransform));
        shop._PrevButton = prev = Make("Prev", parent: t);
        shop._NextButton = next = Make("Next", parent: t);
        shop._UnlockLevels = levels = Make("Levels", parent: t);
        shop._UnlockShark = sharks = Make("Sharks", parent: t);
        shop._UnlockSharkAndLevels = both = Make("Both", parent: t);
        // The three Text components on the shop object are cost slots 0, 1 and 2.
        shop._Cost = cost = new[] { shopGo.AddComponent<Text>(), shopGo.AddComponent<Text>(), shopGo.AddComponent<Text>() };
        var page = Make("Page");
        // The game scene uses PopUpEffects held by UIHandler. The menu and level-select scenes use
        // MenuPopUpEffects held by their own page handler.
        if (scene == eSCENE_STATE.GAME_SCENE)
        {
            var pop = shopGo.AddComponent<PopUpEffects>();
            pop.PopUpObjects = new GameObject[0];
            page.AddComponent<UIHandler>()._ShopPopUp = pop;
        }
        else
        {
            var pop = shopGo.AddComponent<MenuPopUpEffects>();
            pop.PopUpObjects = new GameObject[0];
            if (scene == eSCENE_STATE.eMENU_SCENE) page.AddComponent<MenuPageHandler>()._ShopPopUp = pop;
            else page.AddComponent<LevelSelectionHandler>()._ShopPopUp = pop;
        }
        Activate(page, shopGo);
        return shop;
    }

    static int Coins() { return PlayerPrefs.GetInt(StaticVariables._sTotalCoins); }

    [Fact]
    public void ShopOpensSlidesAndTheVideoAddsPackOneCoinsAndCloses()
    {
        // The stored "coins_2" price shows in cost slot 1. The saved shark unlock hides the Sharks
        // button, and on the first page Next shows while Prev does not.
        PlayerPrefs.SetString("coins_2", "Rs 10");
        PlayerPrefs.SetInt(StaticVariables._sIsSharkUnlocked, 1);
        var shop = Shop(eSCENE_STATE.eMENU_SCENE);
        Assert.Equal(new[] { "Watch Video", "Rs 10", "Buy" }, System.Array.ConvertAll(cost, c => c.text));
        Assert.Equal(new[] { true, false, true, true, false }, new[] { levels.activeSelf, sharks.activeSelf, both.activeSelf, next.activeSelf, prev.activeSelf });

        MenuPageHandler.Instance.OnButtonClick("Shop");
        EngineHost.RunSeconds(0.1f);
        shop.onNextClick();
        EngineHost.RunSeconds(0.6f);
        // One page is -185 along x, and Prev brings the panel back to 0. Both are checked to three
        // decimals.
        Assert.Equal(-185f, PanelX(panel), 3);
        Assert.True(prev.activeSelf && !next.activeSelf);
        shop.OnPrevClick();
        EngineHost.RunSeconds(0.6f);
        Assert.Equal(0f, PanelX(panel), 3);

        // Shop id 1 is the "Watch Video" slot: it adds _iShop1Coin coins, plays a sound and closes
        // the shop within 0.5 s.
        shop.OnShopButtonClick(1);
        Assert.Equal(StaticVariables._iShop1Coin, Coins());
        Assert.True(SoundHanlder.Instance._SoundSource.isPlaying);
        EngineHost.RunSeconds(0.5f);
        Assert.False(shopGo.activeSelf);
    }

    [Theory]
    [InlineData(eSCENE_STATE.eLEVEL_SEL_SCENE, eMENU_STATE.eSHOP_MENU_STATE, eGAME_STATE.eNONE_STATE, true)]
    [InlineData(eSCENE_STATE.eMENU_SCENE, eMENU_STATE.eNONE_STATE, eGAME_STATE.ePAUSE_STATE, false)]
    [InlineData(eSCENE_STATE.GAME_SCENE, eMENU_STATE.eSHOP_MENU_STATE, eGAME_STATE.eGame_Running, false)]
    [InlineData(eSCENE_STATE.GAME_SCENE, eMENU_STATE.eNONE_STATE, eGAME_STATE.ePAUSE_STATE, true)]
    public void ShopSlidesOnlyInItsSceneStateAndOncePerSlide(eSCENE_STATE scene, eMENU_STATE menu, eGAME_STATE game, bool slides)
    {
        var shop = Shop(scene);
        StaticVariables.mMenuState = menu;
        StaticVariables.mGameState = game;
        // The second click comes 0.25 s into the first slide, and the panel ends at -185 rather
        // than -370. No slide happens unless the scene and state match: level select with the shop
        // menu, or the game scene while paused.
        shop.onNextClick();
        EngineHost.RunSeconds(0.25f);
        shop.onNextClick();
        EngineHost.RunSeconds(1f);
        Assert.Equal(slides ? -185f : 0f, PanelX(panel), 3);
        Assert.Equal(menu, StaticVariables.mMenuState);
        // Sliding never changes either state.
        Assert.Equal(game, StaticVariables.mGameState);
    }

    [Fact]
    public void CoinPackIsUnpaidUnlessTheTestApproves()
    {
        var shop = Shop(eSCENE_STATE.GAME_SCENE);
        StaticVariables.mGameState = eGAME_STATE.ePAUSE_STATE;
        // Without approval, id 3 adds no coins and the shop stays open.
        shop.OnShopButtonClick(3);
        EngineHost.RunSeconds(0.5f);
        Assert.Equal(0, Coins());
        Assert.True(shopGo.activeSelf);

        Purchaser.Instance.approvePurchases = true;
        shop.OnShopButtonClick(3);
        Assert.Equal(StaticVariables._iShop3Coin, Coins());
        // Both clicks asked for product 2, including the first, unapproved one.
        Assert.Equal(new[] { 2, 2 }, Purchaser.Instance.requestedProducts);
        EngineHost.RunSeconds(0.5f);
        Assert.False(shopGo.activeSelf);

        shop.OnMoreGamesClick();
        Assert.Equal(1, AdsManager.Instance.moreGamesShown);
    }

    [Theory]
    [InlineData(8, "Levels")]
    [InlineData(9, "Sharks")]
    [InlineData(10, "Levels Sharks Both")]
    public void BoughtUnlocksAreSavedAndTheirButtonsHidden(int shopId, string hidden)
    {
        var shop = Shop(eSCENE_STATE.eLEVEL_SEL_SCENE);
        StaticVariables.mMenuState = eMENU_STATE.eSHOP_MENU_STATE;
        Purchaser.Instance.approvePurchases = true;
        // Ids 8, 9 and 10 unlock, and they hide the buttons named in the second column. They add
        // no coins.
        shop.OnShopButtonClick(shopId);
        EngineHost.RunSeconds(0.5f);
        var buttons = new List<GameObject> { levels, sharks, both };
        Assert.Equal(hidden, string.Join(" ", buttons.FindAll(b => !b.activeSelf).ConvertAll(b => b.name)));
        Assert.Equal(0, Coins());
        Assert.False(shopGo.activeSelf);
    }

    [Theory]
    [InlineData(None, "Test call")]
    [InlineData(FirstTimeSignIn, "signed in")]
    [InlineData(SignIn, "signed in")]
    [InlineData(Rateit, "OpenURL market://")]
    [InlineData(ShowAchievement, "achievements shown")]
    [InlineData(ShowLeaderboard, "leaderboard shown")]
    [InlineData(ShareIt, "native share")]
    [InlineData(FBConnect, "share requested")]
    [InlineData(Share_Content, "share requested")]
    [InlineData(FBShare, "share requested")]
    [InlineData(MoreGames, "more games shown")]
    [InlineData(PromoCode, "promo pop-up shown")]
    [InlineData(FeedBack, "Feed Back Here")]
    [InlineData(FBLike, "OpenURL https://www.facebook.com")]
    [InlineData(Exit, "Application.Quit")]
    [InlineData(SubmitScore, "score pushed: 42", "42")]
    [InlineData(SubmitScore, "score pushed: 0", "x")]
    [InlineData(CoinPack1, "product 0: purchase not made")]
    [InlineData(CoinPack2, "product 1: purchase not made")]
    [InlineData(CoinPack3, "product 2: purchase not made")]
    [InlineData(CoinPack4, "product 3: purchase not made")]
    [InlineData(CoinPack5, "product 4: purchase not made")]
    [InlineData(CoinPack6, "product 5: purchase not made")]
    [InlineData(CoinPack7, "product 6: purchase not made")]
    [InlineData(UnlockAllLevels, "product 7: purchase not made")]
    [InlineData(UnlockAllSharks, "product 8: purchase not made")]
    [InlineData(UnlockAllLevels_Sharks, "product 9: purchase not made")]
    [InlineData(UnlockSharks_Native, "dialog shown: UnLockAllSharks")]
    [InlineData(UnlockLevels_Native, "dialog shown: UnLockAllLevels")]
    [InlineData(VideoAd, "rewarded video (Unlock)", "1")]
    [InlineData(Rate_Native, "dialog shown: Rate1")]
    [InlineData(Share_Native, "dialog shown: Share")]
    [InlineData(ShowFullScreenAds, "No Ads")]
    [InlineData(ShowFullScreenAds, "page ad shown: InGame", "", eADS_STATE.GamePlay)]
    [InlineData(ShowFullScreenAds, "page ad shown: LevelComplete", "", eADS_STATE.LevelComplete)]
    [InlineData(ShowFullScreenAds, "page ad shown: LevelFail", "", eADS_STATE.LevelFailed)]
    [InlineData(ShowFullScreenAds, "page ad shown: Menu", "", eADS_STATE.Menu)]
    [InlineData(ShowFullScreenAds, "Load AD", "", eADS_STATE.StartAdLoading)]
    public void EachButtonStateReachesItsService(eBUTTON_CALL_STATE state, string asked, string data = "", eADS_STATE ads = eADS_STATE.None)
    {
        Services();
        // Android is set so that platform-gated calls run. isContentShare starts true, and only
        // Share_Content leaves it true.
        Application.platform = RuntimePlatform.Android;
        StaticVariables.isContentShare = true;
        Eih.OnExternalCallFromGame(state, data, null, eACHIEVEMENTS_STATE.None, ads);
        Assert.Equal(state == Share_Content, StaticVariables.isContentShare);
        // The 1.1 s covers calls that log after a delay. Logged matches substrings, and data "x"
        // leads to a score of 0.
        EngineHost.RunSeconds(1.1f);
        Assert.True(Logged(asked), asked);
    }

    [Fact]
    public void SubmitAchievementSendsTheMappedIdAndNoneSendsNothing()
    {
        // Values 0 to 10: 0 is None and sends nothing, and 1 to 10 give ACH_1 to ACH_10 in order.
        for (int i = 0; i <= 10; i++)
            Eih.OnExternalCallFromGame(SubmitAchievement, "", null, (eACHIEVEMENTS_STATE)i);
        Assert.Equal(new[] { ACH_1, ACH_2, ACH_3, ACH_4, ACH_5, ACH_6, ACH_7, ACH_8, ACH_9, ACH_10 },
            PlayGameServicesHandler.Instance.unlockedAchievements);
    }

    [Fact]
    public void OnReturnReportsToTheLatestCallerAndFollowsUpFBConnectOnlyWhenShared()
    {
        Services();
        var got = new List<string>();
        ExternalInterfaceHandler.ExternalInterfaceCallBack record = (s, d) => got.Add(s + d);
        // The FeedBack callback is replaced by the ShowLeaderboard call, which has none, so the
        // next OnReturn reports nothing and "stale" is never added.
        Eih.OnExternalCallFromGame(FeedBack, "", (s, d) => got.Add("stale"));
        Eih.OnExternalCallFromGame(ShowLeaderboard);
        Eih.OnReturn();
        Eih.OnExternalCallFromGame(FBConnect, "", record);
        Assert.Empty(got);
        // With no state given, OnReturn reports the latest call's state ("FBConnect") with empty
        // data. A given state and data override it, giving "CoinPack2!".
        Eih.OnReturn();
        AdsManager.Instance.IsShared = true;
        Eih.OnReturn(CoinPack2, "!");
        // Even with IsShared set, this return opened no dialog.
        Assert.Empty(NativePopUp.myScript.dialogsShown);

        // Shared now: Call_FBWithOutId reports back at once, and the return opens the reward share.
        Eih.OnExternalCallFromGame(FBConnect, "", record);
        Assert.Equal(new[] { "FBRewardShare" }, NativePopUp.myScript.dialogsShown);
        foreach (var native in new[] { UnlockArrows_Native, UnlockSharks_Native, UnlockLevels_Native })
        {
            Eih.OnExternalCallFromGame(native, "", record);
            // Each native unlock reports its own name when it returns, for example
            // UnlockArrows_Native as "UnlockAllArrows".
            Eih.OnReturn();
        }
        Assert.Equal(new[] { "FBConnect", "CoinPack2!", "FBConnect", "UnlockAllArrows", "UnlockAllSharks", "UnlockAllLevels" }, got);
    }

    [Fact]
    public void PageAdsOnlyOnAndroidAndDelayedOnesAfterTheirDelay()
    {
        Services();
        var ads = AdsManager1.myScript;
        var shown = AdsManager.Instance.pageAdsShown;
        ads.MenuAd(1); ads.IngameAd(1); ads.LevelCompAd(1); ads.LevelFailAd(1);
        ads.LF_WITH_DELAY();
        // Off Android, the four page-ad calls show nothing.
        EngineHost.RunSeconds(2f);
        // LF_WITH_DELAY has no platform check.
        Assert.Equal(new[] { ReachedPage.LevelFail }, shown);

        Application.platform = RuntimePlatform.Android;
        AdsManager.Instance.levelCompleteAdDelay = 2f;
        ads.LevelCompAd(1);
        ads.MenuAd(1);
        EngineHost.RunSeconds(1.9f);
        // On Android the menu ad shows at once, while the level-complete ad waits for its 2 s
        // delay.
        Assert.Equal(new[] { ReachedPage.LevelFail, ReachedPage.Menu }, shown);
        EngineHost.RunSeconds(0.2f);
        Assert.Equal(ReachedPage.LevelComplete, shown[2]);
    }

    [Fact]
    public void SignInTogglesAndTheFirstLaunchSignsInOnce()
    {
        Services();
        // The loaded level is set to the menu scene before the menu page wakes.
        Application.loadedLevelName = "MenuScene";
        var menu = Make("Menu");
        var page = menu.AddComponent<MenuPageHandler>();
        page._SignInBtn = Make("In", parent: menu.transform);
        page._SignOutBtn = Make("Out", parent: menu.transform);
        page._SignOutBtn.SetActive(false);
        Activate(menu);
        var games = PlayGameServicesHandler.Instance;

        Eih.OnExternalCallFromGame(SignIn);
        // SignIn signs in and swaps the buttons. Each later SignIn or Call_GPAuthenticate flips
        // signedIn.
        Assert.True(games.signedIn && page._SignOutBtn.activeSelf && !page._SignInBtn.activeSelf);
        AdsManager1.myScript.Call_GPAuthenticate();
        Assert.False(games.signedIn);
        AdsManager1.myScript.Call_GPAuthenticate();
        Assert.True(games.signedIn);
        Eih.OnExternalCallFromGame(SignIn);
        Assert.False(games.signedIn);
        Eih.OnExternalCallFromGame(FirstTimeSignIn);
        Assert.True(games.signedIn);
        AdsManager1.myScript.Call_GPAuthenticate();
        // After a sign-out through Call_GPAuthenticate, a second FirstTimeSignIn leaves the player
        // signed out.
        Eih.OnExternalCallFromGame(FirstTimeSignIn);
        Assert.False(games.signedIn);
    }

    [Theory]
    [InlineData(0, "Coins")]
    [InlineData(1, "Unlock")]
    [InlineData(2, "R1")]
    [InlineData(3, "R2")]
    [InlineData(4, "R3")]
    [InlineData(5, "vcoins")]
    [InlineData(6, "")]
    public void RewardVideoByCount(int count, string type)
    {
        Services();
        BtnAct_AdsRelated.myScript.Call_RewardVideo(count);
        // Counts 0 to 5 request one named video each; count 6 requests none.
        Assert.Equal(type, string.Join(",", AdsManager.Instance.rewardedVideosRequested));
    }

    [Theory]
    [InlineData(14, 499, 0, ACH_4)]
    [InlineData(15, 500, 1, ACH_4 + " " + ACH_2 + " " + ACH_3 + " " + ACH_1)]
    [InlineData(0, 0, 1, ACH_1)]
    public void CheckAchSubmitsTheAchievementsEarned(int divers, int fish, int sharkUnlocked, string ids)
    {
        Services();
        var g = Make("GameManager");
        var game = g.AddComponent<GameManager>();
        game.mi_scubaDiversKilled = divers;
        game.mi_fishesEaten = fish;
        Activate(g);
        PlayerPrefs.SetInt(StaticVariables._sIsSharkUnlocked, sharkUnlocked);
        // The shark unlock is saved after the GameManager wakes, so CheckAch reads it only when it
        // is called.
        AdsManager1.myScript.CheckAch();
        // The first two rows differ by one in each count and in the unlock, and the second adds
        // ACH_2, ACH_3 and ACH_1 after ACH_4. With zero counts, ACH_4 is not sent.
        Assert.Equal(ids, string.Join(" ", PlayGameServicesHandler.Instance.unlockedAchievements));
    }
}

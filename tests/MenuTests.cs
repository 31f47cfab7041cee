/*
 * Tests boot a save with Game.Boot and tap through the main menu: progress and music on start,
 * episode and level pages with their locks, unlocking levels and refilling energy for coins,
 * settings, rate-us, ads and store packs. Buy taps only print an unpaid answer; a pack is granted
 * only by calling MainMenuScript.PurchaseSuccessful with Sku plus the item name, which the last
 * tests do directly.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Game
{
    /// <summary>
    /// Prefix of every store item id; the rate-us link uses the same name without the trailing dot.
    /// </summary>
    const string Sku = "com.example.wild.tiger.jungle.hunting.simulator.";

    [Fact]
    public void MenuShowsProgressMusicAndBanner()
    {
        // XP 40 of max 100 shows "40 / 100" and fill 0.4, and 6 of 7 energy fills 6/7. Boot
        // already waited 1.1 s, so the banner is first printed between 2.9 and 3.2 s after start.
        PlayerPrefs.SetFloat(Constant.XP, 40);
        Boot(level: 12, coins: 2300, energy: 6);
        Assert.Equal("2300", Text("PlayerCoins"));
        Assert.Equal(6f / 7, Fill("EnergyBar"), 3);
        Assert.Equal("1", Text("PlayerLevel"));
        Assert.Equal("40 / 100", Text("XpShowText"));
        Assert.Equal(0.4f, Fill("XpFiller"), 3);
        Assert.True(Get<AudioSource>("MenuMusic").isPlaying);
        Assert.DoesNotContain("banner ad", Do("wait 1.8"));
        Assert.Contains("banner ad", Do("wait 0.3"));
    }

    [Theory]
    [InlineData(9, "unlockAllEpisode unlockAllLevelEpisode01 unlockAllLevelEpisode02 unlockAllLevelEpisode03", "")]
    [InlineData(10, "unlockAllEpisode unlockAllLevelEpisode02 unlockAllLevelEpisode03", "unlockAllLevelEpisode01")]
    [InlineData(20, "unlockAllEpisode unlockAllLevelEpisode03", "unlockAllLevelEpisode01 unlockAllLevelEpisode02")]
    [InlineData(30, "", "unlockAllEpisode unlockAllLevelEpisode01 unlockAllLevelEpisode02 unlockAllLevelEpisode03")]
    public void UnlockOffersHideAsProgressPassesTenTwentyThirty(int level, string shown, string hidden)
    {
        // Offers hide as the saved level passes 10, 20 and 30: at 9 all four show, 10 hides
        // episode 1's level pack, 20 also hides episode 2's, and 30 hides every offer including
        // unlockAllEpisode.
        Boot(level);
        Do("tap InAppButton OnInAppPressed");
        foreach (var name in shown.Split(' ', System.StringSplitOptions.RemoveEmptyEntries)) Assert.True(Shown(name), name);
        foreach (var name in hidden.Split(' ', System.StringSplitOptions.RemoveEmptyEntries)) Assert.False(Shown(name), name);
    }

    [Fact]
    public void MutedMusicStaysOffAndFullXpShowsTheLevelUp()
    {
        // A true music status keeps the menu music off. XP 100 of max 100 levels up at boot: level
        // 2, MaxXP 250, XP back to 0.
        Constant.SetMusicStatus(true);
        PlayerPrefs.SetFloat(Constant.XP, 100);
        Boot();
        Assert.False(Get<AudioSource>("MenuMusic").isPlaying);
        Assert.Equal("2", Text("Levelvalue"));
        Assert.Equal("0 / 250", Text("XpShowText"));
        Assert.Equal(2, Saved(Constant.PlayerLevel));
        Assert.Equal(250f, PlayerPrefs.GetFloat(Constant.MaxXP));
        Assert.Equal(0f, PlayerPrefs.GetFloat(Constant.XP));
    }

    [Fact]
    public void PlayOpensEpisodesUsablePastTenAndTwenty()
    {
        // With 11 saved, episode 2 is usable but episode 3 is not, and the host refuses a tap on a
        // button that is not interactable.
        Boot(level: 11);
        Do("tap PlayButton Play");
        Assert.True(Shown("Episode"));
        Assert.False(Shown("play"));
        Assert.True(Usable("Episode2"));
        Assert.False(Usable("Episode3"));
        Assert.Contains("refused", Do("tap Episode3 OnEpisode3Click"));
    }

    [Fact]
    public void EpisodePageAndBackOneScreenAtATime()
    {
        Boot(level: 25);
        Assert.False(Shown("backButton"));
        Do("tap PlayButton Play");
        Assert.True(Shown("backButton"));
        Do("tap Episode3 OnEpisode3Click");
        Assert.True(Shown("EpisodeLevel3"));
        Assert.False(Shown("Episode"));
        Do("tap backButton OnBackPressed");
        Assert.True(Shown("Episode"));
        Assert.False(Shown("EpisodeLevel3"));
        Assert.True(Shown("backButton"));
        Do("tap backButton OnBackPressed");
        Assert.True(Shown("play"));
        Assert.False(Shown("backButton"));
        Do("tap PlayButton Play");
        Assert.True(Shown("backButton"));
    }

    [Fact]
    public void ATapRightAfterOpeningAPageFindsItsLocksInPlace()
    {
        // No wait follows the page opening, so E2L9's lock must be in place at once; with 11 saved
        // it is refused.
        Boot(level: 11);
        Assert.Contains("refused: E2L9", Do("tap PlayButton Play", "tap Episode2 OnEpisode2Click", "tap E2L9 OnPlayPressed"));
    }

    [Fact]
    public void LevelButtonSelectsItsLevelAndStartsIt()
    {
        // With 13 saved, E2L3 is usable and E2L4 locked; the selected level is 10 per earlier page
        // plus the button, 10 + 3 = 13.
        Boot(level: 13);
        Do("tap PlayButton Play", "tap Episode2 OnEpisode2Click", "wait 0.1");
        Assert.True(Usable("E2L3"));
        Assert.False(Shown("E2L3Lock"));
        Assert.False(Usable("E2L4"));
        Assert.True(Shown("E2L4Lock"));
        Do("tap E2L3 OnPlayPressed", "wait 1.2");
        Assert.Equal(13, Constant.Selected_Level);
        Assert.Equal("GamePlay", Engine.activeScene);
    }

    [Theory]
    [InlineData(19, 2, 10, 9)]
    [InlineData(11, 2, 1, 1)]
    [InlineData(20, 2, 10, 10)]
    [InlineData(21, 3, 1, 1)]
    [InlineData(29, 3, 10, 9)]
    [InlineData(30, 3, 10, 10)]
    public void LevelButtonsAndLocksFollowEachPagesRule(int saved, int page, int buttons, int usable)
    {
        // A page opens (saved level - 10 per earlier page) buttons, e.g. 19 on page 2 gives 9 and
        // 30 on page 3 gives 10. Each checked button is either usable or shows its lock, never
        // both.
        Boot(saved);
        Do("tap PlayButton Play", $"tap Episode{page} OnEpisode{page}Click", "wait 0.1");
        for (int level = 1; level <= buttons; level++)
        {
            Assert.Equal(level <= usable, Usable($"E{page}L{level}"));
            Assert.Equal(level > usable, Shown($"E{page}L{level}Lock"));
        }
    }

    [Fact]
    public void UnlockingTheNextLevelTakesCoinsAndOpensItsButton()
    {
        // Only the next level's lock answers: E1L3 opens no dialog, E1L2 offers the unlock for
        // 1500. Confirming saves level 2 and leaves 1600 - 1500 = 100 coins.
        Boot(level: 1, coins: 1600);
        Do("tap PlayButton Play", "tap Episode1 OnEpisode1Click", "wait 0.1", "tap E1L3Lock OnLockedPressed");
        Assert.False(Shown("UnlockDialog"));
        Do("tap E1L2Lock OnLockedPressed");
        Assert.Equal("1500", Text("UnlockLevelValue"));
        Do("tap UnlockConfirm UnlockNextLevel", "tap Episode1 OnEpisode1Click", "wait 0.1");
        Assert.Equal(2, Saved(Constant.level));
        Assert.Equal("100", Text("PlayerCoins"));
        Assert.False(Shown("E1L2Lock"));
        Assert.True(Usable("E1L2"));
    }

    [Fact]
    public void UnlockShortOfCoinsOpensTheInAppScreen()
    {
        // 1499 coins is one short of the 1500 price: nothing is saved or taken and the in-app
        // screen opens.
        Boot(level: 1, coins: 1499);
        Do("tap PlayButton Play", "tap Episode1 OnEpisode1Click", "wait 0.1", "tap E1L2Lock OnLockedPressed", "tap UnlockConfirm UnlockNextLevel");
        Assert.Equal(1, Saved(Constant.level));
        Assert.Equal(1499, Saved(Constant.PlayerCoins));
        Assert.True(Shown("InAppsScreen"));
    }

    [Fact]
    public void SettingsToggleSoundAndMusic()
    {
        // A true sound status means muted, so the music toggle and closing the panel print no
        // clip; turning both back on plays music and closing prints clip 0.
        Boot();
        Do("tap SettingsButton OnSettingPresssed");
        Assert.True(Shown("SoundON"));
        Assert.True(Shown("MusicON"));
        Assert.True(Shown("SettingBG"));
        Do("tap SoundON OnSoundPressed");
        Assert.True(Constant.GetSoundStatus());
        Assert.True(Shown("SoundOff"));
        Assert.DoesNotContain("sound: clip", Do("tap MusicON OnMusicPressed", "tap SettingDown OnSettingDownPressed"));
        Assert.False(Get<AudioSource>("MenuMusic").isPlaying);
        Assert.False(Shown("SettingBG"));
        Assert.True(Shown("SettingUp"));
        Do("tap MusicOFF OnMusicPressed", "tap SoundOff OnSoundPressed");
        Assert.True(Get<AudioSource>("MenuMusic").isPlaying);
        Assert.Contains("sound: clip 0", Do("tap SettingClose OnSettingBackPressed"));
        Assert.False(Shown("Setting"));
    }

    [Fact]
    public void RateUsAndMoreGamesOpenTheirPages()
    {
        Boot();
        // The rate-us page hides the play panel until answered, and Yes opens the store page for
        // the package name.
        Do("tap RateUsButton RateUsPressed");
        Assert.False(Shown("play"));
        Assert.Contains("OpenURL: market://details?id=com.example.wild.tiger.jungle.hunting.simulator", Do("tap RateYes RateUs"));
        Assert.True(Shown("play"));
        Assert.Contains("OpenURL: " + Constant.More_App_URL, Do("tap MoreGames MoregamesPressed"));
        Do("tap RateUsButton OnRateUSButtonPressed", "tap RateLater RateUsLater");
        Assert.False(Shown("rateUs"));
    }

    [Fact]
    public void StartingALevelTakesEnergyOrOpensTheEnergyDialog()
    {
        // Starting level 1 from the menu uses one energy, 7 to 6; with 0 energy the level button
        // keeps the menu and opens the energy dialog.
        Level(1);
        Assert.Equal(6, Saved(Constant.PlayerEnergy));
        Assert.Equal(1, Constant.Selected_Level);
        Do("tap PauseButton OnPausePressed", "tap Home OnHomePressed", "wait 1.2");
        PlayerPrefs.SetInt(Constant.PlayerEnergy, 0);
        Do("tap PlayButton Play", "tap Episode1 OnEpisode1Click", "wait 0.1", "tap E1L1 OnPlayPressed", "wait 1.2");
        Assert.Equal("MainMenu", Engine.activeScene);
        Assert.True(Shown("EnergyDialog"));
    }

    [Fact]
    public void EnergyDialogRefillsForCoins()
    {
        // With 2 energy the refill costs 1000; buying fills to 7, leaves 200 coins and closes the
        // dialog.
        Boot(coins: 1200, energy: 2);
        Do("tap EnergyButton OnEnergyBarPressed");
        Assert.Equal("1000", Text("EnergyRefillValue"));
        Assert.False(Shown("EnergyFullHeading"));
        Do("tap RefillButton OnEnergyeRefillPressed");
        Assert.Equal(7, Saved(Constant.PlayerEnergy));
        Assert.Equal("200", Text("PlayerCoins"));
        Assert.False(Shown("EnergyDialog"));
    }

    [Fact]
    public void EnergyDialogWhenFullShortOfCoinsAndCancelled()
    {
        // At full energy the full heading shows in place of the refill button. At 1 energy, 999
        // coins is under the 1000 price, so nothing is refilled and the in-app screen opens.
        Boot(coins: 999, energy: 7);
        Do("tap EnergyButton OnEnergyBarPressed");
        Assert.True(Shown("EnergyFullHeading"));
        Assert.False(Shown("RefillButton"));
        Do("tap EnergyCancel OnCancelEnergyPressed");
        Assert.False(Shown("EnergyDialog"));
        PlayerPrefs.SetInt(Constant.PlayerEnergy, 1);
        Do("tap EnergyButton OnEnergyBarPressed", "tap RefillButton OnEnergyeRefillPressed");
        Assert.Equal(1, Saved(Constant.PlayerEnergy));
        Assert.True(Shown("InAppsScreen"));
    }

    [Fact]
    public void BuyingIsAnsweredUnpaidAndOnlyTheStoreCallbackGrants()
    {
        Boot();
        // A PurchaseSuccessful tap sent through the host is refused, so coins stay 1500 and ads
        // stay on until the direct call grants 2000 (3500).
        var said = Do("tap InAppButton OnInAppPressed", "tap coins2000 buyItem coins2000", "tap RemoveAds OnRemoveAdsPressed", "tap coins2000 PurchaseSuccessful " + Sku + "coins2000");
        Assert.Contains("purchase " + Sku + "coins2000: unpaid", said);
        Assert.Contains("purchase " + Sku + "removeads: unpaid", said);
        Assert.Contains("refused", said);
        Assert.Equal(1500, Saved(Constant.PlayerCoins));
        Assert.False(ConsoliGSSUtills.areAdsRemoved());
        Get<MainMenuScript>("MenuCanvas").PurchaseSuccessful(Sku + "coins2000");
        Assert.Equal("3500", Text("PlayerCoins"));
    }

    [Theory]
    [InlineData("coins4000", 1, 5500)]
    [InlineData("coins6000", 1, 7500)]
    [InlineData("coins10000", 1, 11500)]
    [InlineData("coins20000", 1, 21500)]
    [InlineData("coins50000", 1, 51500)]
    [InlineData("unlockallepisodes", 30, 1500)]
    [InlineData("unlockepisode1", 11, 1500)]
    [InlineData("unlockepisode2", 21, 1500)]
    [InlineData("unlockepisode3", 30, 1500)]
    public void EachPackGrantsItsCoinsOrLevel(string item, int level, int coins)
    {
        // Coin packs add their amount to the booted 1500; episode packs save the first level of
        // the next episode (11, 21) or 30 for the last episode and for all.
        Boot();
        Get<MainMenuScript>("MenuCanvas").PurchaseSuccessful(Sku + item);
        Do("wait 0.1");
        Assert.Equal(level, Saved(Constant.level));
        Assert.Equal(coins, Saved(Constant.PlayerCoins));
    }

    [Fact]
    public void RemoveAdsTurnsAdsOffAndDisablesItsButton()
    {
        // After removeads no banner is printed in 3 s and the remove-ads button is disabled.
        Boot();
        Get<MainMenuScript>("MenuCanvas").PurchaseSuccessful(Sku + "removeads");
        Assert.True(ConsoliGSSUtills.areAdsRemoved());
        Assert.DoesNotContain("banner ad", Do("wait 3"));
        Assert.False(Usable("RemoveAds"));
    }

    [Fact]
    public void EscapeShowsTheExitAd()
    {
        // Escape on the menu prints the exit ad within 0.1 s.
        Boot();
        Assert.Contains("exit ad", Do("key escape", "wait 0.1"));
    }
}

/*
 * Drive the game's startup and energy rules through the Game base class: each test seeds or reads
 * PlayerPrefs, starts or boots the game, advances time with scripted steps such as waits, taps,
 * pause and resume, then checks saved values, the active scene or the energy timer. Energy comes
 * back one unit per five minutes, whether played or away, up to seven, and most cases fake time
 * away by back-dating the saved energy timestamp.
 */
using System;
using UnityEngine;
using Xunit;

public class BootTests : Game
{
    [Fact]
    public void FirstRunSeedsTheSaveThenOpensTheMenuKeepingGameState()
    {
        // A boot with level 0 must write the starting save checked below and land on MainMenu.
        Boot(level: 0);
        Assert.Equal(1, Saved(Constant.level));
        Assert.Equal(1500, Saved(Constant.PlayerCoins));
        Assert.Equal(7, Saved(Constant.PlayerEnergy));
        Assert.Equal(0f, PlayerPrefs.GetFloat(Constant.XP));
        Assert.Equal(100f, PlayerPrefs.GetFloat(Constant.MaxXP));
        Assert.Equal(1, Saved(Constant.PlayerLevel));
        Assert.Equal("MainMenu", Engine.activeScene);
        // Play, episode 1, then level E1L1; after the 1.2 s load into GamePlay the GameState
        // object must still be shown.
        Do("tap PlayButton Play", "tap Episode1 OnEpisode1Click", "wait 0.1", "tap E1L1 OnPlayPressed", "wait 1.2");
        Assert.Equal("GamePlay", Engine.activeScene);
        Assert.True(Shown("GameState"));
    }

    [Fact]
    public void MenuWaitsOneSecondAndCleardataWipesTheSave()
    {
        PlayerPrefs.SetInt(Constant.level, 9);
        PlayerPrefs.SetInt(Constant.PlayerCoins, 3);
        Host.Start();
        Find("GameState").SetActive(false);
        // Adding a GameState with Cleardata set must replace the seeded save (level 9, 3 coins)
        // with the defaults at once, before any time passes.
        Engine.Build(() => new GameObject("Wiper").AddComponent<GameState>().Cleardata = true);
        Assert.Equal(1, Saved(Constant.level));
        Assert.Equal(1500, Saved(Constant.PlayerCoins));
        // The menu must not open before one second: still Splash at 0.9 s, MainMenu by 1.1 s.
        Do("wait 0.9");
        Assert.Equal("Splash", Engine.activeScene);
        Do("wait 0.2");
        Assert.Equal("MainMenu", Engine.activeScene);
    }

    /// <summary>
    /// Back-dates the saved energy timestamp by the given minutes, stored as DateTime.ToBinary in
    /// decimal text.
    /// </summary>
    static void AwayFor(double minutes) =>
        PlayerPrefs.SetString(Constant.EnergyTime, DateTime.Now.AddMinutes(-minutes).ToBinary().ToString());

    [Fact]
    public void EnergyComesBackForTimeAwayWithMinutesCarried()
    {
        // Only whole minutes count: 17.5 gives 17, so three refills (2 to 5) and 17 % 5 = 2
        // minutes, or 120 s, carried onto the timer; the range allows two more seconds.
        AwayFor(17.5);
        Boot(energy: 2);
        Assert.Equal(5, Saved(Constant.PlayerEnergy));
        Assert.InRange(Get<GameState>("GameState").CurrentEnergyTime, 120, 122);
    }

    [Fact]
    public void EnergyFromTimeAwayUnderFiveMinutesCappedAndOnResume()
    {
        PlayerPrefs.SetInt(Constant.level, 3);
        PlayerPrefs.SetInt(Constant.PlayerEnergy, 5);
        // Without any back-dating, reaching the menu must leave energy at 5.
        Host.Start();
        Do("wait 1.1");
        Assert.Equal("MainMenu", Engine.activeScene);
        Assert.Equal(5, Saved(Constant.PlayerEnergy));

        AwayFor(3.5);
        // 3.5 minutes is short of one refill, so energy stays 2 and the whole 3 minutes become 180
        // s on the timer.
        Boot(energy: 2);
        Assert.Equal(2, Saved(Constant.PlayerEnergy));
        Assert.InRange(Get<GameState>("GameState").CurrentEnergyTime, 180, 182);

        Do("pause");
        AwayFor(12);
        // Resuming also credits time away: 12 minutes gives two refills, 2 to 4.
        Do("resume");
        Assert.Equal(4, Saved(Constant.PlayerEnergy));

        AwayFor(26);
        // 26 minutes gives five refills, 4 to 9, capped at 7, and a full bar zeroes the timer.
        Do("resume");
        Assert.Equal(7, Saved(Constant.PlayerEnergy));
        Assert.Equal(0, Get<GameState>("GameState").CurrentEnergyTime);

        PlayerPrefs.SetInt(Constant.PlayerEnergy, 0);
        // Even from 0, an hour's twelve refills stop at the cap of 7.
        AwayFor(60);
        Do("resume");
        Assert.Equal(7, Saved(Constant.PlayerEnergy));
    }

    [Fact]
    public void EnergyRefillsEveryFiveMinutesOfPlayAndTheMenuBarShowsIt()
    {
        Boot(energy: 3);
        // The refill must land after 297 but by 299 seconds of waiting after Boot returns.
        Do("wait 297");
        Assert.Equal(3, Saved(Constant.PlayerEnergy));
        Do("wait 2");
        Assert.Equal(4, Saved(Constant.PlayerEnergy));
        // The bar shows energy over the cap of 7: 4/7 ≈ 0.571, checked to three decimals.
        Assert.Equal(4f / 7, Fill("EnergyBar"), 3);
    }

    [Fact]
    public void EnergyRefillsDuringGameplayToo()
    {
        Level(1);
        PlayerPrefs.SetInt(Constant.PlayerEnergy, 5);
        // Half a second short of the 300 s refill, so one second inside a level must add one unit.
        Get<GameState>("GameState").CurrentEnergyTime = 299.5f;
        Do("wait 1");
        Assert.Equal(6, Saved(Constant.PlayerEnergy));
    }
}

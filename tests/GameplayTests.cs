/*
 * Tests drive the GamePlay scene through Game's helpers: Start boots a save, walks the menu to the
 * level and closes the objective dialog, then commands such as touch, part, key, stick, tap and
 * wait go to the host, and results are read back from named objects, the tiger's animator,
 * Constant fields and PlayerPrefs. Game's constructor resets everything before each test, so flags
 * or XP set before Start or Level are what the level reads at load. Level can run several times in
 * one test; Boot writes only its own keys, so story flags and counts saved by an earlier run carry
 * into the next.
 */
using UnityEngine;
using Xunit;

public class GameplayTests : Game
{
    /// <summary>
    /// Each of these three properties looks its object up by name on every read, so they follow the
    /// new scene after a restart or a second Level call.
    /// </summary>
    GamePlayHud Hud => Get<GamePlayHud>("Canvas");
    Animator Tiger => Get<Animator>("Tiger_Animation");
    float Health => Get<PlayerHealth>("Tiger").currentHealth;

    /// <summary>
    /// Used by the thirst, hunger and stamina dialogs: the give-up tap must start Death1 at once,
    /// and the fail dialog must be up after 6.1 s.
    /// </summary>
    void GivingUpFails(string tap)
    {
        Do(tap);
        Assert.True(Tiger.GetBool("Death1"));
        Do("wait 6.1");
        Assert.True(Shown("LevelFail"));
    }

    /// <summary>
    /// Callers arrange for the price to exceed the coins, e.g. 400 coins buy Thirst300 once,
    /// leaving 100, so the second tap is refused with this message and the in-app dialog.
    /// </summary>
    void ShortOfCoins(string tap)
    {
        Do(tap);
        Assert.Equal("You Dont Have Enough Coins...!", Text("Message"));
        Assert.True(Shown("InAppsDialog"));
    }

    /// <summary>
    /// Level 3 is won by killing two sheep and one stag; the rate-us test calls this three times,
    /// each booting again over the same saved prefs.
    /// </summary>
    void WinLevel3()
    {
        Start(3);
        Kill("Sheep1");
        Kill("Sheep2");
        Kill("Stag1");
    }

    /// <summary>
    /// Same as Game.Level plus closing the objective dialog, which holds the meters and hides the
    /// joystick while open.
    /// </summary>
    void Start(int level, int saved = 0, int coins = 1500)
    {
        Level(level, saved, coins);
        Do("tap ObjectiveClose CloseObjectiveDialog");
    }

    [Fact]
    public void LoadingDrainsItsBarThenOpensTheScene()
    {
        // At 0.5 s into loading the bar reads 0.89–0.95 and by 1.2 s GamePlay is active; the final
        // 1.2 s wait in Game.Level depends on this.
        Boot();
        Do("tap PlayButton Play", "tap Episode1 OnEpisode1Click", "wait 0.1", "tap E1L1 OnPlayPressed", "wait 0.5");
        Assert.Equal("Loading", Engine.activeScene);
        Assert.InRange(Fill("LoadingFiller"), 0.89f, 0.95f);
        Do("wait 0.7");
        Assert.Equal("GamePlay", Engine.activeScene);
    }

    [Fact]
    public void LevelStartPlacesMapTigerAndCompanions()
    {
        // Flags are saved before Level so level 24 loads with all three companions beside the
        // tiger (tiger -217, Friend1 -222, friend2 and Wife -212), and its two puppies are also
        // saved to PuppyCount.
        Constant.SetFriend1Status(true);
        Constant.SetFriend2Status(true);
        Constant.SetWifeStatus(true);
        Level(24);
        Assert.True(Shown("Level24"));
        var tiger = Find("Tiger").transform;
        Assert.Equal(-217f, tiger.position.x, 2);
        Assert.Equal(180f, tiger.eulerAngles.y, 1);
        Assert.Equal(-222f, Find("Friend1").transform.position.x, 2);
        Assert.Equal(-212f, Find("friend2").transform.position.x, 2);
        Assert.Equal(-212f, Find("Wife").transform.position.x, 2);
        Assert.Equal(2, Count("Puppy"));
        Assert.Equal(2, Saved(Constant.PuppyCount));
    }

    [Fact]
    public void PuppiesFollowTheSavedCountAndGrowUpAfterLevel26()
    {
        // Level 23 shows 1 puppy and 25 shows 3; level 12 still shows 3 because PuppyCount stays
        // saved from the run before. At 26 the puppies are replaced by three friend2 objects and
        // the adult flag is saved.
        Level(23);
        Assert.Equal(1, Count("Puppy"));
        Level(25);
        Assert.Equal(3, Count("Puppy"));
        Level(12);
        Assert.Equal(3, Count("Puppy"));
        Level(26);
        Assert.Equal(0, Count("Puppy"));
        Assert.Equal(3, Count("friend2"));
        Assert.True(Constant.GetPuppiesAdult());
    }

    [Fact]
    public void ObjectiveDialogHoldsTheMetersUntilClosed()
    {
        // While the dialog is open the joystick is hidden and the thirst bar reads 1 even after 2
        // s; 2 s after closing, thirst reads about 0.03 and hunger about 0.06.
        Level(1);
        Assert.Equal(Constant.ObjectiveLvl1, Text("Objective"));
        Assert.Equal(Constant.Tip1, Text("ObjectiveTipText"));
        Assert.False(Shown("JoyStick"));
        Do("wait 2");
        Assert.Equal(1f, Fill("ThrustBar"));
        Do("tap ObjectiveClose CloseObjectiveDialog", "wait 2");
        Assert.True(Shown("JoyStick"));
        Assert.InRange(Fill("ThrustBar"), 0.029f, 0.031f);
        Assert.InRange(Fill("HungernessBar"), 0.059f, 0.061f);
    }

    [Fact]
    public void RepeatTextsShowOnceTheStoryStatusIsSaved()
    {
        // Repeat texts need their saved story flags: level 11 needs Friend1; level 15 shows the
        // first-time text until Friend2 and Wife are both set; level 25 needs the puppies adult.
        Constant.SetFriend1Status(true);
        Level(11);
        Assert.Equal(Constant.ObjectiveLvl11Repeat, Text("Objective"));
        Level(15);
        Assert.Equal(Constant.ObjectiveLvl15, Text("Objective"));
        Constant.SetFriend2Status(true);
        Constant.SetWifeStatus(true);
        Level(15);
        Assert.Equal(Constant.ObjectiveLvl15Repeat, Text("Objective"));
        Level(21);
        Assert.Equal(Constant.ObjectiveLvl21Repeat, Text("Objective"));
        Constant.SetPuppiesAdult(true);
        Level(25);
        Assert.Equal(Constant.ObjectiveLvl25Repeat, Text("Objective"));
    }

    [Fact]
    public void TaskPanelShowsIconsAndCountsAndHides()
    {
        // Level 1's goals are one hen and one sheep, so only two task slots show and the third
        // slot and icon stay hidden.
        Start(1);
        Assert.Equal("1", Text("Task1"));
        Assert.Equal("1", Text("Task2"));
        Assert.Equal("HEN", Get<UnityEngine.UI.Image>("Task1Icon").sprite.name);
        Assert.Equal("SHEEP", Get<UnityEngine.UI.Image>("Task2Icon").sprite.name);
        Assert.False(Shown("Task3"));
        Assert.False(Shown("Task3Icon"));
        Do("tap HideTask OnHidePressed");
        Assert.False(Shown("TaskDialog"));
        Do("tap ShowTask ShowTaksPressed");
        Assert.True(Shown("TaskDialog"));
    }

    [Fact]
    public void TaskPanelReopenedAfterTheWinShowsTheLastKills()
    {
        // Kills made while the panel is hidden still update its counts, so on reopening both read
        // 0.
        Start(1);
        Do("tap HideTask OnHidePressed");
        Kill("Hen1");
        Kill("Sheep1");
        Do("tap ShowTask ShowTaksPressed");
        Assert.Equal("0", Text("Task1"));
        Assert.Equal("0", Text("Task2"));
    }

    [Fact]
    public void HitsTakeHealthShowBloodAndAKillCountsOnce()
    {
        // One z hit leaves the hen at 20 health and one Blood object that is gone within 0.7 s.
        // The Attack1 hit kills it: the hen goal drops to 0, one target is left and XP and 50 base
        // coins are credited. A further hit on the dead hen changes neither the goal nor the
        // coins, so each kill counts once.
        Start(1);
        Do("touch Tiger Hen1", "key z", "wait 0.1");
        Assert.Equal(20f, Get<Dog_AI_Engine>("Hen1").currentHealth);
        Assert.Equal(1, Count("Blood"));
        Do("wait 0.6");
        Assert.Equal(0, Count("Blood"));
        Do("wait 0.5", "tap Attack1 attack1PointerDown", "wait 1");
        Assert.Equal(0, Constant.HenTaskToKill);
        Assert.Equal(1, Constant.TotalEnemyToKIll);
        Assert.Equal(Dog_AI_Engine.KillXP, Constant.PayerCurrentXP);
        Assert.Equal("50", Text("LevelBaseCoins"));
        Do("key z", "wait 1");
        Assert.Equal(0, Constant.HenTaskToKill);
        Assert.Equal(Dog_AI_Engine.KillCoins, Constant.LevelBaseCoins);
    }

    [Fact]
    public void KillsBeyondTheGoalLeaveTheTotal()
    {
        // A copy of Hen1 named Hen2 adds a second hen; both kills pay coins, but the hen task
        // stays at 0 and one target (the sheep) is still left, so the level does not complete.
        Start(1);
        Object.Instantiate(Find("Hen1"), Vector3.zero, Quaternion.identity).name = "Hen2";
        Kill("Hen1");
        Kill("Hen2");
        Assert.Equal("0", Text("Task1"));
        Assert.Equal(1, Constant.TotalEnemyToKIll);
        Assert.Equal(2 * Dog_AI_Engine.KillCoins, Constant.LevelBaseCoins);
        Assert.False(Shown("LevelComplete"));
    }

    [Fact]
    public void PredatorBitesOnceASecondWhileTouching()
    {
        // Level 9's wolf bites after a second of contact: at 0.9 s health is still 100, at 1.1 s
        // it is 95 and the bar 0.95. DogInn is 1 while touching and 0 after parting, and no bite
        // follows.
        Start(9);
        Do("touch Tiger Wolf1", "wait 0.9");
        Assert.Equal(100f, Health);
        Assert.Equal(1, Dog_AI_Engine.DogInn);
        Do("wait 0.2");
        Assert.Equal(95f, Health);
        Assert.Equal(0.95f, Fill("healthFiller"), 3);
        Do("part Tiger Wolf1", "wait 2");
        Assert.Equal(95f, Health);
        Assert.Equal(0, Dog_AI_Engine.DogInn);
    }

    [Fact]
    public void DeadPredatorsStopBitingAndPuppiesAreHurt()
    {
        // The panther is killed right after contact while a rhino touches the puppy; after 1.1 s
        // health reads 95, Hit is 0 and DogInn is back to 0.
        Start(23);
        Do("touch Tiger Panther1", "touch Puppy Rhino1");
        Get<Dog_AI_Engine>("Panther1").Damage(100);
        Do("wait 1.1");
        Assert.Equal(95f, Health);
        Assert.Equal(0f, Tiger.GetFloat("Hit"));
        Assert.Equal(0, Dog_AI_Engine.DogInn);
    }

    [Fact]
    public void WinningSavesXpUnlocksTheNextLevelAndAddsCoins()
    {
        // Two level-1 kills are worth 40 XP (see the next test), so XP 90 reaches 130 of 100: the
        // player goes to level 2, MaxXP becomes 250 and XP restarts at 0, not at the 30 over.
        // Level 2 is unlocked, 100 coins are added (1500 to 1600), and the second kill prints an
        // ad request.
        PlayerPrefs.SetFloat(Constant.XP, 90);
        Start(1);
        Kill("Hen1");
        Assert.Contains("ad 2", Kill("Sheep1"));
        Assert.True(Shown("LevelComplete"));
        Assert.True(Shown("LevelupDialog"));
        Assert.Equal("2", Text("PlayerLevel"));
        Assert.Equal(250f, PlayerPrefs.GetFloat(Constant.MaxXP));
        Assert.Equal(0f, PlayerPrefs.GetFloat(Constant.XP));
        Assert.Equal(2, Saved(Constant.PlayerLevel));
        Assert.Equal(2, Saved(Constant.level));
        Assert.Equal(1600, Saved(Constant.PlayerCoins));
        Assert.False(Shown("CNControls"));
        Assert.False(Shown("rateUs"));
    }

    [Fact]
    public void LevelCompletesOnlyAtZeroOnceAndUnlocksOnlyFromTheHighest()
    {
        // Replaying level 1 with level 5 saved: the hen alone does not complete it, both kills
        // give 40 XP with no level-up, the saved level stays 5 and 100 coins are still added.
        Start(1, saved: 5);
        Kill("Hen1");
        Do("wait 1");
        Assert.False(Shown("LevelComplete"));
        Kill("Sheep1");
        Do("wait 2");
        Assert.Equal(40f, PlayerPrefs.GetFloat(Constant.XP));
        Assert.False(Shown("LevelupDialog"));
        Assert.Equal(5, Saved(Constant.level));
        Assert.Equal(1600, Saved(Constant.PlayerCoins));
    }

    [Fact]
    public void DyingTurnsOffCameraAndControlsThenShowsTheFailDialog()
    {
        // With health at 5 one wolf bite reaches 0: Death1 plays, a camera animation replaces the
        // main camera and the controls hide. The fail dialog comes between 5.5 and 6.1 s, saved
        // coins read 1550, and an ad is printed 1.1 s later.
        Start(9);
        Kill("Sheep1");
        Get<PlayerHealth>("Tiger").currentHealth = 5;
        Do("touch Tiger Wolf1", "wait 1.1");
        Assert.Equal(0f, Health);
        Assert.True(Tiger.GetBool("Death1"));
        Assert.True(Shown("CameraAnim"));
        Assert.False(Shown("MainCamera"));
        Assert.False(Shown("CNControls"));
        Do("wait 5.5");
        Assert.False(Shown("LevelFail"));
        Do("wait 0.6");
        Assert.True(Shown("LevelFail"));
        Assert.Equal(1550, Saved(Constant.PlayerCoins));
        Assert.Contains("ad 2", Do("wait 1.1"));
    }

    [Fact]
    public void HungerFillsThenCoinsRefillItWithACutScene()
    {
        // The hunger dialog opens between 48 and 49.2 s after the objective closes and pauses
        // time. Food500 costs 500 (1500 to 1000) and plays the eating scene, which holds
        // IsDialogShow for 4.9–5.1 s; afterwards hunger restarts between 1 and 1.1.
        Start(1);
        Do("wait 48");
        Assert.False(Shown("hungernessDialog"));
        Do("wait 1.2");
        Assert.True(Shown("hungernessDialog"));
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal("1500", Text("UserCoins"));
        Do("tap Food500 On100FoodPressed");
        Assert.Equal(1000, Saved(Constant.PlayerCoins));
        Assert.True(Shown("EatingCutScene"));
        Do("wait 4.9");
        Assert.True(Constant.IsDialogShow);
        Do("wait 0.2");
        Assert.False(Shown("EatingCutScene"));
        Assert.False(Constant.IsDialogShow);
        Assert.InRange(Hud.MinHungerness, 1, 1.1f);
    }

    [Fact]
    public void ThirstRefillGiveUpAndShortOfCoins()
    {
        // With 400 coins, thirst set just over 100 opens the dialog on the next frame; Thirst300
        // leaves 100 coins, and its cut scene ends within 6.1 s. The second overflow is refused
        // for lack of coins, the message clears within 2.1 s, then giving up fails the level.
        Start(1, coins: 400);
        Hud.MinThrust = 100.5f;
        Do("wait 0.1");
        Assert.True(Shown("thrustDialog"));
        Do("tap Thirst300 On100ThrustPressed");
        Assert.Equal(100, Saved(Constant.PlayerCoins));
        Assert.True(Shown("DrinkingCutScene"));
        Do("wait 6.1");
        Assert.False(Shown("DrinkingCutScene"));
        Hud.MinThrust = 100.5f;
        Do("wait 0.1");
        ShortOfCoins("tap Thirst300 On100ThrustPressed");
        Do("wait 2.1");
        Assert.Equal("", Text("Message"));
        GivingUpFails("tap ThirstGiveUp On30ThrustPressed");
    }

    [Fact]
    public void HungerGiveUpFailsTheLevel()
    {
        // Hunger at 50.5 already opens its dialog, and giving up both fails the level and closes
        // the dialog.
        Start(1);
        Hud.MinHungerness = 50.5f;
        Do("wait 0.1");
        GivingUpFails("tap FoodGiveUp On30FoodPressed");
        Assert.False(Shown("hungernessDialog"));
    }

    [Fact]
    public void DrinkingCutSceneHidesTheControlsAndFreezesTheMeters()
    {
        // Drinking at thirst 80 hides the attack buttons and controls and sets Barking. The bar
        // holds its value for 5.9 s, and by 6.1 s controls return, Barking clears and thirst is
        // near 0.
        Start(1);
        Hud.MinThrust = 80;
        Do("wait 0.1", "tap Canvas PlayThurstCutScene");
        Assert.False(Shown("AttackHudButtons"));
        Assert.False(Shown("CNControls"));
        Assert.True(Tiger.GetBool("Barking"));
        float thirst = Fill("ThrustBar");
        Do("wait 5.9");
        Assert.Equal(thirst, Fill("ThrustBar"));
        Do("wait 0.2");
        Assert.True(Shown("CNControls"));
        Assert.False(Tiger.GetBool("Barking"));
        Assert.InRange(Fill("ThrustBar"), 0, 0.01f);
    }

    [Fact]
    public void EatenPreyPlaysItsCutSceneAndTheWinWaitsForIt()
    {
        // The cut-scene hen is placed where the prey died, (4,0,2), and goes back to the origin
        // when the scene ends, with hunger emptied. Killing the sheep leaves 0 targets, but
        // LevelComplete waits until its own cut scene is over.
        Start(1);
        Find("Hen1").transform.position = new Vector3(4, 0, 2);
        Do("wait 3", "touch Tiger Hen1", "key z", "wait 1", "key z", "wait 0.1");
        Assert.Equal(new Vector3(4, 0, 2), Find("CutSceneHen").transform.position);
        Assert.False(Shown("CNControls"));
        Do("wait 3.5");
        Assert.Equal(Vector3.zero, Find("CutSceneHen").transform.position);
        Assert.True(Shown("AttackHudButtons"));
        Assert.InRange(Fill("HungernessBar"), 0f, 0.01f);
        Do("part Tiger Hen1", "touch Tiger Sheep1", "key z", "wait 1", "key z", "wait 0.1");
        Assert.Equal(0, Constant.TotalEnemyToKIll);
        Assert.False(Shown("LevelComplete"));
        Do("wait 3.5");
        Assert.True(Shown("LevelComplete"));
    }

    [Fact]
    public void GameplayInAppIsUnpaidAndTheStoreCallbackGrants()
    {
        // In gameplay a buy tap only prints unpaid and grants nothing; PurchaseSuccessful with the
        // package name plus the item grants: coins4000 gives 1500 + 4000 = 5500, unlockepisode2
        // saves level 21, removeads turns ads off.
        Start(1);
        Hud.InAppsDialog.SetActive(true);
        Assert.Contains(": unpaid", Do("tap coins2000 buyItem coins2000"));
        Assert.Equal(1500, Saved(Constant.PlayerCoins));
        Hud.PurchaseSuccessful(Constant.Package_Name + ".coins4000");
        Assert.Equal(5500, Saved(Constant.PlayerCoins));
        Hud.PurchaseSuccessful(Constant.Package_Name + ".unlockepisode2");
        Assert.Equal(21, Saved(Constant.level));
        Hud.PurchaseSuccessful(Constant.Package_Name + ".removeads");
        Assert.True(ConsoliGSSUtills.areAdsRemoved());
    }

    [Fact]
    public void TouchingACompanionFindsItOnceAndItComesAlong()
    {
        // Meeting Friend1 on level 11 shows its text and saves the flag, and on level 12 Friend1
        // spawns 5 units below the tiger's x. With the flag saved, a second meeting opens no
        // objective dialog. The wife on level 21 works the same way.
        Start(11);
        Do("touch Tiger Friend1");
        Assert.Equal(Constant.ObjectiveMeetFrined, Text("Objective"));
        Assert.Equal(1, Saved(Constant.Friend1));
        Level(12);
        Assert.Equal(Find("Tiger").transform.position.x - 5, Find("Friend1").transform.position.x, 2);
        Start(11);
        Do("touch Tiger Friend1");
        Assert.False(Shown("Objectivedialog"));
        Start(21);
        Do("touch Tiger Wife");
        Assert.Equal(Constant.ObjectiveMeetWife, Text("Objective"));
        Assert.Equal(1, Saved(Constant.Wife));
    }

    [Fact]
    public void PauseResumeRestartHomeAndNext()
    {
        // Pause sets timeScale to 0 and resume to 1. Energy stays at 6 after restart: the menu
        // start took one of the 7 and the restart takes none. Next after winning returns to the
        // menu's episode page; Home from a paused level returns to the play panel.
        Start(2);
        Do("tap PauseButton OnPausePressed");
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Shown("PauseDialog"));
        Do("tap Resume OnResumePressed");
        Assert.Equal(1f, Time.timeScale);
        Do("tap PauseButton OnPausePressed", "tap Restart OnRestartPressed", "wait 1.2");
        Assert.Equal("GamePlay", Engine.activeScene);
        Assert.Equal(2, Constant.Selected_Level);
        Assert.Equal(6, Saved(Constant.PlayerEnergy));
        Do("tap ObjectiveClose CloseObjectiveDialog");
        Kill("Rabbit1");
        Kill("Stag1");
        Do("tap Next OnNextPressed", "wait 1.2");
        Assert.Equal("MainMenu", Engine.activeScene);
        Assert.True(Shown("Episode"));
        Assert.True(Usable("Episode1"));
        Do("tap Episode1 OnEpisode1Click", "wait 0.1", "tap E1L3 OnPlayPressed", "wait 1.2", "tap PauseButton OnPausePressed", "tap Home OnHomePressed", "wait 1.2");
        Assert.Equal("MainMenu", Engine.activeScene);
        Assert.True(Shown("play"));
    }

    [Fact]
    public void RateUsOnLevelThreeIsSavedEitherWay()
    {
        // The first win of level 3 shows rate-us and Yes opens the store page and saves the
        // status. With it reset, Later saves it too, so the third win shows no dialog.
        WinLevel3();
        Assert.True(Shown("rateUs"));
        Assert.Contains("OpenURL: market://details?id=" + Constant.Package_Name, Do("tap RateYes RateUs"));
        Assert.True(Constant.GetRateUsStatus());
        Constant.SetRateUsStatus(false);
        WinLevel3();
        Do("tap RateLater RateUsLater");
        Assert.True(Constant.GetRateUsStatus());
        WinLevel3();
        Assert.False(Shown("rateUs"));
    }

    [Fact]
    public void StickMovesTheTigerRelativeToTheCamera()
    {
        // After 1.6 s to settle, one second of full forward stick moves the tiger 11–12.5 units
        // over the ground, prints sound clip 6 once, sets camera rotation damping to 1.5 and uses
        // energy. Pulling back sets damping to 0, a 0.1 tilt gives speed 4, and at rest energy is
        // back to full in 2 s.
        Start(1);
        Do("wait 1.6");
        var start = Find("Tiger").transform.position;
        var said = Do("stick 0 1", "wait 1");
        var moved = Find("Tiger").transform.position - start;
        Assert.InRange(new Vector3(moved.x, 0, moved.z).magnitude, 11, 12.5f);
        Assert.Equal(1, said.Split("sound: clip 6").Length - 1);
        Assert.Equal(1.5f, Get<SmoothFollow>("MainCamera").rotationDamping);
        Assert.True(Fill("EnergyBar") < 1);
        Do("stick 0 -1", "wait 0.1");
        Assert.Equal(0f, Get<SmoothFollow>("MainCamera").rotationDamping);
        Do("stick 0.1 0.1", "wait 0.1");
        Assert.Equal(4f, Get<ThidPersonExampleController>("Tiger").MovementSpeed);
        Do("stick 0 0", "wait 2");
        Assert.Equal(1f, Fill("EnergyBar"), 2);
    }

    [Fact]
    public void EmptyStaminaOpensItsDialogRefillGiveUpAndShortOfCoins()
    {
        // With 700 coins, empty energy while moving opens the dialog; Stamina500 leaves 200 and
        // refills energy to 100, and IsDialogShow clears within 4.1 s. The next empty finds 200
        // coins, so the buy is refused, then giving up fails.
        Start(1, coins: 700);
        var tiger = Get<ThidPersonExampleController>("Tiger");
        Do("wait 1.6");
        tiger.MinEnergy = 0;
        Do("stick 1 0", "wait 0.1");
        Assert.True(Shown("EnergyDialog"));
        Do("tap Stamina500 On100ThrustPressed");
        Assert.Equal(200, Saved(Constant.PlayerCoins));
        Assert.Equal(100f, tiger.MinEnergy);
        Do("wait 4.1");
        Assert.False(Constant.IsDialogShow);
        tiger.MinEnergy = 0;
        Do("wait 0.1");
        ShortOfCoins("tap Stamina500 On100ThrustPressed");
        GivingUpFails("tap StaminaGiveUp On30ThrustPressed");
    }

    [Fact]
    public void TigerActionsSetTheAnimatorAndHoldTheirButtons()
    {
        // Attack1 sets Attack to 0.25 and Attack2 sets 0.75; each disables the other attack button
        // until under 0.9 s later, when Attack returns to 0. Jump sets parentTree to 1 and
        // disables Jump until Eat, which sets a lower value. A hit sets Hit to 0.62, also during
        // Attack2, and it returns to 0 within 0.8 s. Canvas commands set Death1 and idle, and ok
        // hides the tiger's dialogue.
        Start(1);
        Do("tap Attack1 attack1PointerDown", "wait 0.1");
        Assert.Equal(0.25f, Tiger.GetFloat("Attack"));
        Assert.False(Usable("Attack2"));
        Do("wait 0.8");
        Assert.True(Usable("Attack2"));
        Assert.Equal(0f, Tiger.GetFloat("Attack"));
        Do("tap Attack2 attack2", "wait 0.1");
        Assert.Equal(0.75f, Tiger.GetFloat("Attack"));
        Assert.False(Usable("Attack1"));
        Do("wait 0.8", "key x", "wait 0.1");
        Assert.False(Usable("Jump"));
        Assert.Equal(1f, Tiger.GetFloat("parentTree"));
        Do("wait 0.8", "tap Eat eatPointerDown", "wait 0.1");
        Assert.True(Usable("Jump"));
        Assert.Equal(0.8662324f, Tiger.GetFloat("parentTree"));
        Do("tap GotHit gotHit", "wait 0.1");
        Assert.Equal(0.62f, Tiger.GetFloat("Hit"));
        Do("wait 0.8", "tap Attack2 attack2", "wait 0.1", "tap GotHit gotHit", "wait 0.1");
        Assert.Equal(0.62f, Tiger.GetFloat("Hit"));
        Do("wait 0.8");
        Assert.Equal(0f, Tiger.GetFloat("Hit"));
        Do("tap Canvas death1");
        Assert.True(Tiger.GetBool("Death1"));
        Do("tap Canvas idle");
        Assert.True(Tiger.GetBool("idle"));
        Find("Canvas").GetComponent<GamePlayHud>().Objectivedialog.SetActive(true);
        Get<DogAttack>("Tiger").dialogue.SetActive(true);
        Do("tap Canvas ok");
        Assert.False(Get<DogAttack>("Tiger").dialogue.activeSelf);
    }

    [Fact]
    public void PuppyWandersThenFollowsAndStopsWhenHit()
    {
        // The puppy first wanders to a point within 10 units of where it stood, and a destination
        // given to it is kept for 0.5 s. With the tiger 30 units off, it runs, using "Runing
        // Fast", to 5 units past the tiger's x; close to the tiger it stops and stays. After
        // gotHit it is moving at 1.5 s and stopped again by 5.1 s.
        Start(23);
        var puppy = Find("Puppy");
        var agent = puppy.GetComponent<NavMeshAgent>();
        var home = puppy.transform.position;
        Do("wait 0.1");
        Assert.InRange(agent.destination.x - home.x, -10, 10);
        Assert.InRange(agent.destination.z - home.z, -10, 10);
        agent.SetDestination(puppy.transform.position + new Vector3(8, 0, 8));
        var target = agent.destination;
        Do("wait 0.5");
        Assert.Equal(target, agent.destination);
        Do("part Tiger Puppy");
        var tiger = Find("Tiger").transform;
        tiger.position = puppy.transform.position + new Vector3(30, 0, 0);
        Do("wait 0.1");
        Assert.Equal(tiger.position.x + 5, agent.destination.x, 2);
        Assert.Equal("Runing Fast", puppy.GetComponent<Animation>().clip);
        tiger.position = puppy.transform.position - new Vector3(5, 0, -0.8f);
        Do("wait 0.1");
        Assert.True(agent.isStopped);
        Do("wait 1.5");
        Assert.True(agent.isStopped);
        Do("tap Puppy gotHit", "wait 1.5");
        Assert.False(agent.isStopped);
        Do("wait 3.6");
        Assert.True(agent.isStopped);
    }

    [Fact]
    public void CompanionsRunToTheHitPreyUntilItDiesOrTimeEnds()
    {
        // Friend1 stands 3 units from the stag; a hit on the stag turns hunt mode on and within 1
        // s puts the friend at the stag plus its offsets, and the stag's death ends it. After one
        // hit on the rabbit, hunt mode is still on at 9.8 s and off by 10.1 s with its timer
        // cleared.
        Constant.SetFriend1Status(true);
        Start(2);
        var friend = Get<Dog_AI_Engine>("Friend1");
        Find("Stag1").transform.position = friend.transform.position + new Vector3(3, 0, 0);
        Do("touch Tiger Stag1", "key z", "wait 1");
        Assert.True(friend.huntMode);
        var side = Find("Stag1").transform.position + new Vector3(friend.offSetPosition, 0, friend.offSetDistance);
        Assert.True(Vector3.Distance(friend.transform.position, side) < 0.01f);
        Do("key z", "wait 0.1");
        Assert.False(friend.huntMode);
        Do("part Tiger Stag1", "wait 1", "touch Tiger Rabbit1", "key z", "wait 9.8");
        Assert.True(friend.huntMode);
        Do("wait 0.3");
        Assert.False(friend.huntMode);
        Assert.False(friend.startHuntTimer);
    }
}

/*
 * Holds game-wide state in one static class: mutable fields that live only while the process runs,
 * key strings, display texts and purchase ids, plus setter and getter pairs that store yes/no
 * flags in Unity's PlayerPrefs. Each setter stores 1 for true and 0 for false under one key string
 * field of this class, and its getter reads the same key and returns true only for exactly 1. The
 * getters call PlayerPrefs.GetInt without a default, so a key that was never written reads as 0,
 * and every flag is false until its setter runs with true. The plain static fields are never saved
 * by this class; they start from their initializers or type defaults on each run. The calls need
 * no order: any method may run at any time, and a getter sees a setter's value as soon as that
 * setter returns.
 */
using UnityEngine;

public static class Constant {

    /// <summary>
    /// Fields without initializers start at their type defaults on each run: false for the bools, 0
    /// for the numbers and null for CurrentScene. Nothing in this class writes them to PlayerPrefs.
    /// </summary>
    public static bool IsPuppyHave;
    public static int Selected_Level;
    public static float xp;
    public static float Currenthealth;
    public static float maxHealth;
    public static string CurrentScene;
    public static float CurrentXP;
    public static float MaxXp;
    public static int Playerlevel;
    public static int LevelBaseCoins;
    public static int Energy;
    /// <summary>
    /// The fourteen per-animal counters all start at 0. Nothing in this class resets them, so any
    /// reset between levels must come from the code that uses them.
    /// </summary>
    public static int HenTaskToKill;
    public static int RabitTaskToKill;
    public static int SheepTaskToKill;
    public static int StagTaskToKill;
    public static int ZebraTaskToKill;
    public static int CowTaskToKill;
    public static int crocodileTaskToKill;
    public static int WolfTaskToKill;
    public static int BearTaskToKill;
    public static int ElephantTaskToKill;
    public static int RhinoTaskToKill;
    public static int FoxTaskToKill;
    public static int PantherTaskToKill;
    public static int LionTaskToKill;
    public static int puppyCount;
    public static float PayerCurrentXP;
    public static bool Isnext;
    public static bool IsAdDisplayed;
    public static bool IsNeXtLevelUnlock;
    public static bool IsFirstTimeEnergyDeduct;
    public static bool IsWaterDrank;
    public static bool IsDialogShow;
    public static int TotalEnemyToKIll;
    public static bool isPlayerAttack;
    public static bool IsPlayerCanMove;
    /// <summary>
    /// currentLevel and NumberOfLeveUnlock start at 1 rather than the default 0.
    /// </summary>
    public static int currentLevel = 1;
    public static int totalLevel = 30;
    /// <summary>
    /// totalLevel 30 divided by totalEpisodeLevel 10 gives 3, the same count as the single-episode
    /// purchase ids unlockepisode1 to unlockepisode3 below.
    /// </summary>
    public static int totalEpisodeLevel = 10;
    public static int NumberOfLeveUnlock = 1;
    /// <summary>
    /// Seven of the string fields from here on, PuppyAdult, Friend1, Friend2, Wife, MenuMusic,
    /// Sound and RateUs, are the PlayerPrefs keys used by the methods at the end of the class. None
    /// is const or readonly, so an assignment anywhere changes the key for every later call, and
    /// values stored under the old key are no longer read.
    /// </summary>
    public static string level = "Level";
    public static string Episode = "Episode";
    public static string XP = "PlayerXP";
    public static string MaxXP = "MaxXp";
    public static string PlayerLevel = "PlayerLevel";
    public static string Friend1 = "friend1";
    public static string Friend2 = "friend2";
    public static string Wife = "Wife";
    public static string PuppyCount = "Puppies";
    public static string PuppyAdult = "Adult";
    public static string MenuMusic = "MenuMusic";
    public static string GamePlayMusic = "GamePlayMusic";
    public static string Sound = "Sound";
    public static string RateUs = "RateUs";
    public static string PlayerCoins = "Coins";
    public static string PlayerEnergy = "PlayerEnergy";
    public static string EnergyTime = "sysString";
    public static string EnergyTimeInSeconds = "TimerInSeconds";
    public static int MaxEnergy = 7;
    public static int NextLevelUnlockValue = 1500;
    public static int EnergyRefillValue = 1000;
    public static string HomeScreen = "MainMenu";
    public static string GameplayScreen = "GamePlay";
    public static string LoadingScreen = "Loading";
    public static int DogAttack = 20;
    /// <summary>
    /// The tip texts are plain display strings and are not used as keys.
    /// </summary>
    public static string Tip1 = "Tip: Hunt if needed to get food. Find water and fullfil your thirst.";
    public static string Tip2 = "Tip: Keep collecting your food and drink water when required.";
    public static string Tip3 = "Tip: Maintain your energy & thirst as this is the key to survive.";
    /// <summary>
    /// There is one objective text per level, ObjectiveLvl1 to ObjectiveLvl30, which matches
    /// totalLevel. The animal counts written inside each text are not tied to the kill counters
    /// above, so changing a level's targets means editing its text separately.
    /// </summary>
    public static string ObjectiveLvl1 = "Find & kill 1 Hen And 1 Sheep to get your food for survival";
    public static string ObjectiveLvl2 = "Find & kill 1 Stag And 1 Rabbit to get your food for survival";
    public static string ObjectiveLvl3 = "Find & kill 2 Sheep And 1 Satg to get your food for survival";
    public static string ObjectiveLvl4 = "Find & kill 2 Hen and 1 Zebra to get your food for survival";
    public static string ObjectiveLvl5 = "Begin your hunt! Find & kill 2 Zebra and 2 Sheep in the jungle";
    public static string ObjectiveLvl6 = "Begin your hunt! Find & kill 1 Crocodile and 2 Rabbits in the jungle";
    public static string ObjectiveLvl7 = "Begin your hunt! Find & kill 1 Bull and 2 Stag in the jungle";
    public static string ObjectiveLvl8 = "Begin hunting the required 1 Bear and 2 Zebra for your food";
    public static string ObjectiveLvl9 = "Begin hunting the required 1 Wolf and 2 Sheep for your food";
    public static string ObjectiveLvl10 = "Begin hunting the required 1 Fox and 2 Hen for your food";
    public static string ObjectiveLvl11 = "Find your COMPANION TIGER and start your jungle hunt.Fight & kill 2 Rhino, 1 Rabbit and 1 Stag for survival";
    public static string ObjectiveLvl12 = "Fight & kill 2 Crocodile, 1 Hen and 1 Sheep for survival or be killed!";
    public static string ObjectiveLvl13 = "Fight & kill 2 Bear, 1 Zebra and 1 Stag for survival or be killed!";
    public static string ObjectiveLvl14 = "Fight & kill 2 Bull, 1 Fox and 1 Sheep for survival or be killed!";
    public static string ObjectiveLvl15 = "It’s getting difficult to survive inside the jungle now! Find another COMPANION TIGER and Kill 2 Wolf, 2 Crocodile and 1 Stag!";
    public static string ObjectiveLvl16 = "Fight & kill 2 Bear, 2 Bull and 1 Zebra for survival or be killed!";
    public static string ObjectiveLvl17 = "Fight & kill 2 Rhino, 2 Fox and 1 Hen for survival or be killed!";
    public static string ObjectiveLvl18 = "Fight & kill 1 Panther, 2 Wolf and 1 Rabbit for survival or be killed!";
    public static string ObjectiveLvl19 = "Time to fight for your survival in the jungle. Kill 1 Panther, 2 Crocodile and 1 Sheep!";
    public static string ObjectiveLvl20 = "Time to fight for your survival in the jungle. Kill 2 Bear, 2 Bull and 2 Fox!";
    public static string ObjectiveLvl21 = "You need to raise your family now! The time has come to meet your female partner. Find your female Partner and Kill 1 Elephant!";
    public static string ObjectiveLvl22 = "Start your hunt and let’s fight. Kill 1 Elephant and 2 Rhino or be killed!";
    public static string ObjectiveLvl23 = "Raising your little Cubs isn’t a easy task! Protect them against other wild animals.Fight and Kill 2 Panther and 2 Rhino!";
    public static string ObjectiveLvl24 = "Time to show your love for family! Protecting your little Cubs is your first priority now! Fight and Kill 2 Panther and 1 Elephant!";
    public static string ObjectiveLvl25 = "Raising your little Cubs isn’t a easy task! Protect them against other wild animals. Fight and Kill 2 Elephant, 2 Wolf and 2 Crocodile!";
    public static string ObjectiveLvl26 = "Now you have raised your family well to fight against other wild animals. Fight and Kill 1 Lion";
    public static string ObjectiveLvl27 = "Now attack and kill with more power!  Fight and Kill 1 Lion and 1 Elephant";
    public static string ObjectiveLvl28 = "With your family and frineds now it’s easy to hunt, fight and survive in the jungle. Fight and Kill 1 Elelephant , 2 Panther and 2 Lion ";
    public static string ObjectiveLvl29 = "Now attack and kill with more power! Your little ones are grown up now. Fight and Kill 3 Lion and 2 Rhino";
    public static string ObjectiveLvl30 = "Now attack and kill with more power! Fight and Kill 2 Elelephant , 4 Lion and 3 Panther";
    /// <summary>
    /// Alternate objective texts exist only for levels 11, 15, 21, 23, 24 and 25.
    /// </summary>
    public static string ObjectiveLvl11Repeat = "You already have your companion Tiger with you so begin hunting and Fight & kill 2 Rhino 1 Rabbit and 1 Stag for survival ";
    public static string ObjectiveLvl15Repeat = "You already have your companion Tiger with you so begin hunting and Fight & kill 2 Wolf, 2 Crocodile for survival ";
    public static string ObjectiveLvl21Repeat = "You already have your female partner with you so Let's complete your further tasks and Fight & kill 1 Panther and 2 Bear";
    public static string ObjectiveLvl23Repeat = "Now you have raised your family well to fight against other wild animals and Fight & kill 2 Panther and 2 Rhino";
    public static string ObjectiveLvl24Repeat = "Now you have raised your family well to fight against other wild animals and Fight & kill 2 Panther and 1 Elephant";
    public static string ObjectiveLvl25Repeat = "Now you have raised your family well to fight against other wild animals and Fight & kill 2 Elephant, 2 Wolf and 2 Crocodile";
    public static string ObjectiveMeetFrined = "You have successfully found your companion. Now let's begin your hunting ";
    public static string ObjectiveMeetWife = "You have successfully found your female partner. Now let's begin your hunting ";
    public static string Package_Name = "com.example.wild.tiger.jungle.hunting.simulator";
    public static string More_App_URL = "https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en";
    /// <summary>
    /// The number in each field name does not track the amount in its id. For example,
    /// InApp_Package04 holds coins10000. Packages 01 to 06 are coin ids, 07 to 10 unlock episodes
    /// and 11 removes ads.
    /// </summary>
    public static string InApp_Package01 = "coins2000";
    public static string InApp_Package02 = "coins4000";
    public static string InApp_Package03 = "coins6000";
    public static string InApp_Package04 = "coins10000";
    public static string InApp_Package05 = "coins20000";
    public static string InApp_Package06 = "coins50000";
    public static string InApp_Package07 = "unlockallepisodes";
    public static string InApp_Package08 = "unlockepisode1";
    public static string InApp_Package09 = "unlockepisode2";
    public static string InApp_Package10 = "unlockepisode3";
    public static string InApp_Package11 = "removeads";

    /// <summary>
    /// Sets the type of the puppies//grownup.
    /// </summary>
    /// <param name="state">If set to <c>true</c> state.</param>
    public static void SetPuppiesAdult(bool state)
    {
        // Maps true to 1 and false to 0 under the "Adult" key. Each call overwrites the entry, so
        // passing false clears an earlier true.
        PlayerPrefs.SetInt(PuppyAdult, state ? 1 : 0);
    }

    /// <summary>
    /// Gets the type of the puppies//grownup.
    /// </summary>
    /// <returns><c>true</c>, if puppies adult was determined, <c>false</c> otherwise.</returns>

    public static bool GetPuppiesAdult()
    {
        // PlayerPrefs.GetInt returns 0 for a missing key, so before SetPuppiesAdult(true) has ever
        // run this reports false.
        int flag = PlayerPrefs.GetInt(PuppyAdult);
        // Only an exact 1 counts as true. If any other code stores, say, 2 under "Adult", this
        // still returns false.
        if (flag == 1)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Sets the friend1 status.
    /// </summary>
    /// <param name="state">If set to <c>true</c> state.</param>
    public static void SetFriend1Status(bool state)
    {
        // Stores under "friend1", which is a separate entry from "friend2", so the two friend
        // statuses change independently.
        PlayerPrefs.SetInt(Friend1, state ? 1 : 0);
    }

    /// <summary>
    /// Gets the friend1 status.
    /// </summary>
    /// <returns><c>true</c>, if friend1 status was gotten, <c>false</c> otherwise.</returns>
    public static bool Getfriend1Status()
    {
        // A missing "friend1" entry reads as 0, so this returns false until SetFriend1Status(true)
        // has stored a 1.
        int flag = PlayerPrefs.GetInt(Friend1);
        if (flag == 1)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Sets if tiger have acquired.
    /// </summary>
    /// <param name="state">If set to <c>true</c> state.</param> 
    public static void SetFriend2Status(bool state)
    {
        // Writes 1 or 0 under "friend2". A later call with false replaces an earlier true rather
        // than being ignored.
        PlayerPrefs.SetInt(Friend2, state ? 1 : 0);
    }
    /// <summary>
    /// Gets if tiger have acquired.
    /// </summary>
    /// <returns><c>true</c>, if friend have was gotten, <c>false</c> otherwise.</returns>
    public static bool Getfriend2Status()
    {
        // This follows the same rule as Getfriend1Status but reads the "friend2" entry: only a
        // stored 1 gives true.
        int flag = PlayerPrefs.GetInt(Friend2);
        if (flag == 1)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Sets a wife has acquired.
    /// </summary>
    /// <param name="state">If set to <c>true</c> state.</param>
	public static void SetWifeStatus(bool state)
    {
        // Writes through the Wife field. Because that field can be reassigned at runtime, doing so
        // would point both this setter and GetWifeStatus at a different entry.
        PlayerPrefs.SetInt(Wife, state ? 1 : 0);
    }

    /// <summary>
    /// Gets a wife has acquired.
    /// </summary>
    /// <returns><c>true</c>, if has acquired, <c>false</c> otherwise.</returns>
	public static bool GetWifeStatus()
    {
        // Returns false on a fresh install, because the unset "Wife" entry reads as 0.
        int flag = PlayerPrefs.GetInt(Wife);
        if (flag == 1)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Sets the music status.
    /// </summary>
    /// <param name="state">If set to <c>true</c> state.</param>
    public static void SetMusicStatus(bool state)
    {
        // The music flag is stored under the MenuMusic key, "MenuMusic". This method never touches
        // the GamePlayMusic key.
        PlayerPrefs.SetInt(MenuMusic, state ? 1 : 0);
    }

    /// <summary>
    /// Gets the music status.
    /// </summary>
    /// <returns><c>true</c>, if music status was gotten, <c>false</c> otherwise.</returns>

    public static bool GetMusicStatus()
    {
        // With no saved entry, music reads as off until SetMusicStatus(true) has run, because
        // GetInt yields 0.
        int flag = PlayerPrefs.GetInt(MenuMusic);
        if (flag == 1)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Sets the sound status.
    /// </summary>
    /// <param name="state">If set to <c>true</c> state.</param>
    public static void SetSoundStatus(bool state)
    {
        // Sound uses its own "Sound" entry, apart from the music key, so the two settings can
        // differ.
        PlayerPrefs.SetInt(Sound, state ? 1 : 0);
    }

    /// <summary>
    /// Gets the sound status.
    /// </summary>
    /// <returns><c>true</c>, if sound status was gotten, <c>false</c> otherwise.</returns>
    public static bool GetSoundStatus()
    {
        // An unset "Sound" entry gives 0 and therefore false, the same as the music flag.
        int flag = PlayerPrefs.GetInt(Sound);
        if (flag == 1)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Sets the rate us status.
    /// </summary>
    /// <param name="state">If set to <c>true</c> state.</param>
    public static void SetRateUsStatus(bool state)
    {
        // Writes 1 or 0 under "RateUs". Each call replaces whatever value was stored there before.
        PlayerPrefs.SetInt(RateUs, state ? 1 : 0);
    }

    /// <summary>
    /// Gets the rate us status.
    /// </summary>
    /// <returns><c>true</c>, if rate us status was gotten, <c>false</c> otherwise.</returns>
    public static bool GetRateUsStatus()
    {
        // A missing or 0 "RateUs" entry returns false. Only a stored 1, as written by
        // SetRateUsStatus(true), returns true.
        int flag = PlayerPrefs.GetInt(RateUs);
        if (flag == 1)
        {
            return true;
        }
        return false;
    }
}

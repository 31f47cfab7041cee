using System;
using System.IO;
using System.Linq;
using CnControls;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the example host as a player would and reads back what the game shows and saves.</summary>
public abstract class Game
{
    readonly StringWriter output = new StringWriter();

    protected Game()
    {
        Console.SetOut(output);
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        BackStack.stack.Clear();
        ConsoliGSS.AdNetwork.adsRemoved = false;
        CnInputManager.SetAxis("Horizontal", 0);
        CnInputManager.SetAxis("Vertical", 0);
        Dog_AI_Engine.DogInn = 0;
        Constant.Isnext = Constant.IsDialogShow = Constant.IsPlayerCanMove = Constant.isPlayerAttack = Constant.IsNeXtLevelUnlock = false;
        Constant.PayerCurrentXP = Constant.LevelBaseCoins = Constant.TotalEnemyToKIll = 0;
        Constant.currentLevel = Constant.NumberOfLeveUnlock = 1;
    }

    /// <summary>Starts the game on a save at the given level (0: no save) and waits for the menu.</summary>
    protected void Boot(int level = 1, int coins = 1500, int energy = 7)
    {
        if (level > 0)
        {
            PlayerPrefs.SetInt(Constant.level, level);
            PlayerPrefs.SetInt(Constant.PlayerCoins, coins);
            PlayerPrefs.SetInt(Constant.PlayerEnergy, energy);
            PlayerPrefs.SetFloat(Constant.MaxXP, Math.Max(100, PlayerPrefs.GetFloat(Constant.MaxXP)));
            PlayerPrefs.SetInt(Constant.PlayerLevel, 1);
            if (PlayerPrefs.GetString(Constant.EnergyTime) == "")
                PlayerPrefs.SetString(Constant.EnergyTime, DateTime.Now.ToBinary().ToString());
        }
        Host.Start();
        Do("wait 1.1");
    }

    /// <summary>Starts level n from the menu, through its episode page and the loading screen.</summary>
    protected void Level(int n, int saved = 0, int coins = 1500)
    {
        Boot(Math.Max(n, saved), coins);
        int page = (n - 1) / 10 + 1;
        Do("tap PlayButton Play", $"tap Episode{page} OnEpisode{page}Click", "wait 0.1", $"tap E{page}L{(n - 1) % 10 + 1} OnPlayPressed", "wait 1.2");
        Assert.Equal("GamePlay", Engine.activeScene);
    }

    /// <summary>Runs host commands and gives what they printed; a script's exception fails the test.</summary>
    protected string Do(params string[] commands)
    {
        int start = output.GetStringBuilder().Length;
        foreach (var c in commands) Host.Execute(c);
        Assert.Null(Engine.lastError);
        return output.ToString().Substring(start);
    }

    /// <summary>Kills an animal that the tiger touches, a hit a second, then waits out a prey's food cut scene; gives what it printed.</summary>
    protected string Kill(string animal)
    {
        var said = Do("touch Tiger " + animal);
        while (Get<Dog_AI_Engine>(animal).currentHealth > 0) said += Do("key z", "wait 1");
        return said + Do("part Tiger " + animal, Find(animal).tag == "Huntable" ? "wait 3.6" : "");
    }

    protected static GameObject Find(string name) => GameObject.Find(name);
    protected static bool Shown(string name) => GameObject.Find(name) != null;
    protected static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();
    protected static string Text(string name) => Get<Text>(name).text;
    protected static float Fill(string name) => Get<Image>(name).fillAmount;
    protected static bool Usable(string name) => Get<Button>(name).interactable;
    protected static int Count(string name) => Engine.all.Count(g => g.name == name && g.activeInHierarchy);
    protected static int Saved(string key) => PlayerPrefs.GetInt(key);
}

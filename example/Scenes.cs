/*
 * Builds the game's scenes in code and registers one builder per scene name with Engine, so
 * LoadScene runs the builder inside Engine.Build and holds back messages until the whole tree
 * exists. Small helpers create named objects and buttons. Fill uses reflection to give a script's
 * still-empty public UI fields fresh objects. MainMenu and GamePlay then set the remaining
 * references by hand and move the filled objects under their dialogs, so hiding a dialog hides its
 * contents. They also add the named buttons that the host's tap targets. Level turns each level's
 * objective text from Constant into kill goals and placed animals.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using CnControls;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's four scenes, built in code with the real scripts of src/, in place of the Unity
/// scenes that are not here. Object names are the names a player presses with the host's tap.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The position of a species in this array sets its row in Level: z equals the index times 3.
    /// Lookups match a species by its first three letters.
    /// </summary>
    static readonly string[] Species = { "Hen", "Rabbit", "Sheep", "Stag", "Zebra", "Crocodile", "Bull", "Wolf", "Bear", "Elephant", "Rhino", "Fox", "Panther", "Lion" };
    /// <summary>
    /// Prey species are tagged Huntable and start at 40 health. Their order is also the order of
    /// the HUD's cut-scene objects, which must match Dog_AI_Engine.Prey.
    /// </summary>
    static readonly string[] Prey = { "Hen", "Rabbit", "Sheep", "Stag", "Zebra" };

    public static void Register()
    {
        Engine.Register("Splash", () => Obj("GameState").AddComponent<GameState>());
        Engine.Register(Constant.HomeScreen, MainMenu);
        Engine.Register(Constant.LoadingScreen, () => Fill(Obj("Loading").AddComponent<Loading>(), Obj("LoadingCanvas")));
        Engine.Register(Constant.GameplayScreen, GamePlay);
    }

    /// <summary>
    /// A parent of null leaves the object at the root of the scene, where the next LoadScene
    /// removes it. Because builders run inside Engine.Build, no Awake or OnEnable is sent here.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, string tag = "Untagged", bool active = true)
    {
        var go = new GameObject(name) { tag = tag };
        go.transform.parent = parent ? parent.transform : null;
        go.SetActive(active);
        return go;
    }

    static Button Button(string name, GameObject parent, bool interactable = true)
    {
        var button = Obj(name, parent).AddComponent<Button>();
        // A button made non-interactable is refused by Host.Tap and listed as disabled by Show.
        button.interactable = interactable;
        return button;
    }

    static void Buttons(GameObject parent, string names)
    {
        foreach (var name in names.Split(' ')) Button(name, parent);
    }

    /// <summary>Gives each unset public GameObject, Text, Image or Button field of the script a fresh
    /// object named after the field, under parent; the fields named in hidden start hidden.</summary>
    static T Fill<T>(T script, GameObject parent, string hidden = "") where T : Component
    {
        foreach (var f in typeof(T).GetFields())
        {
            // Fields a builder has already set, such as MenuMusic and RemoveAds, are left alone.
            // Fields of any other type, such as Transform fields, are skipped.
            if (f.GetValue(script) != null || !(f.FieldType == typeof(GameObject) || f.FieldType == typeof(Text) || f.FieldType == typeof(Image) || f.FieldType == typeof(Button))) continue;
            var go = Obj(f.Name, parent, active: !hidden.Split(' ').Contains(f.Name));
            // A GameObject field gets the new object itself. A component field gets a new
            // component of its type on that object: a Text field named Title yields an object
            // "Title" carrying a Text.
            f.SetValue(script, f.FieldType == typeof(GameObject) ? go : (object)go.AddComponent(f.FieldType));
        }
        return script;
    }

    static void Under(GameObject parent, params Component[] children)
    {
        // Re-parenting after Fill puts the children under a dialog, so their activeInHierarchy
        // follows that dialog.
        foreach (var c in children) c.transform.parent = parent.transform;
    }

    static void Sound()
    {
        var go = Obj("SoundManager", tag: "Sound");
        go.AddComponent<AudioSource>();
        // The 43 clips make indices 0 to 42 valid for SoundManager.PlaySound. A higher index
        // throws.
        go.AddComponent<SoundManager>().Sounds = Enumerable.Range(0, 43).Select(i => new AudioClip { name = "clip " + i }).ToArray();
    }

    static GameObject Music(string name)
    {
        var go = Obj(name);
        go.AddComponent<AudioSource>().clip = new AudioClip { name = name };
        return go;
    }

    static void MainMenu()
    {
        Sound();
        // HUD and companion scripts in GamePlay find the canvas and the player by tag, so each tag
        // is set along with the object.
        var canvas = Obj("MenuCanvas", tag: "Menu");
        var menu = canvas.AddComponent<MainMenuScript>();
        menu.MenuMusic = Music("MenuMusic");
        // RemoveAds is set before Fill runs, so Fill keeps this button rather than creating a
        // plain object.
        menu.RemoveAds = Button("RemoveAds", canvas).gameObject;
        // These four fields are Transforms, which Fill skips, so each is set by name with a
        // button's transform.
        foreach (var name in new[] { "unlockAllEpisode", "unlockAllLevelEpisode01", "unlockAllLevelEpisode02", "unlockAllLevelEpisode03" })
            typeof(MainMenuScript).GetField(name).SetValue(menu, Button(name, canvas).transform);
        // The names in this string start inactive. They appear only once a script activates them.
        Fill(menu, canvas, "backButton InAppsScreen UnlockDialog EnergyDialog LoadingScreen Episode LevelupDialog rateUs EpisodeLevel1 EpisodeLevel2 EpisodeLevel3 SettingDown SettingBG Setting");
        Under(menu.InAppsScreen, menu.unlockAllEpisode, menu.unlockAllLevelEpisode01, menu.unlockAllLevelEpisode02, menu.unlockAllLevelEpisode03);
        Under(menu.EnergyDialog, menu.RefillButton.transform, menu.EnergyFullHeading.transform, menu.EnergyRefillValue);
        Under(menu.UnlockDialog, menu.UnlockLevelValue);
        Under(menu.Episode, menu.Episode1, menu.Episode2, menu.Episode3);
        Under(menu.Setting, menu.SoundON.transform, menu.SoundOff.transform, menu.MusicON.transform, menu.MusicOFF.transform);
        menu.Episode1.gameObject.AddComponent<Button>();
        // Only the first episode is tappable at start. Tapping Episode2 or Episode3 is refused
        // until a script makes it interactable.
        menu.Episode2.gameObject.AddComponent<Button>().interactable = false;
        menu.Episode3.gameObject.AddComponent<Button>().interactable = false;
        // These objects come from Fill as bare GameObjects. A Button lets Show list them and
        // subjects them to Tap's interactable check.
        foreach (var name in new[] { "RefillButton", "SettingUp", "SettingDown", "SoundON", "SoundOff", "MusicON", "MusicOFF", "backButton" })
            ((GameObject)typeof(MainMenuScript).GetField(name).GetValue(menu)).AddComponent<Button>();
        Button("PlayButton", menu.play);
        Buttons(canvas, "EnergyButton SettingsButton RateUsButton MoreGames InAppButton");
        Buttons(menu.Setting, "SettingClose");
        Buttons(menu.rateUs, "RateYes RateLater");
        Buttons(menu.EnergyDialog, "EnergyCancel");
        Buttons(menu.UnlockDialog, "UnlockConfirm");
        Buttons(menu.LevelupDialog, "LevelUpClose");
        Buttons(menu.InAppsScreen, "InAppBack coins2000 coins4000 coins6000 coins10000 coins20000 coins50000");
        var pages = new[] { menu.EpisodeLevel1, menu.EpisodeLevel2, menu.EpisodeLevel3 };
        // Each page gets ten buttons. The object name and the level field count within the page,
        // while the text counts across pages: page 2, level 3 is "E2L3" with level 3 and text
        // "13".
        for (int page = 1; page <= 3; page++)
            for (int level = 1; level <= 10; level++)
            {
                var name = "E" + page + "L" + level;
                var button = Button(name, pages[page - 1]).gameObject.AddComponent<LevelButtonController>();
                button.level = level;
                button.menu = menu;
                button.LevelText = Obj(name + "Text", button.gameObject).AddComponent<Text>();
                button.LevelText.text = ((page - 1) * 10 + level).ToString();
                // Each level button carries a lock child with the same level and page flags, so
                // either one can be tapped.
                var lockButton = Obj(name + "Lock", button.gameObject).AddComponent<LockedButtonController>();
                lockButton.level = level;
                lockButton.menu = menu;
                // Exactly one of the three flags is true, chosen by the page.
                button.IsSmallLevel = lockButton.IsSmallLevel = page == 1;
                button.IsMediumLevel = lockButton.IsMediumLevel = page == 2;
                button.IsHighLevel = lockButton.IsHighLevel = page == 3;
            }
    }

    static void GamePlay()
    {
        Sound();
        // SmoothFollow on the camera is later given the tiger as its target.
        var camera = Obj("MainCamera", tag: "MainCamera");
        camera.AddComponent<Camera>();
        var follow = camera.AddComponent<SmoothFollow>();
        // Dog_AI_Engine finds the HUD through this "canvas" tag.
        var canvas = Obj("Canvas", tag: "canvas");
        var hud = canvas.AddComponent<GamePlayHud>();
        hud.GameplayMusic = Music("GameplayMusic");
        // CameraAnim stays a root object, so hiding the canvas does not hide it.
        hud.CameraAnim = Obj("CameraAnim", active: false);
        hud.CameraAnim.AddComponent<Animator>();
        hud.smj = Obj("Joystick", canvas).AddComponent<SimpleJoystick>();
        hud.MainCamera = camera;
        // One cut-scene object is made per prey species, in Prey order. Dog_AI_Engine.Damage
        // indexes hud.Animals by that same order.
        hud.Animals = Prey.Select(species => Obj("CutScene" + species)).ToArray();
        Fill(hud, canvas, "PauseDialog LevelComplete LevelFail rateUs InAppsDialog thrustDialog hungernessDialog LevelupDialog DrinkingCutScene EatingCutScene UserCoinsHud AnimCamera");
        Under(hud.TaskDialog, hud.Task1, hud.Task2, hud.Task3);
        Under(hud.Task1.gameObject, hud.Task1Icon);
        Under(hud.Task2.gameObject, hud.Task2Icon);
        Under(hud.Task3.gameObject, hud.Task3Icon);
        Under(hud.Objectivedialog, hud.Objective, hud.ObjectiveTipText);
        Under(hud.UserCoinsHud, hud.UserCoins);
        Under(hud.LevelupDialog, hud.PlayerLevel);
        // The joystick is made before Fill and moved under CNControls afterwards, so hiding
        // CNControls hides the stick.
        Under(hud.CNControls, hud.smj);
        Buttons(canvas, "PauseButton ShowTask");
        Buttons(hud.TaskDialog, "HideTask");
        Buttons(hud.Objectivedialog, "ObjectiveClose");
        Buttons(hud.PauseDialog, "Resume Restart Home");
        Buttons(hud.LevelComplete, "Next CompleteHome CompleteRestart");
        Buttons(hud.LevelFail, "FailHome FailRestart");
        Buttons(hud.rateUs, "RateYes RateLater");
        Buttons(hud.LevelupDialog, "LevelUpClose");
        Buttons(hud.thrustDialog, "Thirst300 ThirstGiveUp");
        Buttons(hud.hungernessDialog, "Food500 FoodGiveUp");
        Buttons(hud.InAppsDialog, "InAppBack coins2000 coins4000 coins6000 coins10000 coins20000 coins50000 removeads");

        // Predators bite and companions are found through the "Player" tag, in both trigger checks
        // and tag lookups.
        var tiger = Obj("Tiger", tag: "Player");
        var model = Obj("Tiger_Animation", tiger);
        hud.PlayerAnimator = model.AddComponent<Animator>();
        follow.target = tiger.transform;
        var controller = tiger.AddComponent<ThidPersonExampleController>();
        tiger.AddComponent<Rigidbody>();
        var attack = tiger.AddComponent<DogAttack>();
        var health = tiger.AddComponent<PlayerHealth>();
        var hit = tiger.AddComponent<PlayerHit>();
        controller.Camerafollow = follow;
        controller.InAppsDialog = hud.InAppsDialog;
        controller.Message = hud.Message;
        controller.CNControls = hud.CNControls;
        controller.UserCoinsHud = hud.UserCoinsHud;
        controller.UserCoins = hud.UserCoins;
        // With no map given, each companion is an inactive root object for the tiger to bring
        // along. The second one is named "friend2" but tagged "Friend2".
        controller.Friend1 = Companion("Friend1", "Friend1");
        controller.friend2 = Companion("friend2", "Friend2");
        controller.Wife = Companion("Wife", "Wife");
        // The puppy starts hidden. Its "Puppy" tag is what makes a predator's bite hit it.
        controller.Puppy = Obj("Puppy", tag: "Puppy", active: false);
        controller.Puppy.AddComponent<BoxCollider>();
        controller.Puppy.AddComponent<Animation>();
        controller.Puppy.AddComponent<FamilyAI>().self = controller.Puppy.AddComponent<NavMeshAgent>();
        // The controller's filled objects become children of the tiger. EnergyDialog and
        // EnergyParticle start hidden.
        Fill(controller, tiger, "EnergyDialog EnergyParticle");
        Buttons(controller.EnergyDialog, "Stamina500 StaminaGiveUp");
        attack.TigerAnimator = hud.PlayerAnimator;
        // All three animations share one 0.8-second clip.
        attack.attackAnimation = attack.attackAnimation2 = attack.jumpAnimation = new AnimationClip { length = 0.8f };
        attack.controller = controller;
        attack.MainCamera = camera;
        // The attack buttons sit under AttackHudButtons, so they hide along with it.
        attack.attackButton = Button("Attack1", hud.AttackHudButtons);
        attack.AttackButton2 = Button("Attack2", hud.AttackHudButtons);
        attack.JumpButton = Button("Jump", hud.AttackHudButtons);
        Buttons(hud.AttackHudButtons, "Eat GotHit");
        Fill(attack, canvas, "AAA dialogue");
        health.da = attack;
        health.hud = hud;
        health.CameraAnim = hud.CameraAnim;
        health.Puppy = controller.Puppy;
        Fill(health, canvas);
        hit.bloodEffect = Obj("Blood", active: false);
        hit.bloodEffect.AddComponent<EllipsoidParticleEmitter>();

        // Entry 0 of levelsArray is Level1, so a level number n is found at index n - 1.
        var loader = Obj("LevelLoader").AddComponent<LevelLoader>();
        loader.levelsArray = Enumerable.Range(1, Constant.totalLevel).Select(Level).ToArray();
    }

    /// <summary>A companion tiger: hidden, for the tiger to bring along, or active on the map that holds it.</summary>
    static GameObject Companion(string name, string tag, GameObject map = null)
    {
        // A companion given a map is an active child of that inactive map, so it appears only when
        // the map is activated.
        var go = Obj(name, map, tag, active: map != null);
        go.AddComponent<BoxCollider>();
        // "Tiger" has no case in Dog_AI_Engine.Goal, so a companion's death counts toward no kill
        // goal.
        go.AddComponent<Dog_AI_Engine>().animalNameType = "Tiger";
        return go;
    }

    /// <summary>A level's map: the counts that its objective text names, and one animal for each.</summary>
    static Transform Level(int level)
    {
        // Every map starts hidden.
        var map = Obj("Level" + level, active: false);
        var task = map.AddComponent<TaskOnLevelBase>();
        // The objective text is read from the public static field ObjectiveLvlN. If no such field
        // exists, GetField gives null and the cast throws.
        var text = (string)typeof(Constant).GetField("ObjectiveLvl" + level).GetValue(null);
        // Each "number word" pair counts: a text like "kill 3 Sheep and 2 Wolves" yields (3,
        // Sheep) and (2, Wolves).
        foreach (Match m in Regex.Matches(text, @"(\d+) (\w+)"))
        {
            // The word "Satg" is read as Stag.
            var word = m.Groups[2].Value == "Satg" ? "Stag" : m.Groups[2].Value;
            // Words match by their first three letters, so "Wolves" gives Wolf. A word that
            // matches no species makes First throw.
            var species = Species.First(s => word.StartsWith(s.Substring(0, 3)));
            int count = int.Parse(m.Groups[1].Value);
            // The same three-letter prefix finds the goal field: Rabbit gives RabitTokill, and
            // Crocodile gives CrocoDileToKill.
            var field = typeof(TaskOnLevelBase).GetFields().First(f => f.Name.StartsWith(species.Substring(0, 3)));
            // Adding rather than assigning lets a species named twice in one text sum its counts.
            field.SetValue(task, (int)field.GetValue(task) + count);
            for (int i = 1; i <= count; i++)
            {
                // Names such as Wolf1 and Wolf2 are what the host's tap and touch commands target.
                var animal = Obj(species + i, map, Prey.Contains(species) ? "Huntable" : "Predator");
                // Animals are spaced 3 apart along x by their number and along z by species. Wolf2
                // lands at (6, 0, 21), since Wolf has index 7.
                animal.transform.position = new Vector3(i * 3, 0, Array.IndexOf(Species, species) * 3);
                animal.AddComponent<BoxCollider>();
                var ai = animal.AddComponent<Dog_AI_Engine>();
                ai.animalNameType = species;
                ai.currentHealth = Prey.Contains(species) ? 40 : 100;
            }
        }
        // These companions are distinct from GamePlay's hidden ones of the same tags. Find returns
        // only active objects, so the one on the shown map is the one found.
        if (level == 11) Companion("Friend1", "Friend1", map);
        if (level == 15) Companion("Friend2", "Friend2", map);
        if (level == 21) Companion("Wife", "Wife", map);
        return map.transform;
    }
}

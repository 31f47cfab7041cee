/*
 * Runs the HUD of one gameplay level on top of shared static state in Constant and saved values in
 * PlayerPrefs. Awake shows the level's objective. Start copies the per-species prey counts of the
 * scene's TaskOnLevelBase into Constant and sums them. Update then fills the thirst and hunger
 * meters with game time, opens a coin refill dialog when either one runs out, and completes the
 * level once the summed count is zero or below. Constant.IsDialogShow acts as the shared freeze
 * flag: while it is true Update stops the meters, and dialogs and cutscenes set and clear it. Win,
 * loss, restart, home and next write PlayerPrefs or Constant and load the loading scene, and store
 * purchases report back through PurchaseSuccessful.
 */
#region Using Directives
using System;
using System.Collections;
using CnControls;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
#endregion

/// <summary>
/// HUD for one gameplay scene. It shows level goals and prey counts, runs the thirst and hunger
/// meters and their coin refills, and drives the pause, win and loss screens. It is also the
/// purchase callback target passed to GSSInAppPurchases.PurchaseItem.
/// </summary>
public class GamePlayHud: MonoBehaviour, IGSSInAppPurchases
{
    /// <summary>
    /// Indexed by the id passed to PlayFoodSceneCutScene; an id outside 0..Length-1 throws
    /// IndexOutOfRangeException partway through that method, after the camera and animator have
    /// already been switched.
    /// </summary>
    public GameObject[] Animals;
    /// <summary>
    /// Current thirst value, not a lower bound. Update adds Time.deltaTime to it on each unfrozen
    /// frame and the bar shows MinThrust / MaxThrust. With the defaults 1 and 100, the refill
    /// dialog opens after about 99 seconds of game time.
    /// </summary>
    public float MinThrust = 1.0f;
    /// <summary>
    /// Limit for MinThrust; the refill dialog opens on the first frame MinThrust exceeds it. It has
    /// to be above zero, because it divides the fill amount.
    /// </summary>
    public float MaxThrust = 100f;
    /// <summary>
    /// Current hunger value, grown and shown like MinThrust. With the defaults 1 and 50, the hunger
    /// dialog opens after about 49 seconds of game time.
    /// </summary>
    public float MinHungerness = 1.0f;
    public float MaxHungerness = 50f;
    public GameObject UserCoinsHud;
    /// <summary>
    /// Shows the saved coin balance; it is written only when a refill dialog opens, not when coins
    /// change elsewhere.
    /// </summary>
    public Text UserCoins;
    public GameObject CameraAnim;
    public Animator PlayerAnimator;
    public GameObject DrinkingCutScene, EatingCutScene, TaskDialog, InAppsDialog;
    /// <summary>
    /// LevelBaseCoins mirrors Constant.LevelBaseCoins on every frame, even while a dialog is up.
    /// </summary>
    public Text Task1, Task2, Task3, Message, LevelBaseCoins;
    #region Volatile
    /// <summary>
    /// SelectedLevel is a copy of Constant.Selected_Level taken in Awake. Update and the task
    /// tables branch on this copy, and OnRestartPressed writes it back to Constant.
    /// </summary>
    int SelectedLevel, TotalRabittoKill, TotalHenToKill;
   /// <summary>
   /// Found in Start and read only there, to copy the prey counts.
   /// </summary>
   TaskOnLevelBase levelInfo;
    public GameObject PauseDialog, LevelComplete, LevelFail, rateUs;
    public GameObject CNControls, AttackHudButtons, MainCamera, AnimCamera, Objectivedialog;
    public Text Objective, ObjectiveTipText;
    public GameObject JoyStick, LevelupDialog;
    public Text PlayerLevel;
    /// <summary>
    /// Guards ShowLevelCompleteDialog so it runs once, even though the total stays at or below zero
    /// on every later frame.
    /// </summary>
    bool isLevelComplete;
    /// <summary>
    /// Found by tag in Start. Every PlaySound call goes through it, so a scene with no object
    /// tagged "Sound" throws NullReferenceException on the first sound.
    /// </summary>
    GameObject SoundManager;
    public GameObject GameplayMusic;
    public UnityEngine.UI.Image Task1Icon, Task2Icon, Task3Icon;
    public Image ThrustBar, HungernessBar;
    public GameObject thrustDialog, hungernessDialog;
    bool IsThrust = false;
    /// <summary>
    /// Joystick whose pointer-up handler is called as each cutscene ends, just before the controls
    /// are shown again.
    /// </summary>
    public SimpleJoystick smj;
    /// <summary>
    /// Holds the position of the animal moved by the latest PlayFoodSceneCutScene, for
    /// EndFoodCutScene to put back. It is a single slot, so the restore uses whatever the most
    /// recent call saved.
    /// </summary>
    UnityEngine.Vector3 AnimalOldPos;
    
    #endregion
    #region MonoBehaviour Methods

    // Use this for initialization
    void Awake()
    {
        // ShowObjective sets this back to true straight away, so the meters start frozen until
        // CloseObjectiveDialog clears it.
        Constant.IsDialogShow = false;


        SelectedLevel = Constant.Selected_Level;
        // Time.timeScale is global and several dialogs here set it to 0, so the scene starts by
        // restoring normal speed.
        Time.timeScale = 1;
        ShowObjective();
    }

    // Use this for initialization
    void Start()
    {
        PlayerPrefs.SetInt("ChartBoastPart", 1);
        SoundManager = GameObject.FindGameObjectWithTag("Sound");
        // Music plays when GetMusicStatus returns false and is stopped when it returns true.
        if (!Constant.GetMusicStatus())
        {
            GameplayMusic.GetComponent<AudioSource>().Play();
        }
        else
        {
            GameplayMusic.GetComponent<AudioSource>().Stop();
        }
       

        // Needs a TaskOnLevelBase in the scene. If there is none, FindObjectOfType returns null
        // and the next line throws. If there are several, only the one returned is used.
        levelInfo = FindObjectOfType<TaskOnLevelBase>();
        // The counts are copied into static fields. The task labels read these fields each time
        // they refresh, so they show the current values rather than the scene's originals.
        Constant.HenTaskToKill = levelInfo.HentoKill;
        Constant.RabitTaskToKill = levelInfo.RabitTokill;
        Constant.SheepTaskToKill = levelInfo.SheepToKill;
        Constant.StagTaskToKill = levelInfo.StagToKIll;
        Constant.ZebraTaskToKill = levelInfo.ZebraToKill;
        Constant.crocodileTaskToKill = levelInfo.CrocoDileToKill;
        Constant.CowTaskToKill = levelInfo.BullToKill;
        Constant.WolfTaskToKill = levelInfo.WolfToKill;
        Constant.BearTaskToKill = levelInfo.BearToKill;
        Constant.ElephantTaskToKill = levelInfo.ElephantToKill;
        Constant.RhinoTaskToKill = levelInfo.RhinoToKill;
        Constant.FoxTaskToKill = levelInfo.FoxToKill;
        Constant.PantherTaskToKill = levelInfo.PantherToKill;
        Constant.LionTaskToKill = levelInfo.LionToKill;
        // Sum of all fourteen species counts. Example: a level with 3 hens and 2 sheep gives 5,
        // and Update triggers the win on the first unfrozen frame where this total is 0 or less.
        Constant.TotalEnemyToKIll = Constant.LionTaskToKill+Constant.PantherTaskToKill +Constant.HenTaskToKill + Constant.RabitTaskToKill + Constant.SheepTaskToKill + Constant.StagTaskToKill + Constant.ZebraTaskToKill + Constant.crocodileTaskToKill + Constant.CowTaskToKill + Constant.WolfTaskToKill + Constant.BearTaskToKill + Constant.ElephantTaskToKill + Constant.RhinoTaskToKill + Constant.FoxTaskToKill;
        // Fills the task panel once at start, in case it is already open.
        ShowTask();
    }

    // Update is called once per frame
    void Update()
    {
        // Placed before the early return so the coin label keeps updating while a dialog or
        // cutscene freezes everything else.
        LevelBaseCoins.text = Constant.LevelBaseCoins.ToString();
        // While IsDialogShow is true, the meters, the win check and the task label refresh all
        // stop for this frame.
        if (Constant.IsDialogShow)
        {
            return;
        }
        // The meter grows by game-time seconds. When Time.timeScale is 0, deltaTime is 0, so a
        // pause alone also stops it.
        if (MinThrust <= MaxThrust)
        {
            MinThrust += Time.deltaTime;
            ThrustBar.fillAmount = MinThrust / MaxThrust;
        }
        else
        {
            // Runs on the first frame MinThrust passes MaxThrust. It opens the refill dialog with
            // the coin balance, hides the controls and freezes time. IsDialogShow makes later
            // frames return early, so this block runs once per run-out.
            SoundManager.GetComponent<SoundManager>().PlaySound(11);
            SoundManager.GetComponent<SoundManager>().PlaySound(39);
            thrustDialog.SetActive(true);
            UserCoinsHud.SetActive(true);
            UserCoins.text = PlayerPrefs.GetInt(Constant.PlayerCoins).ToString();
            CNControls.SetActive(false);
            Constant.IsDialogShow = true;
            Time.timeScale = 0;
        }

        // Hunger runs independently of thirst. If both pass their limits in the same frame, both
        // dialogs open.
        if (MinHungerness <= MaxHungerness)
        {
            MinHungerness += Time.deltaTime;
            HungernessBar.fillAmount = MinHungerness / MaxHungerness;
        }
        else
        {
            SoundManager.GetComponent<SoundManager>().PlaySound(11);
            SoundManager.GetComponent<SoundManager>().PlaySound(39);
            hungernessDialog.SetActive(true);
            UserCoinsHud.SetActive(true);
            UserCoins.text = PlayerPrefs.GetInt(Constant.PlayerCoins).ToString();
            CNControls.SetActive(false);
            Constant.IsDialogShow = true;
            Time.timeScale = 0;
        }
        // A total of zero or below wins the level. isLevelComplete keeps the dialog from reopening
        // on the next frames.
        if (Constant.TotalEnemyToKIll <= 0 && !isLevelComplete)
        {
            ShowLevelCompleteDialog();
            isLevelComplete = true;
        }
        // The ranges are 1–3, 4–5, 6–8, 9–10, 11–20 and 21–30. Each updater writes labels only
        // while TaskDialog is active, so an open panel is refreshed every frame. Level 0 or below
        // falls into the first branch, and above 30 none of them runs.
        if (SelectedLevel <= 3)
        {
            Lvl1To3();
        }
        if (SelectedLevel>3 && SelectedLevel <= 5)
        {
            Lvl4To5();
        }
        if (SelectedLevel > 5 && SelectedLevel <= 8)
        {
            Lvl6To8();
        }
        if (SelectedLevel >=9 && SelectedLevel <=10)
        {
            Lvl9To10();
        }
        if (SelectedLevel >= 11 && SelectedLevel <= 20)
        {
            Lvl11To20();
        }
        if (SelectedLevel >= 21 && SelectedLevel <= 30)
        {
            Lvl21To30();
        }
    }
    #endregion
    /// <summary>
    /// Drinking cutscene. Controls are hidden and the meters are frozen through IsDialogShow until
    /// EndthrustCutScene restores them six seconds later. The thirst meter is reset to 0.
    /// </summary>
    public void PlayThurstCutScene()
    {
        SoundManager.GetComponent<SoundManager>().PlaySound(11);
        SoundManager.GetComponent<SoundManager>().PlaySound(41);
        AttackHudButtons.SetActive(false);
        CNControls.SetActive(false);
        CameraAnim.SetActive(true);
        PlayerAnimator.SetBool("Barking", true);
        // Thirst restarts at 0 here but at 1 after a coin refill, so drinking this way gives about
        // one more second before the next run-out.
        MinThrust = 0.0f;
        Constant.IsDialogShow = true;
        // WaitForSeconds uses scaled time, so pausing during the cutscene also delays the restore.
        StartCoroutine(EndthrustCutScene());
    }

    /// <summary>
    /// Eating cutscene for Animals[id]. It moves that animal to pos, resets hunger to 0, hides the
    /// controls and freezes the meters through IsDialogShow. EndFoodCutScene puts the animal back
    /// after 3.5 seconds of game time.
    /// </summary>
    public void PlayFoodSceneCutScene(int id,Vector3 pos)
    {
        CameraAnim.SetActive(true);
        PlayerAnimator.SetBool("GotHit3", true);
        SoundManager.GetComponent<SoundManager>().PlaySound(11);
        SoundManager.GetComponent<SoundManager>().PlaySound(42);
        // Saved before the move so EndFoodCutScene can return the animal to where it stood.
        AnimalOldPos = Animals[id].transform.position;
        Animals[id].transform.position = pos;
        AttackHudButtons.SetActive(false);
        CNControls.SetActive(false);
        MinHungerness = 0.0f;
        Constant.IsDialogShow = true;
        StartCoroutine(EndFoodCutScene(id));
    }

    /// <summary>
    /// Ends the drinking cutscene after 6 seconds of game time. It resets the animator's
    /// "parentTree" float to 0 and clears IsDialogShow last, so the meters resume only once the
    /// controls are back.
    /// </summary>
    IEnumerator EndthrustCutScene()
    {
        yield return new WaitForSeconds(6f);
        PlayerAnimator.SetBool("Barking", false);
        PlayerAnimator.SetFloat("parentTree", 0);
        CameraAnim.SetActive(false);
        smj.OnPointerUp(null);
        CNControls.SetActive(true);
        AttackHudButtons.SetActive(true);
        Constant.IsDialogShow = false;
    }


    /// <summary>
    /// Same restore sequence as EndthrustCutScene, but it first moves Animals[id] back to the saved
    /// position; the id has to match the one passed to PlayFoodSceneCutScene.
    /// </summary>
    IEnumerator EndFoodCutScene(int id)
    {
        yield return new WaitForSeconds(3.5f);
        Animals[id].transform.position = AnimalOldPos;
        PlayerAnimator.SetBool("GotHit3", false);
        PlayerAnimator.SetFloat("parentTree", 0);
        CameraAnim.SetActive(false);
        smj.OnPointerUp(null);  
        CNControls.SetActive(true);
        AttackHudButtons.SetActive(true);
        Constant.IsDialogShow = false;
    }


    /// <summary>
    /// Takes no coins and gives no refill. It unfreezes time, plays the player's death animation on
    /// the object tagged "Player" and starts the failure flow, which keeps IsDialogShow true.
    /// </summary>
    public void On30ThrustPressed()
    {
        SoundManager.GetComponent<SoundManager>().PlaySound(0);
        // Speed is restored first so the death animation and ShowDialog's 6-second wait can run.
        Time.timeScale = 1;
        GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerHealth>().PlayDeathAnim();

        ShowFailedDialog();

        thrustDialog.SetActive(false);
        UserCoinsHud.SetActive(false);
    }



    /// <summary>
    /// Closes only the in-app dialog. A refill dialog under it stays open and IsDialogShow stays
    /// true, so the meters remain stopped.
    /// </summary>
    public void OnInAppBackPressed()
    {
        SoundManager.GetComponent<SoundManager>().PlaySound(0);
        InAppsDialog.SetActive(false);
    }

    /// <summary>
    /// Pays 300 coins from the saved balance to refill thirst. Example: a balance of 450 drops to
    /// 150 and MinThrust goes back to 1. A balance of 299 shows the message and the in-app dialog
    /// and changes nothing.
    /// </summary>
    public void On100ThrustPressed()
    {
        SoundManager.GetComponent<SoundManager>().PlaySound(0);
        // Set before the coin check, so the game runs again even when the player can't pay.
        // IsDialogShow stays true, though, and the meters stay frozen.
        Time.timeScale = 1;
        if (PlayerPrefs.GetInt(Constant.PlayerCoins) >= 300)
        {
            SoundManager.GetComponent<SoundManager>().PlaySound(11);
            SoundManager.GetComponent<SoundManager>().PlaySound(40);
            SoundManager.GetComponent<SoundManager>().PlaySound(41);
            PlayerPrefs.SetInt(Constant.PlayerCoins, PlayerPrefs.GetInt(Constant.PlayerCoins) - 300);
            DrinkingCutScene.SetActive(true);
            // IsDialogShow is not cleared here; HideDrinkingCutScene clears it 6 seconds later, so
            // thirst doesn't grow during the cutscene.
            MinThrust = 1;
            thrustDialog.SetActive(false);
            UserCoinsHud.SetActive(false);
            CNControls.SetActive(true);
            StartCoroutine(HideDrinkingCutScene());
        }
        else
        {
            Message.text = "You Dont Have Enough Coins...!";
            StartCoroutine(HideMessage());
            InAppsDialog.SetActive(true);
        }
    }

    /// <summary>
    /// Ends the paid drinking cutscene after 6 seconds of game time and lets Update run the meters
    /// again.
    /// </summary>
    IEnumerator HideDrinkingCutScene()
    {
        yield return new WaitForSeconds(6f);
        smj.OnPointerUp(null);
        DrinkingCutScene.SetActive(false);
        Constant.IsDialogShow = false;
    }


    /// <summary>
    /// Clears the message after 2 seconds of game time. A second failed attempt inside that window
    /// starts another coroutine, and the earlier one clears the newer text early.
    /// </summary>
    IEnumerator HideMessage()
    {
        yield return new WaitForSeconds(2f);
        Message.text = string.Empty;
    }

    /// <summary>
    /// Hunger counterpart of On30ThrustPressed: no coins are taken, the player's death animation
    /// plays and the failure flow starts.
    /// </summary>
    public void On30FoodPressed()
    {
        SoundManager.GetComponent<SoundManager>().PlaySound(0);
        Time.timeScale = 1;
        hungernessDialog.SetActive(false);
        UserCoinsHud.SetActive(false);
        GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerHealth>().PlayDeathAnim();
        ShowFailedDialog();
    }

    /// <summary>
    /// Pays 500 coins to refill hunger. Example: a balance of 700 drops to 200 and MinHungerness
    /// goes back to 1. Below 500, only the message and the in-app dialog appear.
    /// </summary>
    public void On100FoodPressed()
    {
        SoundManager.GetComponent<SoundManager>().PlaySound(0);
        // As with thirst, speed comes back even when payment fails, while IsDialogShow keeps the
        // meters frozen.
        Time.timeScale = 1;
        if (PlayerPrefs.GetInt(Constant.PlayerCoins) >= 500)
        {
            SoundManager.GetComponent<SoundManager>().PlaySound(11);
            SoundManager.GetComponent<SoundManager>().PlaySound(42);
          
            PlayerPrefs.SetInt(Constant.PlayerCoins, PlayerPrefs.GetInt(Constant.PlayerCoins) - 500);
            EatingCutScene.SetActive(true);
            MinHungerness = 1;
            hungernessDialog.SetActive(false);
            UserCoinsHud.SetActive(false);
            CNControls.SetActive(true);
            StartCoroutine(HideEatingCutScene());
        }
        else
        {
            Message.text = "You Dont Have Enough Coins...!";
            StartCoroutine(HideMessage());
            InAppsDialog.SetActive(true);
        }
    }

    /// <summary>
    /// Ends the paid eating cutscene after 5 seconds of game time, which is one second shorter than
    /// the drinking one.
    /// </summary>
    IEnumerator HideEatingCutScene()
    {
        yield return new WaitForSeconds(5f);
        smj.OnPointerUp(null);
        EatingCutScene.SetActive(false);
        Constant.IsDialogShow = false;
    }

    /// <summary>
    /// Shows the friend objective on levels 11 and 15 and the wife objective on level 21; other
    /// levels only play the sounds. It sets neither IsDialogShow nor timeScale, so the meters keep
    /// running while this dialog is shown.
    /// </summary>
    public void ShowFriendDialog()
    {
        SoundManager.GetComponent<SoundManager>().PlaySound(11);
        SoundManager.GetComponent<SoundManager>().PlaySound(13);
        if (Constant.Selected_Level == 11||Constant.Selected_Level==15)
        {
            JoyStick.SetActive(false);
            Objectivedialog.SetActive(true);
            Objective.text = Constant.ObjectiveMeetFrined;
        }

        if (Constant.Selected_Level == 21)
        {
            JoyStick.SetActive(false);
            Objectivedialog.SetActive(true);
            Objective.text = Constant.ObjectiveMeetWife;
        }
    }

    /// <summary>
    /// Sets IsDialogShow before the level check, for every level. For levels 1–30 it hides the
    /// joystick, opens the objective dialog and sets the level's text and one of three tips. Levels
    /// 11, 15 and 21 switch to repeat text when the saved friend or wife status is true, and levels
    /// 23–25 switch when GetPuppiesAdult is true.
    /// </summary>
    void ShowObjective()
    {
        Constant.IsDialogShow = true;
        if (Constant.Selected_Level == 1)
        {
            JoyStick.SetActive(false);
            Objectivedialog.SetActive(true);
            Objective.text = Constant.ObjectiveLvl1;
            ObjectiveTipText.text = Constant.Tip1;
        }
        else if (Constant.Selected_Level == 2)
        {
            JoyStick.SetActive(false);
            Objectivedialog.SetActive(true);
            Objective.text = Constant.ObjectiveLvl2;
            ObjectiveTipText.text = Constant.Tip2;
        }
        else if (Constant.Selected_Level == 3)
        {
            JoyStick.SetActive(false);
            Objectivedialog.SetActive(true);
            Objective.text = Constant.ObjectiveLvl3;
            ObjectiveTipText.text = Constant.Tip3;
        }
        else if (Constant.Selected_Level == 4)
        {
            JoyStick.SetActive(false);
            Objectivedialog.SetActive(true);
            Objective.text = Constant.ObjectiveLvl4;
            ObjectiveTipText.text = Constant.Tip1;
        }
        else if (Constant.Selected_Level == 5)
        {
            JoyStick.SetActive(false);
            Objectivedialog.SetActive(true);
            Objective.text = Constant.ObjectiveLvl5;
            ObjectiveTipText.text = Constant.Tip2;
        }
        else if (Constant.Selected_Level == 6)
        {
            JoyStick.SetActive(false);
            Objectivedialog.SetActive(true);
            Objective.text = Constant.ObjectiveLvl6;
            ObjectiveTipText.text = Constant.Tip3;
        }
        else if (Constant.Selected_Level == 7)
        {
            JoyStick.SetActive(false);
            Objectivedialog.SetActive(true);
            Objective.text = Constant.ObjectiveLvl7;
            ObjectiveTipText.text = Constant.Tip1;
        }
        else if (Constant.Selected_Level == 8)
        {
            JoyStick.SetActive(false);
            Objectivedialog.SetActive(true);
            Objective.text = Constant.ObjectiveLvl8;
            ObjectiveTipText.text = Constant.Tip2;
        }
        else if (Constant.Selected_Level == 9)
        {
            JoyStick.SetActive(false);
            Objectivedialog.SetActive(true);
            Objective.text = Constant.ObjectiveLvl9;
            ObjectiveTipText.text = Constant.Tip3;
        }
        else if (Constant.Selected_Level == 10)
        {
            JoyStick.SetActive(false);
            Objectivedialog.SetActive(true);
            Objective.text = Constant.ObjectiveLvl10;
            ObjectiveTipText.text = Constant.Tip1;
        }
        else if (Constant.Selected_Level == 11)
        {
            JoyStick.SetActive(false);
            Objectivedialog.SetActive(true);
            // The repeat wording is used once Getfriend1Status reports true.
            if(!Constant.Getfriend1Status())
            {
               Objective.text = Constant.ObjectiveLvl11;
            }
            else
            {
                Objective.text = Constant.ObjectiveLvl11Repeat;
            }
            
            ObjectiveTipText.text = Constant.Tip3;
        }
        else if (Constant.Selected_Level == 12)
        {
            JoyStick.SetActive(false);
            Objectivedialog.SetActive(true);
            Objective.text = Constant.ObjectiveLvl12;
            ObjectiveTipText.text = Constant.Tip2;
        }
        else if (Constant.Selected_Level == 13)
        {
            JoyStick.SetActive(false);
            Objectivedialog.SetActive(true);
            Objective.text = Constant.ObjectiveLvl13;
            ObjectiveTipText.text = Constant.Tip1;
        }
        else if (Constant.Selected_Level == 14)
        {
            JoyStick.SetActive(false);
            Objectivedialog.SetActive(true);
            Objective.text = Constant.ObjectiveLvl14;
            ObjectiveTipText.text = Constant.Tip2;
        }
        else if (Constant.Selected_Level == 15)
        {
            JoyStick.SetActive(false);
            Objectivedialog.SetActive(true);
            // Level 15 checks the second friend status rather than the first.
            if (!Constant.Getfriend2Status())
            {
                Objective.text = Constant.ObjectiveLvl15;
            }
            else
            {
                Objective.text = Constant.ObjectiveLvl15Repeat;

            }
            ObjectiveTipText.text = Constant.Tip3;
        }
        else if (Constant.Selected_Level == 16)
        {
            JoyStick.SetActive(false);
            Objectivedialog.SetActive(true);
            Objective.text = Constant.ObjectiveLvl16;
            ObjectiveTipText.text = Constant.Tip2;
        }
        else if (Constant.Selected_Level == 17)
        {
            JoyStick.SetActive(false);
            Objectivedialog.SetActive(true);
            Objective.text = Constant.ObjectiveLvl17;
            ObjectiveTipText.text = Constant.Tip3;
        }
        else if (Constant.Selected_Level == 18)
        {
            JoyStick.SetActive(false);
            Objectivedialog.SetActive(true);
            Objective.text = Constant.ObjectiveLvl18;
            ObjectiveTipText.text = Constant.Tip1;
        }
        else if (Constant.Selected_Level == 19)
        {
            JoyStick.SetActive(false);
            Objectivedialog.SetActive(true);
            Objective.text = Constant.ObjectiveLvl19;
            ObjectiveTipText.text = Constant.Tip1;
        }
        else if (Constant.Selected_Level == 20)
        {
            JoyStick.SetActive(false);
            Objectivedialog.SetActive(true);
            Objective.text = Constant.ObjectiveLvl20;
            ObjectiveTipText.text = Constant.Tip3;
        }
        else if (Constant.Selected_Level == 21)
        {
            JoyStick.SetActive(false);
            Objectivedialog.SetActive(true);
            if(!Constant.GetWifeStatus())
            {
                Objective.text = Constant.ObjectiveLvl21;
            }
            else
            {
                Objective.text = Constant.ObjectiveLvl21Repeat;
            }
            ObjectiveTipText.text = Constant.Tip2;
        }
        else if (Constant.Selected_Level == 22)
        {
            JoyStick.SetActive(false);
            Objectivedialog.SetActive(true);
            Objective.text = Constant.ObjectiveLvl22;
            ObjectiveTipText.text = Constant.Tip3;
        }
        else if (Constant.Selected_Level == 23)
        {
            JoyStick.SetActive(false);
            Objectivedialog.SetActive(true);
            // Levels 23, 24 and 25 all branch on the same puppies status.
            if(!Constant.GetPuppiesAdult())
            {
                Objective.text = Constant.ObjectiveLvl23;
            }
            else
            {
                Objective.text = Constant.ObjectiveLvl23Repeat;
            }
            ObjectiveTipText.text = Constant.Tip1;
        }
        else if (Constant.Selected_Level == 24)
        {
            JoyStick.SetActive(false);
            Objectivedialog.SetActive(true);
            if (!Constant.GetPuppiesAdult())
            {
                Objective.text = Constant.ObjectiveLvl24;
            }
            else
            {
                Objective.text = Constant.ObjectiveLvl24Repeat;
            }
            ObjectiveTipText.text = Constant.Tip2;
        }
        else if (Constant.Selected_Level == 25)
        {
            JoyStick.SetActive(false);
            Objectivedialog.SetActive(true);
            if (!Constant.GetPuppiesAdult())
            {
                Objective.text = Constant.ObjectiveLvl25;
            }
            else
            {
                Objective.text = Constant.ObjectiveLvl25Repeat;
            }
            ObjectiveTipText.text = Constant.Tip3;
        }
        else if (Constant.Selected_Level == 26)
        {
            JoyStick.SetActive(false);
            Objectivedialog.SetActive(true);
            Objective.text = Constant.ObjectiveLvl26;
            ObjectiveTipText.text = Constant.Tip1;
        }
        else if (Constant.Selected_Level == 27)
        {
            JoyStick.SetActive(false);
            Objectivedialog.SetActive(true);
            Objective.text = Constant.ObjectiveLvl27;
            ObjectiveTipText.text = Constant.Tip2;
        }
        else if (Constant.Selected_Level == 28)
        {
            JoyStick.SetActive(false);
            Objectivedialog.SetActive(true);
            Objective.text = Constant.ObjectiveLvl28;
            ObjectiveTipText.text = Constant.Tip3;
        }
        else if (Constant.Selected_Level == 29)
        {
            JoyStick.SetActive(false);
            Objectivedialog.SetActive(true);
            Objective.text = Constant.ObjectiveLvl29;
            ObjectiveTipText.text = Constant.Tip1;
        }
        else if (Constant.Selected_Level == 30)
        {
            JoyStick.SetActive(false);
            Objectivedialog.SetActive(true);
            Objective.text = Constant.ObjectiveLvl30;
            ObjectiveTipText.text = Constant.Tip2;
        }

    }



    /// <summary>
    /// Closes the objective or friend dialog, clears IsDialogShow and restores speed and the
    /// joystick. From here on, Update runs the meters.
    /// </summary>
    public void CloseObjectiveDialog()
    {
        Constant.IsDialogShow = false;
        SoundManager.GetComponent<SoundManager>().PlaySound(11);
        SoundManager.GetComponent<SoundManager>().PlaySound(0);

        JoyStick.SetActive(true);
        Time.timeScale = 1;
        Objectivedialog.SetActive(false);
    }

    /// <summary>
    /// Task panel for levels 1–3, with two species each. Labels show the remaining counts, icons
    /// are loaded from Resources by name, and Task3 is hidden. It runs on every frame while the
    /// panel is open.
    /// </summary>
    void Lvl1To3()
    {
        if (TaskDialog.activeSelf)
        {
            // Clamps negative counts to 0 before display, so a kill past the target shows 0 rather
            // than -1.
            AllAnimalCountZero();
            if (SelectedLevel == 1)
            {
                Task1.text = Constant.HenTaskToKill.ToString();
                Task2.text = Constant.SheepTaskToKill.ToString();
                Task1Icon.sprite = Resources.Load<Sprite>("HEN");
                Task2Icon.sprite = Resources.Load<Sprite>("SHEEP");
                Task3.gameObject.SetActive(false);

            }
            if (SelectedLevel == 2)
            {
                Task2.text = Constant.StagTaskToKill.ToString();
                Task1.text = Constant.RabitTaskToKill.ToString();
                Task1Icon.sprite = Resources.Load<Sprite>("RABBIT");
                Task2Icon.sprite = Resources.Load<Sprite>("STAG");
                Task3.gameObject.SetActive(false);

            }
            if (SelectedLevel == 3)
            {
                Task1.text = Constant.SheepTaskToKill.ToString();
                Task2.text = Constant.StagTaskToKill.ToString();
                Task1Icon.sprite = Resources.Load<Sprite>("SHEEP");
                Task2Icon.sprite = Resources.Load<Sprite>("STAG");
                Task3.gameObject.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Task panel for levels 4–5, with two species each and Task3 hidden; the counts are clamped
    /// first as in Lvl1To3.
    /// </summary>
    void Lvl4To5()
    {
        if (TaskDialog.activeSelf)
        {
            AllAnimalCountZero();
            if (SelectedLevel == 4)
            {
                Task1.text = Constant.HenTaskToKill.ToString();
                Task2.text = Constant.ZebraTaskToKill.ToString();
                Task1Icon.sprite = Resources.Load<Sprite>("HEN");
                Task2Icon.sprite = Resources.Load<Sprite>("ZEBRA");
                Task3.gameObject.SetActive(false);

            }
            if (SelectedLevel == 5)
            {
                Task1.text = Constant.ZebraTaskToKill.ToString();
                Task2.text = Constant.SheepTaskToKill.ToString();
                Task1Icon.sprite = Resources.Load<Sprite>("ZEBRA");
                Task2Icon.sprite = Resources.Load<Sprite>("SHEEP");
                Task3.gameObject.SetActive(false);

            }

        }
    }

    /// <summary>
    /// Task panel for levels 9–10, with two species each and Task3 hidden.
    /// </summary>
    void Lvl9To10()
    {
        if (TaskDialog.activeSelf)
        {
            AllAnimalCountZero();
            if (SelectedLevel == 9)
            {
                Task1.text = Constant.WolfTaskToKill.ToString();
                Task2.text = Constant.SheepTaskToKill.ToString();
                Task1Icon.sprite = Resources.Load<Sprite>("wolf");
                Task2Icon.sprite = Resources.Load<Sprite>("SHEEP");
                Task3.gameObject.SetActive(false);

            }
            if (SelectedLevel == 10)
            {
                Task1.text = Constant.FoxTaskToKill.ToString();
                Task2.text = Constant.HenTaskToKill.ToString();
                Task1Icon.sprite = Resources.Load<Sprite>("FOX");
                Task2Icon.sprite = Resources.Load<Sprite>("HEN");
                Task3.gameObject.SetActive(false);

            }
        }

    }

    /// <summary>
    /// Task panel for levels 6–8, with two species each and Task3 hidden.
    /// </summary>
    void Lvl6To8()
    {
        if (TaskDialog.activeSelf)
        {
            AllAnimalCountZero();
            if (SelectedLevel == 6)
            {
                Task1.text = Constant.crocodileTaskToKill.ToString();
                Task2.text = Constant.RabitTaskToKill.ToString();

                Task1Icon.sprite = Resources.Load<Sprite>("CROCODILE");
                Task2Icon.sprite = Resources.Load<Sprite>("RABBIT");
                Task3.gameObject.SetActive(false);

            }
            if (SelectedLevel == 7)
            {
                Task1.text = Constant.CowTaskToKill.ToString();
                Task2.text = Constant.StagTaskToKill.ToString();

                Task1Icon.sprite = Resources.Load<Sprite>("BULL");
                Task2Icon.sprite = Resources.Load<Sprite>("STAG");
                Task3.gameObject.SetActive(false);

            }
            if (SelectedLevel == 8)
            {
                Task1.text = Constant.BearTaskToKill.ToString();
                Task2.text = Constant.ZebraTaskToKill.ToString();
                Task1Icon.sprite = Resources.Load<Sprite>("BEAR");
                Task2Icon.sprite = Resources.Load<Sprite>("ZEBRA");
                Task3.gameObject.SetActive(false);

            }

        }
    }

    /// <summary>
    /// Task panel for levels 11–20, with three species each. It doesn't call AllAnimalCountZero, so
    /// the counts are shown exactly as stored. Task3 is never reactivated here, so it relies on the
    /// panel's own state.
    /// </summary>
    void Lvl11To20()
    {
        if (TaskDialog.activeSelf)
        {
            if (SelectedLevel == 11)
            {
                Task1.text = Constant.RhinoTaskToKill.ToString();
                Task2.text = Constant.RabitTaskToKill.ToString();
                Task3.text = Constant.StagTaskToKill.ToString();
                Task1Icon.sprite = Resources.Load<Sprite>("rhino");
                Task2Icon.sprite = Resources.Load<Sprite>("RABBIT");
                Task3Icon.sprite = Resources.Load<Sprite>("STAG");

            }
            if (SelectedLevel == 12)
            {
                Task1.text = Constant.crocodileTaskToKill.ToString();
                Task2.text = Constant.HenTaskToKill.ToString();
                Task3.text = Constant.SheepTaskToKill.ToString();
                Task1Icon.sprite = Resources.Load<Sprite>("CROCODILE");
                Task2Icon.sprite = Resources.Load<Sprite>("HEN");
                Task3Icon.sprite = Resources.Load<Sprite>("SHEEP");

            }
            if (SelectedLevel == 13)
            {
                Task1.text = Constant.BearTaskToKill.ToString();
                Task2.text = Constant.ZebraTaskToKill.ToString();
                Task3.text = Constant.StagTaskToKill.ToString();
                Task1Icon.sprite = Resources.Load<Sprite>("BEAR");
                Task2Icon.sprite = Resources.Load<Sprite>("ZEBRA");
                Task3Icon.sprite = Resources.Load<Sprite>("STAG");

            }
            if (SelectedLevel == 14)
            {
                Task1.text = Constant.CowTaskToKill.ToString();
                Task2.text = Constant.FoxTaskToKill.ToString();
                Task3.text = Constant.SheepTaskToKill.ToString();
                Task1Icon.sprite = Resources.Load<Sprite>("BULL");
                Task2Icon.sprite = Resources.Load<Sprite>("FOX");
                Task3Icon.sprite = Resources.Load<Sprite>("SHEEP");

            }
            if (SelectedLevel == 15)
            {
                Task1.text = Constant.WolfTaskToKill.ToString();
                Task2.text = Constant.crocodileTaskToKill.ToString();
                Task3.text = Constant.StagTaskToKill.ToString();
                Task1Icon.sprite = Resources.Load<Sprite>("wolf");
                Task2Icon.sprite = Resources.Load<Sprite>("CROCODILE");
                Task3Icon.sprite = Resources.Load<Sprite>("STAG");

            }

            if (SelectedLevel == 16)
            {
                Task1.text = Constant.BearTaskToKill.ToString();
                Task2.text = Constant.CowTaskToKill.ToString();
                Task3.text = Constant.ZebraTaskToKill.ToString();
                Task1Icon.sprite = Resources.Load<Sprite>("BEAR");
                Task2Icon.sprite = Resources.Load<Sprite>("BULL");
                Task3Icon.sprite = Resources.Load<Sprite>("ZEBRA");

            }

            if (SelectedLevel == 17)
            {
                Task1.text = Constant.RhinoTaskToKill.ToString();
                Task2.text = Constant.FoxTaskToKill.ToString();
                Task3.text = Constant.HenTaskToKill.ToString();
                Task1Icon.sprite = Resources.Load<Sprite>("rhino");
                Task2Icon.sprite = Resources.Load<Sprite>("FOX");
                Task3Icon.sprite = Resources.Load<Sprite>("HEN");

            }
            if (SelectedLevel == 18)
            {
                Task1.text = Constant.PantherTaskToKill.ToString();
                Task2.text = Constant.WolfTaskToKill.ToString();
                Task3.text = Constant.RabitTaskToKill.ToString();
                Task1Icon.sprite = Resources.Load<Sprite>("panther");
                Task2Icon.sprite = Resources.Load<Sprite>("wolf");
                Task3Icon.sprite = Resources.Load<Sprite>("RABBIT");
            }

            if (SelectedLevel == 19)
            {
                Task1.text = Constant.PantherTaskToKill.ToString();
                Task2.text = Constant.crocodileTaskToKill.ToString();
                Task3.text = Constant.SheepTaskToKill.ToString();
                Task1Icon.sprite = Resources.Load<Sprite>("panther");
                Task2Icon.sprite = Resources.Load<Sprite>("CROCODILE");
                Task3Icon.sprite = Resources.Load<Sprite>("SHEEP");
            }

            if (SelectedLevel == 20)
            {
                Task1.text = Constant.BearTaskToKill.ToString();
                Task2.text = Constant.CowTaskToKill.ToString();
                Task3.text = Constant.FoxTaskToKill.ToString();
                Task1Icon.sprite = Resources.Load<Sprite>("BEAR");
                Task2Icon.sprite = Resources.Load<Sprite>("BULL");
                Task3Icon.sprite = Resources.Load<Sprite>("FOX");

            }

        }
    }

    /// <summary>
    /// Task panel for levels 21–30. Levels 21 and 26 show one species and hide Task2 and Task3.
    /// Levels 22, 23, 24, 27 and 29 hide Task3. Levels 25, 28 and 30 fill all three.
    /// </summary>
    void Lvl21To30()
    {
        if (TaskDialog.activeSelf)
        {
            if (SelectedLevel == 21)
            {
                Task1.text = Constant.ElephantTaskToKill.ToString();
                Task1Icon.sprite = Resources.Load<Sprite>("ELEPHANT");
                Task2.gameObject.SetActive(false);
                Task3.gameObject.SetActive(false);
                
            }
            if (SelectedLevel == 22)
            {
                Task2.text = Constant.RhinoTaskToKill.ToString();
                Task2Icon.sprite = Resources.Load<Sprite>("rhino");
                Task1.text = Constant.ElephantTaskToKill.ToString();
                Task1Icon.sprite = Resources.Load<Sprite>("ELEPHANT");
                Task3.gameObject.SetActive(false);
              
            }
            if (SelectedLevel == 23)
            {
                Task1.text = Constant.PantherTaskToKill.ToString();
                Task1Icon.sprite = Resources.Load<Sprite>("panther");
                Task2.text = Constant.RhinoTaskToKill.ToString();
                Task2Icon.sprite = Resources.Load<Sprite>("rhino");
                Task3.gameObject.SetActive(false);
            }

            if (SelectedLevel == 24)
            {
                Task1.text = Constant.PantherTaskToKill.ToString();
                Task2.text = Constant.ElephantTaskToKill.ToString();
                Task1Icon.sprite = Resources.Load<Sprite>("panther");
                Task2Icon.sprite = Resources.Load<Sprite>("ELEPHANT");
                Task3.gameObject.SetActive(false);
            }

            if (SelectedLevel == 25)
            {
                Task1.text = Constant.ElephantTaskToKill.ToString();
                Task2.text = Constant.WolfTaskToKill.ToString();
                Task3.text = Constant.crocodileTaskToKill.ToString();
                Task1Icon.sprite = Resources.Load<Sprite>("ELEPHANT");
                Task2Icon.sprite = Resources.Load<Sprite>("wolf");
                Task3Icon.sprite = Resources.Load<Sprite>("CROCODILE");
                
            }

            if (SelectedLevel == 26)
            {
                Task1.text = Constant.LionTaskToKill.ToString();
                Task1Icon.sprite = Resources.Load<Sprite>("LION");
                Task2.gameObject.SetActive(false);
                Task3.gameObject.SetActive(false);
            }
            if (SelectedLevel == 27)
            {
                Task1.text = Constant.LionTaskToKill.ToString();
                Task1Icon.sprite = Resources.Load<Sprite>("LION");
                Task2.text = Constant.ElephantTaskToKill.ToString();
                Task2Icon.sprite = Resources.Load<Sprite>("ELEPHANT");
                Task3.gameObject.SetActive(false);
            }

            if (SelectedLevel == 28)
            {
                Task1.text = Constant.ElephantTaskToKill.ToString();
                Task2.text = Constant.PantherTaskToKill.ToString();
                Task3.text = Constant.LionTaskToKill.ToString();
                Task1Icon.sprite = Resources.Load<Sprite>("ELEPHANT");
                Task2Icon.sprite = Resources.Load<Sprite>("panther");
                Task3Icon.sprite = Resources.Load<Sprite>("LION");
    
            }

            if (SelectedLevel == 29)
            {
                Task1.text = Constant.LionTaskToKill.ToString();
                Task1Icon.sprite = Resources.Load<Sprite>("LION");
                Task2.text = Constant.RhinoTaskToKill.ToString();
                Task2Icon.sprite = Resources.Load<Sprite>("rhino");
                Task3.gameObject.SetActive(false);
            }
            if (SelectedLevel == 30)
            {
                Task1.text = Constant.ElephantTaskToKill.ToString();
                Task2.text = Constant.LionTaskToKill.ToString();
                Task3.text = Constant.PantherTaskToKill.ToString();
                Task1Icon.sprite = Resources.Load<Sprite>("ELEPHANT");
                Task2Icon.sprite = Resources.Load<Sprite>("LION");
                Task3Icon.sprite = Resources.Load<Sprite>("panther");
            }
        }
  }

    /// <summary>
    /// Hides the task panel; the updaters called from Update then write nothing.
    /// </summary>
    public void OnHidePressed()
    {
        SoundManager.GetComponent<SoundManager>().PlaySound(0);
        TaskDialog.SetActive(false);
    }

    /// <summary>
    /// Reopens the panel and fills it at once instead of waiting for the next Update.
    /// </summary>
    public void ShowTaksPressed()
    {
        SoundManager.GetComponent<SoundManager>().PlaySound(0);
        TaskDialog.SetActive(true);
        ShowTask();
    }

    /// <summary>
    /// Uses the same ranges as Update with different bounds; for integers, &gt; 8 equals &gt;= 9
    /// and &gt; 10 equals &gt;= 11.
    /// </summary>
    void ShowTask()
    {
        if (SelectedLevel <= 3)
        {
            Lvl1To3();
        }
        if (SelectedLevel > 3 && SelectedLevel<=5)
        {
            Lvl4To5();
        }
        if (SelectedLevel >= 6 && SelectedLevel <=8)
        {
            Lvl6To8();
        }
        if (SelectedLevel > 8 && SelectedLevel <=10)
        {
            Lvl9To10();
        }
        if (SelectedLevel > 10 && SelectedLevel<=20)
        {
            Lvl11To20();
        }
        if (SelectedLevel > 20 && SelectedLevel<=30)
        {
            Lvl21To30();
        }
    }

    /// <summary>
    /// Adds the XP earned this run to the saved XP and checks it against MaxXp. Example: saved 120,
    /// earned 50, max 150 gives 170 ≥ 150, so the dialog shows, the level goes up by one, MaxXp
    /// becomes 300 and the saved XP goes to 0, dropping the 20 over. Below the limit it saves 170
    /// and hides the dialog.
    /// </summary>
    void ShowLevelUp()
    {
        Constant.CurrentXP = PlayerPrefs.GetFloat(Constant.XP);
        PlayerPrefs.SetFloat(Constant.XP, Constant.PayerCurrentXP + Constant.CurrentXP);
        Constant.CurrentXP = PlayerPrefs.GetFloat(Constant.XP);
        Constant.MaxXp = PlayerPrefs.GetFloat(Constant.MaxXP);
        Constant.Playerlevel = PlayerPrefs.GetInt(Constant.PlayerLevel);
        if (Constant.CurrentXP >= Constant.MaxXp)
        {

            // The label is first set to the old level, and the new value overwrites it later in
            // the same call, so the player sees the new level.
            LevelupDialog.SetActive(true);
            PlayerLevel.text = Constant.Playerlevel.ToString();

            Constant.CurrentXP = 0;
            Constant.PayerCurrentXP = 0;
            // The threshold grows by 150 with each level-up.
            Constant.MaxXp += 150f;
            Constant.Playerlevel++;
            PlayerLevel.text = Constant.Playerlevel.ToString();

            PlayerPrefs.SetFloat(Constant.MaxXP, Constant.MaxXp);
            PlayerPrefs.SetFloat(Constant.XP, Constant.CurrentXP);
            PlayerPrefs.SetInt(Constant.PlayerLevel, Constant.Playerlevel);
        }
        else
        {
            // Session XP is zeroed on both paths so the same XP isn't added again on a later call.
            Constant.PayerCurrentXP = 0;
            LevelupDialog.SetActive(false);
            PlayerPrefs.SetFloat(Constant.MaxXP, Constant.MaxXp);
            PlayerPrefs.SetFloat(Constant.XP, Constant.CurrentXP);
            PlayerPrefs.SetInt(Constant.PlayerLevel, Constant.Playerlevel);
        }
    }

    public void CloseLevelUpDialog()
    {
        SoundManager.GetComponent<SoundManager>().PlaySound(0);
        LevelupDialog.SetActive(false);
    }

    public void ShowLevelCompleteDialog()
    {
        //** ads: Analytics - log level completion*//
        if (Constant.Selected_Level <= 10)
        {
            // Analytics label: levels 1 to 10 are E1 and use the raw level number. Levels 11 to 30
            // are E2 or E3 and use the level's place in its episode, so 13 is logged as Lvl:3.
            ConsoliAds.Instance.LogScreen("Level Completed:E1:Lvl:" + Constant.Selected_Level);
        }
        else if (Constant.Selected_Level > 10 && Constant.Selected_Level <= 20)
        {
            ConsoliAds.Instance.LogScreen("Level Completed:E2:Lvl:" + ((Constant.Selected_Level - 1) % 10 + 1));
        }
        else if (Constant.Selected_Level > 20 && Constant.Selected_Level <= 30)
        {
            ConsoliAds.Instance.LogScreen("Level Completed:E3:Lvl:" + ((Constant.Selected_Level - 1) % 10 + 1));
        }
        // The ad appears 1 second later through a coroutine. IsDialogShow freezes the meters and
        // stops further Update work for the rest of the level.
        StartCoroutine(ShowAdsAfterPause(2));
        Constant.IsDialogShow = true;
        SoundManager.GetComponent<SoundManager>().PlaySound(11);
        SoundManager.GetComponent<SoundManager>().PlaySound(1);
        // The rate prompt appears only on level 3, and only until the player has answered it.
        if (SelectedLevel == 3 && !Constant.GetRateUsStatus())
        {
            rateUs.SetActive(true);
        }
        ShowLevelUp();
        LevelComplete.SetActive(true);
        CNControls.SetActive(false);
        // Unlocks the next level only when the won level is the furthest unlocked one. Example:
        // currentLevel 7 and SelectedLevel 7 save 8, while replaying level 4 saves nothing.
        if (Constant.currentLevel == SelectedLevel)
        {
            PlayerPrefs.SetInt(Constant.level, Constant.currentLevel + 1);

        }
        // The level's coins are credited on every win, replays included.
        PlayerPrefs.SetInt(Constant.PlayerCoins, PlayerPrefs.GetInt(Constant.PlayerCoins) + Constant.LevelBaseCoins);


    }


    /// <summary>
    /// Waits 1 second of game time whatever adId is, then shows that ad.
    /// </summary>
    IEnumerator ShowAdsAfterPause(int adId)
    {
        yield return new WaitForSeconds(1f);
        Debug.Log("Show ads Level win called:");
        showAdsOnSomeEvent(adId);
    }

    /// <summary>
    /// Loss flow. It hides the main camera, freezes the meters, drops the XP earned this run and
    /// hides the controls. The result dialog follows 6 seconds later.
    /// </summary>
    public void ShowFailedDialog()
    {
        MainCamera.gameObject.SetActive(false);
        Constant.IsDialogShow = true;
       Constant.PayerCurrentXP = 0;
        CNControls.SetActive(false);
        StartCoroutine(ShowDialog());
    }

    IEnumerator ShowDialog()
    {
        // Uses scaled time; the callers shown set timeScale to 1 first, so the wait completes.
        yield return new WaitForSeconds(6);
        if (Constant.Selected_Level <= 10)
        {
            ConsoliAds.Instance.LogScreen("Level Failed:E1:Lvl:" + Constant.Selected_Level);
        }
        else if (Constant.Selected_Level > 10 && Constant.Selected_Level <= 20)
        {
            ConsoliAds.Instance.LogScreen("Level Failed:E2:Lvl:" + ((Constant.Selected_Level - 1) % 10 + 1));
        }
        else if (Constant.Selected_Level > 20 && Constant.Selected_Level <= 30)
        {
            ConsoliAds.Instance.LogScreen("Level Failed:E3:Lvl:" + ((Constant.Selected_Level - 1) % 10 + 1));
        }
        LevelFail.SetActive(true);
        // The level's coins are credited on a loss as well, the same as on a win.
        PlayerPrefs.SetInt(Constant.PlayerCoins, PlayerPrefs.GetInt(Constant.PlayerCoins) + Constant.LevelBaseCoins);
        SoundManager.GetComponent<SoundManager>().PlaySound(11);
        SoundManager.GetComponent<SoundManager>().PlaySound(2);
        
        yield return new WaitForSeconds(1f);
        // The ad is requested a second after the fail dialog appears.
        showAdsOnSomeEvent(2);
        Debug.Log("Show ads Level fail called:");

    }
    /// <summary>
    /// Replays the same level through the loading scene. It clears the run's XP and LevelBaseCoins
    /// so nothing from this run carries into the next attempt.
    /// </summary>
    public void OnRestartPressed()
    {
        if (Constant.Selected_Level <= 10)
        {
            ConsoliAds.Instance.LogScreen("E1:Lvl:" + Constant.Selected_Level);
        }
        else if (Constant.Selected_Level > 10 && Constant.Selected_Level <= 20)
        {
            // The label uses the level's place in its episode, for example 13 logs "E2:Lvl:3".
            ConsoliAds.Instance.LogScreen("E2:Lvl:" + ((Constant.Selected_Level - 1) % 10 + 1));
        }
        else if (Constant.Selected_Level > 20 && Constant.Selected_Level <= 30)
        {
            ConsoliAds.Instance.LogScreen("E3:Lvl:" + ((Constant.Selected_Level - 1) % 10 + 1));
        }
        SoundManager.GetComponent<SoundManager>().PlaySound(38);
        SoundManager.GetComponent<SoundManager>().PlaySound(11);
        SoundManager.GetComponent<SoundManager>().PlaySound(0);
        Constant.PayerCurrentXP = 0;
        Constant.LevelBaseCoins = 0;
        Time.timeScale = 1;
        PauseDialog.SetActive(false);
        // Writes the copy taken in Awake back so the reloaded scene starts on this level.
        Constant.Selected_Level = SelectedLevel;
        Constant.CurrentScene = Constant.GameplayScreen;
        // CurrentScene is set beforehand so it already holds the target scene when the loading
        // scene starts.
        Application.LoadLevel(Constant.LoadingScreen);

    }

    /// <summary>
    /// Returns to the home screen through the loading scene. Unlike restart, it leaves
    /// Constant.LevelBaseCoins as it is.
    /// </summary>
    public void OnHomePressed()
    {
        ConsoliAds.Instance.LogScreen("Back To Main Menu");
        SoundManager.GetComponent<SoundManager>().PlaySound(11);
        SoundManager.GetComponent<SoundManager>().PlaySound(38);
        SoundManager.GetComponent<SoundManager>().PlaySound(0);
        Constant.PayerCurrentXP = 0;
        Time.timeScale = 1;
        PauseDialog.SetActive(false);
        Constant.CurrentScene = Constant.HomeScreen;
        Application.LoadLevel(Constant.LoadingScreen);

    }

    /// <summary>
    /// The analytics label names the level after the current one, for example 13 logs "E2:Lvl:4"
    /// and 5 logs "E1:Lvl:6". It then sets Isnext and loads the home screen through the loading
    /// scene without touching timeScale.
    /// </summary>
    public void OnNextPressed()
    {
        if (Constant.Selected_Level <= 10)
        {
            ConsoliAds.Instance.LogScreen("E1:Lvl:" + (Constant.Selected_Level+1));
        }
        else if (Constant.Selected_Level > 10 && Constant.Selected_Level <= 20)
        {
            ConsoliAds.Instance.LogScreen("E2:Lvl:" + ((Constant.Selected_Level % 10)+1));
        }
        else if (Constant.Selected_Level > 20 && Constant.Selected_Level <= 30)
        {
            ConsoliAds.Instance.LogScreen("E3:Lvl:" + ((Constant.Selected_Level % 10)+1));
        }
        SoundManager.GetComponent<SoundManager>().PlaySound(11);
        SoundManager.GetComponent<SoundManager>().PlaySound(38);
        SoundManager.GetComponent<SoundManager>().PlaySound(0);
        Constant.Isnext = true;
        Constant.PayerCurrentXP = 0;
        Constant.CurrentScene = Constant.HomeScreen;
        Application.LoadLevel(Constant.LoadingScreen);

    }

    /// <summary>
    /// Clamps negative counts to 0 for hen, rabbit, stag, sheep and zebra only, and only while the
    /// task panel is open. Example: a hen count of -1 becomes 0, and other species keep their
    /// values.
    /// </summary>
    void AllAnimalCountZero()
    {
        
        if (TaskDialog.activeSelf)
        {
            if (Constant.HenTaskToKill <= 0)
            {
                Constant.HenTaskToKill = 0;
            }
            if (Constant.RabitTaskToKill <= 0)
            {
                Constant.RabitTaskToKill = 0;
            }
            if (Constant.StagTaskToKill <= 0)
            {
                Constant.StagTaskToKill = 0;
            }
            if (Constant.SheepTaskToKill <= 0)
            {
                Constant.SheepTaskToKill = 0;
            }
            if (Constant.ZebraTaskToKill <= 0)
            {
                Constant.ZebraTaskToKill = 0;
            }

        }
    }


    #region Gameplay  Methods
    /// <summary>
    /// Freezes time and opens the pause dialog, then shows ad 3. IsDialogShow stays false, but
    /// deltaTime is 0, so the meters still stop.
    /// </summary>
    public void OnPausePressed()
    {
        ConsoliAds.Instance.LogScreen("Pause GamPlay");
        SoundManager.GetComponent<SoundManager>().PlaySound(11);
        SoundManager.GetComponent<SoundManager>().PlaySound(38);
        SoundManager.GetComponent<SoundManager>().PlaySound(0);
        Time.timeScale = 0;
        PauseDialog.SetActive(true);
        showAdsOnSomeEvent(3);
        Debug.Log("Show ads pause called:");

    }

    /// <summary>
    /// Restores speed and closes the pause dialog; the meters resume on the next frame unless
    /// another dialog holds IsDialogShow.
    /// </summary>
    public void OnResumePressed()
    {
        ConsoliAds.Instance.LogScreen("Resume GamPlay");
        Time.timeScale = 1;
        SoundManager.GetComponent<SoundManager>().PlaySound(11);
        SoundManager.GetComponent<SoundManager>().PlaySound(38);
        SoundManager.GetComponent<SoundManager>().PlaySound(0);
        PauseDialog.SetActive(false);
    }

    /// <summary>
    /// Has no effect.
    /// </summary>
    public void OnBackPressed()
    {
    }

    /// <summary>
    /// Marks the game as rated so the level 3 prompt doesn't return, then opens the store page for
    /// Constant.Package_Name.
    /// </summary>
    public void RateUs()
    {
        ConsoliAds.Instance.LogScreen("Rate Us GamPlay: Yes");
        SoundManager.GetComponent<SoundManager>().PlaySound(11);
        SoundManager.GetComponent<SoundManager>().PlaySound(38);
        SoundManager.GetComponent<SoundManager>().PlaySound(0);
        rateUs.SetActive(false);
        Constant.SetRateUsStatus(true);
        Application.OpenURL("market://details?id=" + Constant.Package_Name);
    }

    /// <summary>
    /// Saves the same rated status as RateUs, so answering "later" also stops the prompt.
    /// </summary>
    public void RateUsLater()
    {
        ConsoliAds.Instance.LogScreen("Rate Us GamPlay: No");
        SoundManager.GetComponent<SoundManager>().PlaySound(11);
        SoundManager.GetComponent<SoundManager>().PlaySound(38);
        SoundManager.GetComponent<SoundManager>().PlaySound(0);
        rateUs.SetActive(false);
        Constant.SetRateUsStatus(true);
    }

    /*
     * function to tickle appropriate ad for internal event
     * */

    void showAdsOnSomeEvent(int adID)
    {
        // IsAdDisplayed is set before the ad call, so it is true even if showing the ad fails.
        Constant.IsAdDisplayed = true;
        ConsoliGSSUtills.showAd(adID);
    }

    #endregion

    #region  in apps
    /// <summary>
    /// Builds the store SKU as Package_Name + "." + inappID and passes this object, so the result
    /// comes back to PurchaseSuccessful or PurchaseCanceled.
    /// </summary>
    public void buyItem(string inappID)
    {
        SoundManager.GetComponent<SoundManager>().PlaySound(0);
        ConsoliAds.Instance.LogScreen("InApp:Selected:" + inappID);
        GSSInAppPurchases.PurchaseItem(Constant.Package_Name + "." + inappID, this);
    }


    /// <summary>
    /// Compares the full SKU with each package in turn, and the first match wins; an unknown SKU
    /// does nothing. The unlocks overwrite the saved level: 07 and 10 write 30, 08 writes 11 and 09
    /// writes 21. The coin packs add to the balance.
    /// </summary>
    public void PurchaseSuccessful(string sku)
    {
        if (sku.Equals(Constant.Package_Name + "." + Constant.InApp_Package11))
        {
            // Turns off ads through the ad utility and logs the success.
            ConsoliGSSUtills.removeAds();
            ConsoliAds.Instance.LogScreen("Remove Ads Success");

        }

        else if (sku.Equals(Constant.Package_Name + "." + Constant.InApp_Package07))
        {
            //** ads: Analytics - log inapp purchase success *
            ConsoliAds.Instance.LogScreen("InApp:UnlockAllEpisode:Success");
            PlayerPrefs.SetInt(Constant.level, 30);
            PlayerPrefs.Save();

        }
        else if (sku.Equals(Constant.Package_Name + "." + Constant.InApp_Package08))
        {
            //** ads: Analytics - log inapp purchase success *
            ConsoliAds.Instance.LogScreen("InApp:UnlockEpisode1:Success");
            PlayerPrefs.SetInt(Constant.level, 11);
            PlayerPrefs.Save();
        }
        else if (sku.Equals(Constant.Package_Name + "." + Constant.InApp_Package09))
        {
            //** ads: Analytics - log inapp purchase success *
            ConsoliAds.Instance.LogScreen("InApp:UnlockEpisode2:Success");
            PlayerPrefs.SetInt(Constant.level, 21);
            PlayerPrefs.Save();

        }
        else if (sku.Equals(Constant.Package_Name + "." + Constant.InApp_Package10))
        {
            //** ads: Analytics - log inapp purchase success *
            ConsoliAds.Instance.LogScreen("InApp:UnlockEpisode3:Success");
            PlayerPrefs.SetInt(Constant.level, 30);
            PlayerPrefs.Save();

        }
        else if (sku.Equals(Constant.Package_Name + "." + Constant.InApp_Package01))
        {
            //** ads: Analytics - log inapp purchase success *
            ConsoliAds.Instance.LogScreen("InApp:coins2000:Success");
            // Example: a balance of 300 becomes 2300.
            SaveCoins(2000);
            PlayerPrefs.Save();


        }
        else if (sku.Equals(Constant.Package_Name + "." + Constant.InApp_Package02))
        {
            //** ads: Analytics - log inapp purchase success *
            ConsoliAds.Instance.LogScreen("InApp:coins4000:Success");
              SaveCoins(4000);
            PlayerPrefs.Save();


        }
        else if (sku.Equals(Constant.Package_Name + "." + Constant.InApp_Package03))
        {
            //** ads: Analytics - log inapp purchase success *
            ConsoliAds.Instance.LogScreen("InApp:coins6000:Success");
             SaveCoins(6000);
            PlayerPrefs.Save();


        }
        else if (sku.Equals(Constant.Package_Name + "." + Constant.InApp_Package04))
        {
            //** ads: Analytics - log inapp purchase success *
            ConsoliAds.Instance.LogScreen("InApp:coins10000:Success");
               SaveCoins(10000);
            PlayerPrefs.Save();


        }
        else if (sku.Equals(Constant.Package_Name + "." + Constant.InApp_Package05))
        {
            //** ads: Analytics - log inapp purchase success *
            ConsoliAds.Instance.LogScreen("InApp:coins20000:Success");
               SaveCoins(20000);
            PlayerPrefs.Save();


        }
        else if (sku.Equals(Constant.Package_Name + "." + Constant.InApp_Package06))
        {
            //** ads: Analytics - log inapp purchase success *
            ConsoliAds.Instance.LogScreen("InApp:coins50000:Success");
               SaveCoins(50000);
            PlayerPrefs.Save();

        }
    }
    /// <summary>
    /// Adds to the saved coin balance and saves it. The UserCoins label isn't refreshed here, so it
    /// shows the old value until a refill dialog opens again.
    /// </summary>
    private void SaveCoins(int coins)
    {
      PlayerPrefs.SetInt(Constant.PlayerCoins, PlayerPrefs.GetInt(Constant.PlayerCoins) + coins);
      PlayerPrefs.Save();
    }
    /// <summary>
    /// Cancelling leaves coins, unlocks and ads unchanged.
    /// </summary>
    public void PurchaseCanceled(string sku)
    {
    }
    #endregion
}

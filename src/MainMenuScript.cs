/*
 * Runs the main menu. Start copies saved progress, XP and player level from PlayerPrefs into the
 * static Constant fields, and the panel handlers then move between the play, episode and
 * level-grid panels through the shared BackStack stack. Coins and energy live in PlayerPrefs and
 * are spent by loadGameplayScene, UnlockNextLevel and OnEnergyeRefillPressed, with UpdateCoins and
 * UpdateEnergyBar redrawing them afterwards. As the purchase listener it receives
 * PurchaseSuccessful, which either adds coins or writes a new saved level and reloads the home
 * scene so Start reapplies it. Level buttons call loadGameplayScene, and UnlockNextLevel sets the
 * flag their Update watches.
 */
using UnityEngine;
using UnityEngine.UI;
using ConsoliGSS;
public class MainMenuScript : MonoBehaviour, IGSSInAppPurchases {

	#region Fields

	public GameObject InAppsScreen;

	public GameObject UnlockDialog;
	public GameObject EnergyDialog;
	public GameObject RefillButton;
	public GameObject EnergyFullHeading;
	public GameObject LoadingScreen;

	public Text EnergyRefillValue;
	public Text UnlockLevelValue;

	public Transform unlockAllEpisode;
	public Transform unlockAllLevelEpisode01;
	public Transform unlockAllLevelEpisode02;
	public Transform unlockAllLevelEpisode03;

	

	public UnityEngine.UI.Image Episode1;
	public UnityEngine.UI.Image Episode2;
	public UnityEngine.UI.Image Episode3;
	public UnityEngine.UI.Image XpFiller;
	public UnityEngine.UI.Image EnergyBar;

	public UnityEngine.UI.Text PlayerLevel;
	public UnityEngine.UI.Text XpShowText;
	public UnityEngine.UI.Text Levelvalue;
	public UnityEngine.UI.Text PlayerCoins;

	private int Playerlevel;
	private float currentXp;
	private float MaxXp;
    /// <summary>
    /// Start finds this object by the Sound tag, so every handler that plays a click sound depends
    /// on Start having run first.
    /// </summary>
    private GameObject SoundManager;
    public GameObject Episode;
    public GameObject play;
    public GameObject LevelupDialog;

    public GameObject rateUs;

    public GameObject EpisodeLevel1;
    public GameObject EpisodeLevel2;
    public GameObject EpisodeLevel3;

    public GameObject backButton;

    public GameObject MenuMusic;

    public GameObject SettingUp;
    public GameObject SettingDown;

    public GameObject RemoveAds;
    public GameObject SettingBG;
    public GameObject SoundON;
    public GameObject SoundOff;
    public GameObject MusicON;
    public GameObject MusicOFF;

    public GameObject Setting;
	#endregion
	
	
	#region Unity Functions
	// Use this for initialization
	void Start () {

		SoundManager = GameObject.FindGameObjectWithTag ("Sound");   

        UpdateCoins();
        
        // A music status of false means music is on, which matches OnMusicPressed stopping the
        // track when it stores true.
        if (Constant.GetMusicStatus()==false) {
            MenuMusic.GetComponent<AudioSource>().Play();
        }
        else
        {
            MenuMusic.GetComponent<AudioSource>().Stop();
        }

        UpdateEnergyBar();

        // Invoke calls showAds by name, so the banner appears two seconds after the menu opens.
        Invoke("showAds", 2.0f);

        // Pushing play before Play pushes Episode keeps the play panel at the bottom of the stack,
        // and OnBackPressed relies on this when it hides the back button at a count of one. Play
        // runs here before currentLevel is reloaded below, so its episode checks see the value
        // Constant already holds.
        if (Constant.Isnext) {
            BackStack.stack.Push(play);
           Play();
        } else {

            showAdsOnSomeEvent();
            BackStack.stack.Push(play);
        }

        // A saved level of 0 or 1 leaves Constant's values untouched; otherwise a saved 23, for
        // example, sets currentLevel to 23 and the in-episode counter to 3.
        if (PlayerPrefs.GetInt(Constant.level) > 1) {
			Constant.currentLevel = PlayerPrefs.GetInt(Constant.level);
			Constant.NumberOfLeveUnlock = PlayerPrefs.GetInt(Constant.level)%10; 
		}
		Constant.CurrentXP = PlayerPrefs.GetFloat (Constant.XP);
		Constant.MaxXp = PlayerPrefs.GetFloat(Constant.MaxXP);
		Constant.Playerlevel = PlayerPrefs.GetInt (Constant.PlayerLevel);

		// On a fresh install both values read 0, so LevelUp runs and raises MaxXp to 150 before
		// the bar divides by it.
		if (Constant.CurrentXP >= Constant.MaxXp) {

			LevelUp ();

		} else {

			UpdatHud ();
			
		}

		// Hides the unlock-purchase buttons for episodes already reached: from 10 the episode 1
		// button, from 20 episodes 1 and 2, and from 30 all of them.
		if (Constant.currentLevel >= 30) {
			unlockAllEpisode.gameObject.SetActive(false);

			unlockAllLevelEpisode01.gameObject.SetActive(false);
			unlockAllLevelEpisode02.gameObject.SetActive(false);
			unlockAllLevelEpisode03.gameObject.SetActive(false);
		

		} else if (Constant.currentLevel >= 20) {

			unlockAllLevelEpisode01.gameObject.SetActive(false);
			unlockAllLevelEpisode02.gameObject.SetActive(false);
		
		} else if (Constant.currentLevel >= 10) {

			unlockAllLevelEpisode01.gameObject.SetActive(false);

		}
	}


	private void UpdateCoins(){

		PlayerCoins.text = PlayerPrefs.GetInt (Constant.PlayerCoins).ToString ();
	}


	/// <summary>
	/// Energy is stored as an int in PlayerPrefs, and the bar shows it as a fraction of MaxEnergy.
	/// </summary>
	public void UpdateEnergyBar(){

		
		FillBar (EnergyBar, PlayerPrefs.GetInt (Constant.PlayerEnergy), Constant.MaxEnergy);
	}


	void showAds(){
		
		ConsoliGSSUtills.showBanner();
	}


	void OnApplicationQuit() {
	}

	/// <summary>
	/// Surplus XP is dropped rather than carried over, and each level raises the target by 150
	/// (150, then 300). All three values are written back to PlayerPrefs.
	/// </summary>
	void LevelUp(){
		Constant.CurrentXP = 0;
		Constant.MaxXp += 150;
		Constant.Playerlevel++;
		PlayerPrefs.SetFloat (Constant.MaxXP, Constant.MaxXp);
		PlayerPrefs.SetFloat (Constant.XP, Constant.CurrentXP);
		PlayerPrefs.SetInt (Constant.PlayerLevel, Constant.Playerlevel);

		Levelvalue.text = Constant.Playerlevel.ToString();
		UpdatHud ();
		


	}

	void UpdatHud(){

		PlayerLevel.text = Constant.Playerlevel.ToString ();
		XpShowText.text = Constant.CurrentXP.ToString () + " / " + Constant.MaxXp.ToString ();

		FillBar (XpFiller, Constant.CurrentXP, Constant.MaxXp);
	}

	void FillBar(UnityEngine.UI.Image Filler, float currentvalue, float Maxvalue){
		
		// Unity clamps Image.fillAmount to 0..1, so a value above the maximum shows a full bar.
		Filler.fillAmount = (currentvalue / Maxvalue);

		

	}

	
   

    // Update is called once per frame
    void Update()
    {
        // Escape, which is the Android back key in Unity, shows the exit ad instead of going back
        // a panel.
        if (Input.GetKeyDown(KeyCode.Escape)) {
            ConsoliGSSUtills.showExitAd();
		}
    }


	public void Play(){

        ConsoliAds.Instance.LogScreen("Play BTN");
		SoundManager.GetComponent<SoundManager>().PlaySound(0);
        BackStack.stack.Push(Episode);
        Episode.SetActive(true);
        play.SetActive(false);
        backButton.SetActive(true);
		// Episode buttons 2 and 3 are only switched on here, never off, once currentLevel passes
		// 10 and 20.
		if(Constant.currentLevel > 10){
			Episode2.gameObject.GetComponent<Button>().interactable = true;
		}
		if(Constant.currentLevel > 20){
			Episode3.gameObject.GetComponent<Button>().interactable = true;
		}

    }

    public void CloseLevelUpDialog() {
   
        SoundManager.GetComponent<SoundManager>().PlaySound(0);
        this.LevelupDialog.SetActive(false);
    }

	public void OnEpisode1Click() {
        ConsoliAds.Instance.LogScreen("Episode:E1");
		
		SoundManager.GetComponent<SoundManager>().PlaySound(0);
        BackStack.stack.Push(EpisodeLevel1);
        Episode.SetActive(false);
        EpisodeLevel1.SetActive(true);

    }

	public void OnEpisode2Click() {
        ConsoliAds.Instance.LogScreen("Episode:E2");

        BackStack.stack.Push(EpisodeLevel2);
        SoundManager.GetComponent<SoundManager>().PlaySound(0);
        Episode.SetActive(false);
        EpisodeLevel2.SetActive(true);

    }

	public void OnEpisode3Click() {
        ConsoliAds.Instance.LogScreen("Episode:E3");

        BackStack.stack.Push(EpisodeLevel3);
        SoundManager.GetComponent<SoundManager>().PlaySound(0);
        Episode.SetActive(false);
        EpisodeLevel3.SetActive(true);

    }

	public void loadGameplayScene() {

		// Each play costs one energy. With none left, the energy dialog opens instead and no scene
		// loads. The back stack is emptied before the loading scene is entered.
		if(PlayerPrefs.GetInt(Constant.PlayerEnergy) >= 1){
				
		PlayerPrefs.SetInt(Constant.PlayerEnergy ,PlayerPrefs.GetInt (Constant.PlayerEnergy) -1);
		UpdateEnergyBar();
		BackStack.stack.Clear();
			Constant.Isnext = false;
			Constant.LevelBaseCoins = 0;
		        Constant.CurrentScene = Constant.GameplayScreen;
		Application.LoadLevel(Constant.LoadingScreen);
		}else{

			OnEnergyBarPressed();
		}
    }	

	public void OnBackPressed() {

		SoundManager.GetComponent<SoundManager>().PlaySound(0);
		if (Constant.Isnext) {
			Constant.Isnext = false;
			showAdsOnSomeEvent();
		}
        // Pops the visible page and shows the one below it. At a count of one only the root play
        // panel is left, so the back button hides and the menu may show an ad.
        GameObject page = BackStack.stack.Pop();
        if (BackStack.stack.Count == 1) {
            backButton.SetActive(false);
            showAdsOnSomeEvent();
        }
        page.SetActive(false);
        BackStack.stack.Peek().SetActive(true);

    }
    public void OnSoundPressed()
    {

		SoundManager.GetComponent<SoundManager>().PlaySound(0);
        // A sound status of true corresponds to off: this branch stores true and shows the off
        // icon.
        if (Constant.GetSoundStatus() == false)
        {
            ConsoliAds.Instance.LogScreen("Setting:Sounds:OFF");
			SoundOff.SetActive(true);
			SoundON.SetActive (false);
            Constant.SetSoundStatus(true);
            SoundManager.GetComponent<SoundManager>().PlaySound(11);
            SoundManager.GetComponent<SoundManager>().PlaySound(37);

	
        }
        else
        {
            ConsoliAds.Instance.LogScreen("Setting:Sounds:ON");
			SoundOff.SetActive(false);
			SoundON.SetActive (true);
            
            Constant.SetSoundStatus(false);
            
        }
    }
    public void OnMusicPressed()
    {

        // A music status of true corresponds to off; the menu track stops or plays to match the
        // new value.
        if (Constant.GetMusicStatus() == false)
        {

            ConsoliAds.Instance.LogScreen("Setting:Music:OFF");
			MusicOFF.SetActive(true);
			MusicON.SetActive (false);
            Constant.SetMusicStatus(true);
            MenuMusic.GetComponent<AudioSource>().Stop();
        }
        else
        {
            ConsoliAds.Instance.LogScreen("Setting:Music:ON");
			MusicOFF.SetActive(false);
			MusicON.SetActive(true);
            Constant.SetMusicStatus(false);
            MenuMusic.GetComponent<AudioSource>().Play();
        }
    }


    public void RateUs()
    {

        ConsoliAds.Instance.LogScreen("Rate US MENU:YES");
        rateUs.SetActive(false);
        SoundManager.GetComponent<SoundManager>().PlaySound(0);
        play.SetActive(true);
        Application.OpenURL("market://details?id=" + Constant.Package_Name);

    }

    public void RateUsLater()
    {

        ConsoliAds.Instance.LogScreen("Rate US MENU:NO");
        SoundManager.GetComponent<SoundManager>().PlaySound(0);
        play.SetActive(true);
        rateUs.SetActive(false);
    }

    public void OnRateUSButtonPressed() {
        rateUs.SetActive(true);
        SoundManager.GetComponent<SoundManager>().PlaySound(0);
    }

	public void OnSettingUpPressed() {

		SoundManager.GetComponent<SoundManager>().PlaySound(0);
		SettingBG.SetActive (true);
		SettingUp.SetActive (false);
		SettingDown.SetActive (true);
	}

	public void OnSettingDownPressed() {
		SoundManager.GetComponent<SoundManager>().PlaySound(0);
		SettingBG.SetActive (false);
		SettingUp.SetActive (true);
		SettingDown.SetActive (false);
	}

	public void OnRemoveAdsPressed(){
		ConsoliAds.Instance.LogScreen("Remove Ads Selected");

		SoundManager.GetComponent<SoundManager>().PlaySound(0);
		// The product id is the package name, a dot and the item id, and PurchaseSuccessful
		// matches ids of the same form.
		GSSInAppPurchases.PurchaseItem (Constant.Package_Name+"."+Constant.InApp_Package11,this);
		
		
	}


	/// <summary>
	/// Syncs both toggle icons to the stored statuses before the panel opens, then expands the
	/// settings panel through OnSettingUpPressed.
	/// </summary>
	public void OnSettingPresssed() {
		ConsoliAds.Instance.LogScreen("Setting:Sounds/Music");

			SoundManager.GetComponent<SoundManager>().PlaySound(0);
			Setting.SetActive (true);

			if (Constant.GetSoundStatus() == false)
			{
				SoundOff.SetActive(false);
				SoundON.SetActive(true);
			}
			else
			{
				SoundOff.SetActive(true);
				SoundON.SetActive(false);
			}

			if (Constant.GetMusicStatus() == false)
			{
				MusicOFF.SetActive(false);
				MusicON.SetActive(true);
			}
			else
			{
				MusicOFF.SetActive(true);
				MusicON.SetActive(false);
			}
			OnSettingUpPressed ();
	}


	/// <summary>
	/// Swaps the play panel for the rating prompt; RateUs and RateUsLater bring the play panel
	/// back.
	/// </summary>
	public void RateUsPressed() {

		ConsoliAds.Instance.LogScreen("Rate US Button");

		
		SoundManager.GetComponent<SoundManager>().PlaySound(0);
        rateUs.SetActive (true);
		play.SetActive (false);

		OnSettingUpPressed ();
	}
	
	public void MoregamesPressed() {

		ConsoliAds.Instance.LogScreen("More Games");

		
        SoundManager.GetComponent<SoundManager>().PlaySound(0);
		Application.OpenURL (Constant.More_App_URL);

	}

	public void OnSettingBackPressed() {

        ConsoliAds.Instance.LogScreen("Setting Close");

		
		SoundManager.GetComponent<SoundManager>().PlaySound(0);
		Setting.SetActive (false);



	}
    void showAdsOnSomeEvent()
    {
        // While ads are still on, an ad shows only if the stored value checked here is 1, and it
        // is reset to 0 afterwards, so later calls show nothing until it is 1 again. MM_Ad_Call
        // just alternates between 0 and 1 on each shown ad, and both branches make the same call.
        if (ConsoliGSSUtills.areAdsRemoved()==false)
        {

			if(PlayerPrefs.GetInt("ChartBoastPart") == 1){

			if (PlayerPrefs.GetInt("MM_Ad_Call") == 0)
			{
				ConsoliGSSUtills.showAd(1);
				Debug.Log("MM AD HZ");
				PlayerPrefs.SetInt("MM_Ad_Call", 1);
			}
			else
			{

				ConsoliGSSUtills.showAd(1);
				Debug.Log("MM AD Unity");
				PlayerPrefs.SetInt("MM_Ad_Call", 0);
	        }
			PlayerPrefs.SetInt("ChartBoastPart",0);
			}

        }
        else
        {
          RemoveAds.gameObject.GetComponent<Button>().interactable = false;
        }
    }

	/// <summary>
	/// Closes the current page behind the dialog through OnBackPressed and keeps the callback that
	/// UnlockNextLevel runs once the player pays.
	/// </summary>
	public void ShowNextLevelUnlockDialog(System.Action UnlockLevel) {
	
		SoundManager.GetComponent<SoundManager>().PlaySound(0);
		UnlockDialog.SetActive(true);
		
		UnlockLevelValue.text = Constant.NextLevelUnlockValue.ToString();
	
		OnBackPressed();

		LevelUnlock = UnlockLevel;

	}

	public void OnInAppBackPressed() {

		SoundManager.GetComponent<SoundManager>().PlaySound(0);
		InAppsScreen.SetActive (false);
	}

	public void OnInAppPressed() {
		SoundManager.GetComponent<SoundManager>().PlaySound(0);
		InAppsScreen.SetActive (true);
	}

	/// <summary>
	/// ShowNextLevelUnlockDialog sets this and UnlockNextLevel invokes it, so that dialog must be
	/// opened first.
	/// </summary>
	System.Action LevelUnlock;

	public void UnlockNextLevel() {
		SoundManager.GetComponent<SoundManager>().PlaySound(0);
		
		UnlockDialog.SetActive(false);

		// Example: with 500 coins and a cost of 300, the saved level and currentLevel both rise by
		// one, 200 coins remain, the stored callback runs and the flag for LevelButtonController
		// is raised. With too few coins the in-app screen opens and nothing else changes.
		if (Constant.NextLevelUnlockValue <= PlayerPrefs.GetInt (Constant.PlayerCoins)) {
			

			PlayerPrefs.SetInt(Constant.level , Constant.currentLevel + 1);
			Constant.currentLevel ++;
			PlayerPrefs.SetInt (Constant.PlayerCoins, PlayerPrefs.GetInt (Constant.PlayerCoins) - Constant.NextLevelUnlockValue);
			LevelUnlock();

			Constant.IsNeXtLevelUnlock = true;

			UpdateCoins();

		} else {

			InAppsScreen.SetActive(true);



		}
	}

	public void OnEnergyBarPressed() {
		SoundManager.GetComponent<SoundManager>().PlaySound(0);
		EnergyDialog.SetActive(true);

		// The refill button appears only below full energy; at or above MaxEnergy the full-energy
		// heading shows instead.
		if (PlayerPrefs.GetInt (Constant.PlayerEnergy) < Constant.MaxEnergy) {


			RefillButton.SetActive(true);
			EnergyRefillValue.text = Constant.EnergyRefillValue.ToString();

			EnergyFullHeading.SetActive(false);

		} else {

			RefillButton.SetActive(false);

			EnergyFullHeading.SetActive(true);

	
		}

	}

	public void OnCancelEnergyPressed() {
		SoundManager.GetComponent<SoundManager>().PlaySound(0);
		EnergyDialog.SetActive(false);
	}


	public void OnEnergyeRefillPressed() {
		SoundManager.GetComponent<SoundManager>().PlaySound(0);
		// A refill always sets energy to MaxEnergy for the fixed EnergyRefillValue, however much
		// energy is left.
		if (Constant.EnergyRefillValue <= PlayerPrefs.GetInt (Constant.PlayerCoins)) {

			PlayerPrefs.SetInt(Constant.PlayerEnergy, Constant.MaxEnergy);
			PlayerPrefs.SetInt(Constant.PlayerCoins , PlayerPrefs.GetInt (Constant.PlayerCoins) - Constant.EnergyRefillValue);

			UpdateEnergyBar();
			UpdateCoins();

			EnergyDialog.SetActive(false);

		} else {

			InAppsScreen.SetActive(true);

		}
	}

	public void buyItem(string inappID) {
		SoundManager.GetComponent<SoundManager>().PlaySound(0);
		ConsoliAds.Instance.LogScreen("InApp:Selected:"+inappID);
		GSSInAppPurchases.PurchaseItem (Constant.Package_Name+"."+inappID, this);
		
		
	}
	
	public void PurchaseSuccessful(string sku) {
		
		// Unlock purchases write a saved level (30 for all episodes or episode 3, 11 for episode 1
		// and 21 for episode 2), save it, empty the back stack and reload the home scene so Start
		// reapplies progress. Coin packs add their amount and refresh the label without reloading.
		// An unmatched id does nothing.
		if (sku.Equals(Constant.Package_Name+"."+Constant.InApp_Package11)) {
			//remove ads
			
			ConsoliGSSUtills.removeAds();
			
			RemoveAds.gameObject.GetComponent<Button>().interactable = false;
			ConsoliAds.Instance.LogScreen("Remove Ads Success");
			BackStack.stack.Clear();
			Application.LoadLevel(Constant.HomeScreen);
		} else if (sku.Equals(Constant.Package_Name+"."+Constant.InApp_Package07)) {
			//unlock episode
			ConsoliAds.Instance.LogScreen("InApp:UnlockAllEpisode:Success");
			unlockAllEpisode.gameObject.SetActive(false);
			PlayerPrefs.SetInt(Constant.level , 30);
			PlayerPrefs.Save();
			BackStack.stack.Clear();
			Application.LoadLevel(Constant.HomeScreen);
		} else if (sku.Equals(Constant.Package_Name+"."+Constant.InApp_Package08)) {
			//unlock episode 01
			ConsoliAds.Instance.LogScreen("InApp:UnlockEpisode1:Success");
			unlockAllLevelEpisode01.gameObject.SetActive(false);
			PlayerPrefs.SetInt(Constant.level , 11);
			PlayerPrefs.Save();
			BackStack.stack.Clear();
			Application.LoadLevel(Constant.HomeScreen);
		} else if (sku.Equals(Constant.Package_Name+"."+Constant.InApp_Package09)) {
			//unlock episode 02
			ConsoliAds.Instance.LogScreen("InApp:UnlockEpisode2:Success");
			unlockAllLevelEpisode02.gameObject.SetActive(false);
			PlayerPrefs.SetInt(Constant.level , 21);
			PlayerPrefs.Save();
			BackStack.stack.Clear();
			Application.LoadLevel(Constant.HomeScreen);
		} else if (sku.Equals(Constant.Package_Name+"."+Constant.InApp_Package10)) {
			//unlock episode 03
			ConsoliAds.Instance.LogScreen("InApp:UnlockEpisode3:Success");
			unlockAllLevelEpisode03.gameObject.SetActive(false);
			PlayerPrefs.SetInt(Constant.level , 30);
			PlayerPrefs.Save();
			BackStack.stack.Clear();
			Application.LoadLevel(Constant.HomeScreen);
		} else if (sku.Equals(Constant.Package_Name+"."+Constant.InApp_Package01)) {
			ConsoliAds.Instance.LogScreen("InApp:coins2000:Success");
			//coins 2000
			SaveCoins(2000);
			UpdateCoins();
			PlayerPrefs.Save();
			
		} else if (sku.Equals(Constant.Package_Name+"."+Constant.InApp_Package02)) {
			ConsoliAds.Instance.LogScreen("InApp:coins4000:Success");
			//coins 4000
			SaveCoins(4000);
			UpdateCoins();
			PlayerPrefs.Save();
			
		} else if (sku.Equals(Constant.Package_Name+"."+Constant.InApp_Package03)) {
			ConsoliAds.Instance.LogScreen("InApp:coins6000:Success");
			//coins 6000
			SaveCoins(6000);
			UpdateCoins();
			PlayerPrefs.Save();
			
		} else if (sku.Equals(Constant.Package_Name+"."+Constant.InApp_Package04)) {
			ConsoliAds.Instance.LogScreen("InApp:coins10000:Success");
			//coins 10000
			SaveCoins(10000);
			UpdateCoins();
			PlayerPrefs.Save();
		} else if (sku.Equals(Constant.Package_Name+"."+Constant.InApp_Package05)) {
			ConsoliAds.Instance.LogScreen("InApp:coins20000:Success");
			//coins 20000
			SaveCoins(20000);
			UpdateCoins();
			PlayerPrefs.Save();
			
		} else if (sku.Equals(Constant.Package_Name+"."+Constant.InApp_Package06)) {
			ConsoliAds.Instance.LogScreen("InApp:coins50000:Success");
			//coins 50,000
			SaveCoins(50000);
			UpdateCoins();
			PlayerPrefs.Save();
		}
	}
	
	
	/// <summary>
	/// Adds to the stored balance and saves at once; UpdateCoins must follow to change the label.
	/// </summary>
	private void SaveCoins(int coins) {
		
		PlayerPrefs.SetInt(Constant.PlayerCoins,PlayerPrefs.GetInt(Constant.PlayerCoins) + coins);
		PlayerPrefs.Save();
	}
	
	
	/// <summary>
	/// A canceled purchase changes nothing; the method exists to satisfy the purchase listener
	/// interface.
	/// </summary>
	public void PurchaseCanceled(string sku) {
		
	}
	#endregion
}

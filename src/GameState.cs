using UnityEngine;
using System;
using System.Collections;
/// <summary>
/// Keeps the saved progress and the energy timer for the whole session. Start hands it across
/// scenes, so Update keeps refilling energy in every scene.
/// </summary>
public class GameState : MonoBehaviour {
	
	public bool Cleardata = false;
	DateTime currentTime;
	DateTime OldTime;
	public float CurrentEnergyTime;
	public int EnergyRefillTimer = 5;
	public float EnergyRefillSeconds = 300;

	// Use this for initialization


	void Awake ()
	{
		
		// Wipes every saved key before anything is read, so the first-run setup below runs again.
		if (Cleardata == true)
			PlayerPrefs.DeleteAll ();

		Constant.currentLevel = PlayerPrefs.GetInt (Constant.level);
		// GetInt returns 0 for a missing key, so 0 marks a first run. That run seeds level 1, 1500
		// coins and full energy.
		if (Constant.currentLevel == 0) {
			PlayerPrefs.SetInt (Constant.level, 1);
			PlayerPrefs.SetFloat (Constant.MaxXP, 100f);
			PlayerPrefs.SetInt (Constant.PlayerLevel, 1);
			PlayerPrefs.SetFloat (Constant.XP, 0f);

			Constant.currentLevel = PlayerPrefs.GetInt (Constant.level);
			PlayerPrefs.SetInt (Constant.PlayerCoins, 1500);
			PlayerPrefs.SetInt (Constant.PlayerEnergy, Constant.MaxEnergy);
		}
		// Saved level modulo 10: level 13 gives 3, and level 10 gives 0.
		Constant.NumberOfLeveUnlock = PlayerPrefs.GetInt (Constant.level) % 10;

	}
	void Start ()
	{

		UpdateEnergy ();
		StartCoroutine (LoadMenuScene ());
		// Without this the object would be unloaded by the MainMenu load above, and in-game refill
		// would stop.
		DontDestroyOnLoad (gameObject);
	}

	IEnumerator LoadMenuScene ()
	{
		
		yield return new WaitForSeconds (1);
		Application.LoadLevel ("MainMenu");
		
	}

	void Update ()
	{
		if (PlayerPrefs.GetInt (Constant.PlayerEnergy) < Constant.MaxEnergy) {
			CurrentEnergyTime += Time.deltaTime;

			// The default 300 seconds matches the 5 minutes of EnergyRefillTimer used in
			// UpdateEnergy, so keep both in step.
			if (CurrentEnergyTime >= EnergyRefillSeconds) {
				if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "MainMenu") {
					PlayerPrefs.SetInt (Constant.PlayerEnergy, PlayerPrefs.GetInt (Constant.PlayerEnergy) + 1);	//Refills by one 
				
					CurrentEnergyTime = 0;
				
					// On MainMenu an object tagged "Menu" with MainMenuScript must exist, so the
					// bar shows the new unit.
					GameObject.FindGameObjectWithTag ("Menu").GetComponent<MainMenuScript> ().UpdateEnergyBar ();
				} else {
					PlayerPrefs.SetInt (Constant.PlayerEnergy, PlayerPrefs.GetInt (Constant.PlayerEnergy) + 1);	//Refills by one 
				
					CurrentEnergyTime = 0;
				}
			}
		}
	}

	void OnApplicationQuit ()
	{
		Debug.Log ("OnApplicationQuit: setEnergy");
		// Saved as a ToBinary string so UpdateEnergy can rebuild it with FromBinary.
		PlayerPrefs.SetString (Constant.EnergyTime, System.DateTime.Now.ToBinary ().ToString ());
		ConsoliAds.Instance.LogScreen ("Exit Game");
	}

	void OnApplicationPause (bool pauseStatus)
	{
		if (pauseStatus) {
			     // Save the current time to a local storage
			Debug.Log ("OnApplicationPause: setEnergy");

			PlayerPrefs.SetString (Constant.EnergyTime, System.DateTime.Now.ToBinary ().ToString ());
		

		} else {
			//Substract the time that has passed while the App was busy 
			Debug.Log ("OnApplicationResume: getEnergy");

			UpdateEnergy ();
		}
	}

	void UpdateEnergy ()
	{
		if (PlayerPrefs.GetInt (Constant.PlayerEnergy) < Constant.MaxEnergy) {
			//2. Read the current time, and the time we saved on our local device the last time the user saved the App
			currentTime = System.DateTime.Now;
			long binaryTime = Convert.ToInt64 (PlayerPrefs.GetString (Constant.EnergyTime, currentTime.ToBinary ().ToString ()));
			OldTime = DateTime.FromBinary (binaryTime);

			//3. Compare the 2 times, so that we know how many minutes have passed while being out of the App
			TimeSpan difference = currentTime.Subtract (OldTime);

			//4.Divide this time by the rate we established in the controller property, EnergyRefillTimer, so that we can know how many Energy units we are getting
			int Diff = (int)difference.TotalMinutes;
			if (Diff < EnergyRefillTimer) { 
			
				PlayerPrefs.SetInt (Constant.PlayerEnergy, PlayerPrefs.GetInt (Constant.PlayerEnergy));	//Get the number back from previous save
				// Minutes away that give no unit carry into the running timer: 3 minutes becomes
				// 180 seconds.
				CurrentEnergyTime = Diff * 60;	//We didn't get one refil, so we have to save this time as our starting time energy
			
			} else if ((Diff / EnergyRefillTimer) <= Constant.MaxEnergy) {	//In case less than the maximun energy is refilled:
				// Example: energy 2, 17 minutes away, timer 5 gives 2 + 3 = 5, and 17 % 5 = 2
				// minutes (120 s) carry over.
				int refilAmount = PlayerPrefs.GetInt (Constant.PlayerEnergy) + (Diff / EnergyRefillTimer);
				
				if (refilAmount > Constant.MaxEnergy) {
					
					refilAmount = Constant.MaxEnergy;
					// Capped at MaxEnergy, so the leftover minutes are dropped.
					CurrentEnergyTime = 0;
				
				} else {
					
					CurrentEnergyTime = (Diff % EnergyRefillTimer) * 60;
				
				}
				
				PlayerPrefs.SetInt (Constant.PlayerEnergy, refilAmount);
				
			} else if ((Diff / EnergyRefillTimer) > Constant.MaxEnergy) {	//In case the user recovered at least the maximum Energy bar:
				
				PlayerPrefs.SetInt (Constant.PlayerEnergy, Constant.MaxEnergy);
				CurrentEnergyTime = 0;
				
			}
		
		}
	}

	void showAdsOnSomeEvent (int adID)
	{

		Constant.IsAdDisplayed = true;
		ConsoliGSSUtills.showAd (adID);
	}
}

/*
 * Drives one level-select button by enabling it and showing its label only when the shared
 * progress values in Constant allow that level. Small-episode buttons compare their number with
 * currentLevel directly. Medium and high buttons treat level as a slot inside their episode and,
 * before the episode is finished, compare it with NumberOfLeveUnlock. Update reacts to the
 * IsNeXtLevelUnlock flag raised after a paid unlock, and OnPlayPressed turns the slot into a
 * global level before asking the menu to load gameplay.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelButtonController : MonoBehaviour {
	/// <summary>
	/// For small buttons this is the global level number; for medium and high buttons it is the
	/// slot within the episode, and OnPlayPressed adds 10 or 20 to it.
	/// </summary>
	public int level = 1;


	public int LevelNumber;
	public Text LevelText;

	public bool IsSmallLevel;
	public bool IsMediumLevel;
	public bool IsHighLevel;

	public MainMenuScript menu;

	// Use this for initialization
	void Start () {

		LevelNumber = level;
		refreshLevel ();
	}

	// Update is called once per frame
	void Update () {
		// MainMenuScript.UnlockNextLevel raises this flag; the matching button lowers it, so
		// buttons that update after it in the same frame skip this block.
		if (Constant.IsNeXtLevelUnlock) {

			if(IsSmallLevel){
				if(Constant.currentLevel == level){
					
					refreshLevel();
					Constant.IsNeXtLevelUnlock = false;
				}
			}
			if(IsMediumLevel){
				if(Constant.currentLevel > 10 && Constant.currentLevel <= 20){
					// Example: currentLevel 13 selects slot 3; currentLevel 20 leaves remainder 0
					// and is handled by slot 10 in the next branch.
					if(Constant.currentLevel % 10 == level ){
						Constant.NumberOfLeveUnlock ++;
						refreshLevel();
						Constant.IsNeXtLevelUnlock = false;
					}else if(Constant.currentLevel % 10 == 0 && level == 10){
						Constant.NumberOfLeveUnlock ++;
						refreshLevel();
						Constant.IsNeXtLevelUnlock = false;
					}
				}
			}
			if(IsHighLevel){
				if(Constant.currentLevel > 20){
					if(Constant.currentLevel % 10 == level ){
						Constant.NumberOfLeveUnlock ++;
						refreshLevel();
						Constant.IsNeXtLevelUnlock = false;
					}else if(Constant.currentLevel % 10 == 0 && level == 10){
						Constant.NumberOfLeveUnlock ++;
						refreshLevel();
						Constant.IsNeXtLevelUnlock = false;
					}
				}
			}
			
		 
		}
	}


	public void refreshLevel() {

		if(IsSmallLevel) {
		if (Constant.currentLevel >= level) {
			gameObject.GetComponent<Button>().interactable = true;
			LevelText.gameObject.SetActive(true);
		} else {
			gameObject.GetComponent<Button>().interactable = false;
			LevelText.gameObject.SetActive(false);
		}
		}


		if (IsMediumLevel) {

			// A saved level of 14 gives a counter of 4, which enables slots 1 to 4; from 20 on,
			// every slot up to 10 passes.
			if (Constant.currentLevel < 20) {

				if (Constant.NumberOfLeveUnlock >= level) {
					
					gameObject.GetComponent<Button>().interactable = true;
					LevelText.gameObject.SetActive(true);
					
				} else {
					
					gameObject.GetComponent<Button>().interactable = false;
					LevelText.gameObject.SetActive(false);

				}
			} else {

				if (Constant.currentLevel >= level) {
					gameObject.GetComponent<Button>().interactable = true;
					LevelText.gameObject.SetActive(true);
				} else {
					gameObject.GetComponent<Button>().interactable = false;
					LevelText.gameObject.SetActive(false);
				}
			}
		}

		if (IsHighLevel) {
			
			if (Constant.currentLevel < 30) {
				
				if (Constant.NumberOfLeveUnlock >= level) {
					
					gameObject.GetComponent<Button>().interactable = true;
					LevelText.gameObject.SetActive(true);
					
				} else {
					
					gameObject.GetComponent<Button>().interactable = false;
					LevelText.gameObject.SetActive(false);
					
				}
			} else {
				
				if (Constant.currentLevel >= level) {
					gameObject.GetComponent<Button>().interactable = true;
					LevelText.gameObject.SetActive(true);
				} else {
					gameObject.GetComponent<Button>().interactable = false;
					LevelText.gameObject.SetActive(false);
				}
			}


		}
	}

	public void OnPlayPressed() {
		if (IsSmallLevel) {
				Constant.Selected_Level = level;
			ConsoliAds.Instance.LogScreen("E1:Lvl:"+level);
		}

		if (IsMediumLevel && Constant.currentLevel > 10) {
	
			ConsoliAds.Instance.LogScreen("E2:Lvl:"+level);
			Constant.Selected_Level = level + 10;
		}

		if (IsHighLevel && Constant.currentLevel > 20) {

			ConsoliAds.Instance.LogScreen("E3:Lvl:"+level);
			Constant.Selected_Level = level + 20;
			ConsoliAds.Instance.LogScreen("E3:Lvl:"+Constant.Selected_Level);
		}

		menu.loadGameplayScene();
	}
}

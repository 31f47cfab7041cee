/*
 * Shows or hides a lock overlay for one level button by comparing its level with the saved
 * progress. When pressed, it offers an unlock dialog if that level is the next one.
 */
using UnityEngine;

public class LockedButtonController : MonoBehaviour {
	public int LevelNumber;

	public int level=1;
	public bool IsSmallLevel;
	public bool IsMediumLevel;
	public bool IsHighLevel;
	public MainMenuScript menu;
	public System.Action LevelUnlock;
	
	// Use this for initialization
	void Start () {
		// LevelNumber keeps the first value of level so the +10 or +20 shift below is applied only
		// once.
		LevelNumber = level;
		refreshLevel ();
	}
	
	// Update is called once per frame
	void Update () {
	}
	public void refreshLevel()
	{
		
		if(IsSmallLevel)
		{
			if( level <= Constant.currentLevel)
			{
				this.gameObject.SetActive(false);
			}else
			{
				this.gameObject.SetActive(true);
			}
		}
		if(IsMediumLevel)
		{
			// Below the threshold, medium locks compare with Constant.NumberOfLeveUnlock: with it
			// at 4, level 3 hides and level 5 stays.
			if(Constant.currentLevel < 20)
			{
				if(level <= Constant.NumberOfLeveUnlock)
				{
					this.gameObject.SetActive(false);
				}else
				{
					this.gameObject.SetActive(true);
				}
			}else
			{
				if( level <= Constant.currentLevel)
				{
					this.gameObject.SetActive(false);
				}else
				{
					this.gameObject.SetActive(true);
				}
			}
		}
		if(IsHighLevel)
		{
			
			if(Constant.currentLevel < 30)
			{
				if(level <= Constant.NumberOfLeveUnlock)
				{
					this.gameObject.SetActive(false);
				}else
				{
					this.gameObject.SetActive(true);
				}
			}else
			{
				if( level <= Constant.currentLevel)
				{
					this.gameObject.SetActive(false);
				}else
				{
					this.gameObject.SetActive(true);
				}
			}
		}
	}
	
	public void OnLockedPressed()
	{
		if(IsMediumLevel && Constant.currentLevel > 10)
		{
			// Maps a local index to the global level: medium level 5 at currentLevel 14 becomes
			// 15, the next level, so the dialog opens.
			if(LevelNumber == level)
				level = level + 10;
			
		}
		if(IsHighLevel && Constant.currentLevel > 20)
		{
			if(LevelNumber == level)
				level = level + 20;
		}
		if(Constant.currentLevel + 1 == level)
		{
			LevelUnlock = new System.Action(UnlockLevel);
			menu.ShowNextLevelUnlockDialog(LevelUnlock);
		}
	}
	
	public void UnlockLevel()
	{
		this.gameObject.SetActive(false);
		
	}
}

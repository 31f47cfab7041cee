/*
 * Keeps static level, experience and per-animal kill counters shared by every instance, shows
 * experience progress as text, and advances a stored interstitial counter once per component.
 */
using UnityEngine;
using UnityEngine.UI;
public class LevelFormula : MonoBehaviour {

	private int total_Targets;
	
	
	bool currentLevel;
	
	
	/// <summary>
	/// Static, so every instance reads and writes the same value, and it survives scene loads.
	/// </summary>
	public static int level=1;
	public static int currentXp; // current Xp
	public int maximumXp=100; // second level Xp is required.
	public Texture2D levelUpTexture;
	public float timeTillNotToShowLevelUp;
	public Text xpText;
	public Text KillText;
	
	public Text KillText1;
	public Text KillText2;
	public Text KillText3;
	public static int rabbit_count;
    public static int hen_count;
    public static int sheep_count;
    public static int cow_count;
    public static int stag_count;
    public static int rhino_count;
    public static int crocodile_count;
	
	public GameObject RABBIT;
	
	bool leveledUp = true;
	public float timeToShowLevelUp=3f;
	
	public GameObject LevelComplete;
	
	public int Clevel;
	
	
	void Start () 
	{
		
	}
	public Text levelText;
	
	
	public void levelUpfunction()
	{
		// With currentXp 40, shows "xp: 40 / 100" using this instance's maximumXp.
		xpText.text="xp: "+currentXp+" / "+maximumXp;
	}
	public bool displayAdsOnce;
	private void showAds()
	{
		// The public flag lets the counter advance at most once per component instance.
		if(!displayAdsOnce)
		{
			displayAdsOnce = true;
			// A stored "Adds" value of 1 skips the rotation; a missing key reads as 0.
			if(PlayerPrefs.GetInt("Adds") != 1)
			{
				int ads = PlayerPrefs.GetInt("Ads");
				// Each branch increments and saves the same way; ads % 5 only picks the log label,
				// so a stored 7 logs GamePlay2 and saves 8.
				if(ads % 5 == 0)
				{
					Debug.Log("Interstitial = GamePlay");
					ads++;
					PlayerPrefs.SetInt("Ads",ads);
				}
				else if(ads % 5 == 1)
				{
					Debug.Log("Interstitial = GamePlay1");
					ads++;
					PlayerPrefs.SetInt("Ads",ads);
				}
				else if(ads % 5 == 2)
				{
					Debug.Log("Interstitial = GamePlay2");
					ads++;
					PlayerPrefs.SetInt("Ads",ads);
				}
				else if(ads % 5 == 3)
				{
					Debug.Log("Interstitial = GamePlay3");
					ads++;
					PlayerPrefs.SetInt("Ads",ads);
					
				}
				else if(ads % 5 == 4)
				{
					Debug.Log("Interstitial = GamePlay4");
					ads++;
					PlayerPrefs.SetInt("Ads",ads);
				}
			}
		}
		
	}
}

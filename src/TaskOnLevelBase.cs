using UnityEngine;

/// <summary>
/// Sits on each level map and holds how many of each species that level asks for. GamePlayHud
/// copies these into the Constant counters when the level starts.
/// </summary>
public class TaskOnLevelBase : MonoBehaviour {

	public int HentoKill;
	public int RabitTokill;
	public int SheepToKill;
	public int StagToKIll;
	public int ZebraToKill;
	public int CrocoDileToKill;
	public int BullToKill;
	public int WolfToKill;
	public int BearToKill;
	public int ElephantToKill;
	public int RhinoToKill;
	public int FoxToKill;
	public int PantherToKill;
	public int LionToKill;
}

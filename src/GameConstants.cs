/*
 * Holds static experience thresholds per level, a kill task table, and integer animal type codes
 * matching that table's type column.
 */
using UnityEngine;

public class GameConstants : MonoBehaviour {
	public static int[] levelExperienceRequired = { 3, 5, 9, 15, 21, 29, 40, 50};
	public static int[,] Tasks = {
		//    Type     and   No. To kill
		{ 1,   1 },{ 1,   1 },
		{ 1,   2 },{ 101,101},
	};

	public const int Rabit = 1;
	public const int Goat = 101;
	public const int Deer = 102;
	public const int Wolf = 201;
}

/*
 * Spawns the selected level's prefab at the origin during Awake; Selected_Level counts from 1.
 */
using UnityEngine;

public class LevelLoader : MonoBehaviour {
	public Transform[] levelsArray;
	public Vector3[] DogPosition;
	void Awake () 
	{
		Instantiate (levelsArray[Constant.Selected_Level-1],new Vector3(0f,0f,0f), Quaternion.identity);
	}
	
	void Start () 
	{
	
	}

}

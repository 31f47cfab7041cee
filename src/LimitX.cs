using UnityEngine;

public class LimitX : MonoBehaviour 
{
	// Use this for initialization

	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	// Keeps only the y rotation, so the object never pitches or rolls.
	gameObject.transform.eulerAngles	= new Vector3(0, gameObject.transform.eulerAngles.y,0);
	}
}

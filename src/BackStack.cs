using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BackStack : MonoBehaviour {
	/// <summary>
	/// Static, so every instance shares one stack and it outlives scene loads.
	/// </summary>
	public static Stack<GameObject> stack=new Stack<GameObject>();
	// Use this for initialization
	void Start () {

		
	}
	
	// Update is called once per frame
	void Update () {

	}
}

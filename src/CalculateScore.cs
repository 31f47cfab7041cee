using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Start and Update are empty, so this component does nothing at runtime.
/// </summary>
public class CalculateScore : MonoBehaviour {
	public Text txt;
	public Text tasks;
	public GameObject ok;

	private string[]names={"kill 1 Animal","Kill 2 animals","Kill 3 animals","Kill 4 anials","Kill 5 animals"};


	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}


}

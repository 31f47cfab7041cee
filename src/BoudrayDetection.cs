using UnityEngine;

/// <summary>
/// Trigger volume that reacts only to objects tagged Player entering or leaving.
/// </summary>
public class BoudrayDetection : MonoBehaviour

{
	// Use this for initialization
	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
   
	


	void OnTriggerEnter(Collider other )
	{

		if(other.gameObject.tag == "Player")

		{
			


		}

	}




	void OnTriggerExit(Collider other )
	{
		if(other.gameObject.tag=="Player")
		{

		}
	}



	
}

/*
 * Each physics step moves and turns the camera a fraction, Time.deltaTime times speed, of the way
 * to Target's pose.
 */
using UnityEngine;

public class CameraSmoothPos : MonoBehaviour {

	public Transform Target;
	public float speed;

	// Use this for initialization
	void Start () {
	
	}
	
	 void FixedUpdate () {
		transform.position = Vector3.Lerp (transform.position, Target.position, Time.deltaTime * speed);
		transform.rotation = Quaternion.Lerp (transform.rotation,Target.rotation, Time.deltaTime * speed);

	}
}

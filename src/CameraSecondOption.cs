/*
 * Eases the camera toward target plus offset and turns it toward target each physics step.
 */
using UnityEngine;

public class CameraSecondOption : MonoBehaviour {

	public Vector3 offset;
	public Transform target;
	public float speed;
	public Transform temp;
	// Use this for initialization
	void Start () {
	
	}

	public void setCamAngle(){
	
	}

	void FixedUpdate ()
	{

		transform.position = Vector3.Lerp (transform.position, target.position + offset,Time.deltaTime*speed );
		// temp copies the camera position so LookAt yields the aim from there.
		temp.transform.position = transform.position;
		temp.LookAt (target);
		transform.rotation = Quaternion.Lerp (transform.rotation,temp.rotation, Time.deltaTime * speed);

	}
}

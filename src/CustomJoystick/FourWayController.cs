using System;

using UnityEngine;

namespace CustomJoystick
{
	public class FourWayController : MonoBehaviour
	{
		private Transform _mainCameraTransform;

		// Directional vectors from the camera mapping to corresponding input action directions.
		private Vector3[] directionalVectors = new Vector3[] {Vector3.forward, Vector3.back, Vector3.right, Vector3.left};

		private void Awake ()
		{
			// Caching the camera transform.
			_mainCameraTransform = Camera.main.transform;
			
		}

		private void Update ()
		{
			// Obtaining the current input direction we want to go towards.
			Vector3 curInputDirection = new Vector3 (CnControls.CnInputManager.GetAxis ("Horizontal"), 0f, CnControls.CnInputManager.GetAxis ("Vertical"));

			// In case there is no input, do nothing.
			if (curInputDirection.sqrMagnitude < 0.00001F) {
				return;
			}
			
			// Maintaining a vector with the closest matching directional vector
			Vector3 closestDirection = directionalVectors [0];

			// Maintaining the dot product with the closest directional vector
			float dotWithClosestDirection = Vector3.Dot (curInputDirection, closestDirection);

			// Iterating over all the directional vectors and checking whether any directional vector is even a better match.
			for (int i = 1; i < directionalVectors.Length; i++) {
				float curDotWithDirection = Vector3.Dot (curInputDirection, directionalVectors [i]);

				// If the current dot product is more lesser than the one with the current closest directional vector, we update the closest directional vector.
				if (curDotWithDirection < dotWithClosestDirection) {
					// The kept direction is the one with the lowest dot product, which is the one
					// most opposite the input.
					closestDirection = directionalVectors [i];
					dotWithClosestDirection = curDotWithDirection;
				}
			}

			// Searching for the closest 4 way direction based on the camera rotation (can be reduced to a possible axis wrap).
			Vector3 cameraSearchDirection = _mainCameraTransform.InverseTransformDirection (closestDirection);
			// Zeroing y keeps motion on the horizontal plane; Normalize then gives unit length, or
			// zero if nothing is left.
			cameraSearchDirection.y = 0f;
			cameraSearchDirection.Normalize ();
			// Flipping the sign turns that opposite pick back toward the input side.
			cameraSearchDirection = -cameraSearchDirection;

			// Moves one unit per second, independent of frame rate.
			transform.position += cameraSearchDirection * Time.deltaTime ;
		}
	}
}

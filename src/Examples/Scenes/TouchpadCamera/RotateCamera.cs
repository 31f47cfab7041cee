/*
 * Turns OriginTransform about its own up axis each frame by the horizontal input axis times
 * RotationSpeed degrees per second, scaled by frame time.
 */
using CnControls;
using UnityEngine;
using UnityEngine.UI;

namespace Examples.Scenes.TouchpadCamera
{
    public class RotateCamera : MonoBehaviour
    {       
        public Transform OriginTransform;
        public float RotationSpeed = 15f;


               
       public void Update()
        {          
            var percentageX = CnInputManager.GetAxis("Horizontal");       

            OriginTransform.Rotate(Vector3.up, percentageX * Time.deltaTime * RotationSpeed);
        }     
    }
}

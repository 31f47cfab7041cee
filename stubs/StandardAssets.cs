// Stand-ins for the pieces of Unity's Standard Assets that the game's scripts name: the camera
// rig base class, the 2D platformer character and the SmoothFollow camera.
using System;
using UnityEngine;

namespace UnityStandardAssets.Cameras
{
    public abstract class AbstractTargetFollower : MonoBehaviour { }
}

namespace UnityStandardAssets.Copy._2D
{
    /// <summary>Runs along x at up to maxSpeed and jumps from the ground it started on.</summary>
    public class PlatformerCharacter2D : MonoBehaviour
    {
        public float maxSpeed = 10, jumpSpeed = 8;
        float ground, rise;

        void Awake() => ground = transform.position.y;

        public void Move(float move, bool jump)
        {
            var p = transform.position;
            if (jump && p.y <= ground) rise = jumpSpeed;
            rise += Physics.gravity.y * Time.deltaTime;
            p.x += move * maxSpeed * Time.deltaTime;
            p.y = Math.Max(ground, p.y + rise * Time.deltaTime);
            transform.position = p;
        }
    }
}

/// <summary>A camera that stays distance behind and height above its target, turning toward the
/// target's heading by rotationDamping a second (0: it does not turn).</summary>
public class SmoothFollow : MonoBehaviour
{
    public Transform target;
    public float distance = 10, height = 5, rotationDamping = 1.5f;
    float yaw;

    void LateUpdate()
    {
        if (!target) return;
        float turn = ((target.eulerAngles.y - yaw) % 360 + 540) % 360 - 180;
        yaw += turn * Math.Min(1, rotationDamping * Time.deltaTime);
        transform.position = target.position - Quaternion.Euler(new Vector3(0, yaw, 0)) * Vector3.forward * distance + Vector3.up * height;
        transform.LookAt(target);
    }
}

/*
 * Base for target-following camera rigs; on Awake it caches the child camera's transform and that
 * camera's parent as the pivot for derived rigs.
 */
using UnityEngine;

namespace UnityStandardAssets.Cameras
{
    public abstract class PivotBasedCameraRig : AbstractTargetFollower
    {
        protected Transform m_Cam;
        protected Transform m_Pivot;
        protected Vector3 m_LastTargetPosition;

        protected virtual void Awake()
        {
            // The camera sits below a pivot object.
            m_Cam = GetComponentInChildren<Camera>().transform;
            m_Pivot = m_Cam.parent;
        }
    }
}

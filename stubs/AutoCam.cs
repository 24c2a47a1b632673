// Stand-in for AutoCam, the Standard Assets camera rig: a small working replacement that keeps
// only what the game's scripts set (target, moveSpeed, turnSpeed) and the follow itself.
using UnityEngine;

/// <summary>
/// Each frame, after everything has moved, eases this object toward the target's position and
/// turns it toward the target's rotation. With no target it does nothing.
/// </summary>
public class AutoCam : MonoBehaviour
{
    public Transform target;
    public float moveSpeed = 3f;
    public float turnSpeed = 1f;

    void LateUpdate()
    {
        if (!target)
            return;

        transform.position = Vector3.Lerp(transform.position, target.position, Time.deltaTime * moveSpeed);
        transform.rotation = Quaternion.Slerp(transform.rotation, target.rotation, Time.deltaTime * turnSpeed);
    }
}

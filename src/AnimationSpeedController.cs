/*
 * Starts the legacy swim clip on this object at a random speed, so creatures sharing the clip
 * don't move in step.
 */
using UnityEngine;

public class AnimationSpeedController : MonoBehaviour
{

    public AnimationClip animClip_swim;

    Animation mAnimation;

    // Use this for initialization
    void Start()
    {
        mAnimation = GetComponent<Animation>();
        if (mAnimation == null) { return; }

        // A speed of 1.1 plays the clip 10% fast; the clip must be in the Animation component
        // under its own name.
        float _swimSpeed = Random.Range(0.75f, 1.15f);
        string _clipName = animClip_swim.name;

        if (mAnimation)
        {
            mAnimation.CrossFade(_clipName);
            mAnimation[_clipName].speed = _swimSpeed;
        }
    }

    void Update()
    {

    }
}

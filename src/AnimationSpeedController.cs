using UnityEngine;

/// <summary>
/// Plays the swim clip at a random speed from 0.75 to 1.15, so a group does not animate in
/// lockstep. The clip must exist on the Animation component under its name.
/// </summary>
public class AnimationSpeedController : MonoBehaviour
{

    public AnimationClip animClip_swim;

    Animation mAnimation;

    // Use this for initialization
    void Start()
    {
        mAnimation = GetComponent<Animation>();
        if (mAnimation == null) { return; }

        string _clipName = string.Empty;
        float _wingFlapSpeed = 1f;

        _wingFlapSpeed = Random.Range(0.75f, 1.15f);

        _clipName = animClip_swim.name;

        if (mAnimation)
        {
            mAnimation.CrossFade(_clipName);
            mAnimation[_clipName].speed = _wingFlapSpeed;
        }
    }

    void Update()
    {

    }
}

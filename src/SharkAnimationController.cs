/*
 * Drives the shark's swim animation each frame from player input, choosing between the
 * side-scroller and the 3D world controls with mb_sideScrollerGame. Side-scroller mode reads the
 * static side-scroller instance to toggle the swim speed. 3D mode scales swim speed by the booster
 * and latches a turn pose while horizontal input stays beyond ±0.5.
 */
using UnityEngine;

public class SharkAnimationController : MonoBehaviour {
    public Animator anim_shark;
    public PlayerController mscript_playerCtr;
    public SharkSideScrollerControls mscript_sideScroller;
    private bool mb_boosterOn;
    private bool mb_turnShark;
    public bool mb_sideScrollerGame;

    // Use this for initialization
    void Start()
    {
        // These lookups replace any inspector-assigned references with components on this same
        // object.
        anim_shark = gameObject.GetComponent<Animator>();
        mscript_playerCtr = gameObject.GetComponent<PlayerController>();
        mscript_sideScroller = gameObject.GetComponent<SharkSideScrollerControls>();
        mb_boosterOn = false;
    }
	
	// Update is called once per frame
	void Update () {
        if (mb_sideScrollerGame) {
            SideScrollerGamePlay();
        }
        else
        {
            ThreeDWorldControl();
        }
	}

    public void Eat()
    {
        anim_shark.SetTrigger("Eating");
    }

    public void TakeHit()
    {
        anim_shark.SetTrigger("TakeHit");
    }

    public void BoosterOn()
    {
        mb_boosterOn = true;
    }

    public void BoosterOff()
    {
        mb_boosterOn = false;
    }
    
    // Swim Animations Controls for side scroller.
    private void SideScrollerGamePlay() {
        
        // Forward input or a turn either way plays the swim animation.
        if (SharkSideScrollerControls.staticscript_sharkSideScroller.forwardInput > 0 || 
             SharkSideScrollerControls.staticscript_sharkSideScroller.turnInput != 0 )
        {
            anim_shark.SetFloat("SwimAnimSpeed", 1f);
        }
        else
        {
            anim_shark.SetFloat("SwimAnimSpeed", 0f);
        }
    }

    // Swim Animations Controls for Normal 3D World.
    private void ThreeDWorldControl()
    {
        // Bosster animation speed adjust.
        if (PlayerController.Instance.f_boosterValue > 0 && PlayerController.Instance.b_isPlayerBoosterEnabled)
        {
            // With the booster active the move value passes through unchanged, so a value of 1
            // gives 1, and otherwise it is halved to 0.5.
            anim_shark.SetFloat("SwimSpeed", mscript_playerCtr._fMoveValue);
        }
        else
        {
            anim_shark.SetFloat("SwimSpeed", mscript_playerCtr._fMoveValue / 2);
        }

        // The turn latch sets SwimType once when input crosses ±0.5. For example, 0.8 gives -1 and
        // it stays there until input returns strictly inside -0.5 to 0.5. Input of exactly ±0.5
        // neither starts nor releases a turn.
        if (mscript_playerCtr._fHorizontalInput > 0.5f && !mb_turnShark)
        {
            mb_turnShark = true;
            anim_shark.SetInteger("SwimType", -1);
        }
        else if (mscript_playerCtr._fHorizontalInput < -0.5f && !mb_turnShark)
        {
            mb_turnShark = true;
            anim_shark.SetInteger("SwimType", 1);
        }
        else if ((mscript_playerCtr._fHorizontalInput < 0.5f && mscript_playerCtr._fHorizontalInput > -0.5f) && mb_turnShark)
        {
            mb_turnShark = false;
            anim_shark.SetInteger("SwimType", 0);
        }
    }
}

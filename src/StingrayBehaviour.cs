/*
 * When the player enters during the normal game state, the stingray sets the animator's Alert flag
 * and tells its AiBehaviour. When the player leaves, it clears the flag and returns the AI to
 * idle.
 */
using UnityEngine;

public class StingrayBehaviour : MonoBehaviour {

    public Animator anim_control;

    public AiBehaviour mscript_aiBehavior;
    private Transform mt_player;
    /// <summary>
    /// Keeps AttackPlayer from repeating while the player stays inside the trigger.
    /// </summary>
    private bool mb_alert = false;

    void Start() {
        mscript_aiBehavior = this.gameObject.GetComponent<AiBehaviour>();
    }

    public void AttackPlayer() {
        Debug.Log("AttackPlayer");
        anim_control.SetBool("Alert", true);
        mscript_aiBehavior.DetectPlayerShark();
    }


    void OnTriggerEnter(Collider _enterTrig) {
        if (_enterTrig.tag == "Player") {
            if (StaticVariables.mGameState == eGAME_STATE.eNORMAL_STATE)
            {
                if (!mb_alert)
                {
                    mb_alert = true;
                    mt_player = _enterTrig.gameObject.transform;
                    AttackPlayer();
                }

            }
        }
    }

    /// <summary>
    /// Exit resets the alert whatever the game state is.
    /// </summary>
    void OnTriggerExit(Collider _exitTrig) {
        if (_exitTrig.tag == "Player") {
            mb_alert = false;
            anim_control.SetBool("Alert", false);
            mscript_aiBehavior.BackToIdle();
        }
    }
}

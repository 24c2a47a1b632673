/*
 * When the player enters during the normal game state, the squid alerts once, tells its
 * AiBehaviour, plays ink and darkens a screen overlay. The overlay starts darkening at 1 s and is
 * at 0.85 alpha by 2 s. SeeClearly then waits 3 s and fades it out over 2 s, so the screen is
 * clear at 7 s. The ink particles stop at 3 s.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections;

public class SquidBehaviour : MonoBehaviour {

    public UnityEngine.UI.Image mImg_blind;

    public AiBehaviour mscript_fishReaction;
    private Transform mt_player;
    private bool mb_alert = false;

    public ParticleSystem meffct_inkSquirt;

    void Awake() {
        // Stopping the effect here keeps the ink from playing when the squid spawns.
        meffct_inkSquirt.Stop();
    }


    // Use this for initialization
    void Start () {
        print("Squid enter player");
        mscript_fishReaction = this.gameObject.GetComponent<AiBehaviour>();
	}

    public void SquirtInk() {
        Debug.Log("Ink particle Effect");
        mscript_fishReaction.DetectPlayerShark();
        meffct_inkSquirt.Play();

        mImg_blind.DOColor(new Color(0, 0, 0, 0.85f), 1).SetDelay(1).OnComplete(SeeClearly);
        StartCoroutine(EscapePlayer(3.0f));
    }

    public void SeeClearly() {
        mImg_blind.DOColor(new Color(0, 0, 0, 0), 2).SetDelay(3);
    }

    IEnumerator EscapePlayer(float _delay) {
        yield return new WaitForSeconds(_delay);
        meffct_inkSquirt.Stop();
        
    }


    /// <summary>
    /// Follows the same path as OnTriggerEnter for callers that pass the player object directly.
    /// </summary>
    public void OnTriggerDetected(GameObject _player) {
            if (StaticVariables.mGameState == eGAME_STATE.eNORMAL_STATE)
        {
            if (!mb_alert)
            {
                mb_alert = true;

                mt_player = _player.transform;
                SquirtInk();
            }
        }
    
    }

    void OnTriggerEnter(Collider _enterTrig) {
          if(_enterTrig.tag == "Player")
        {
            if (StaticVariables.mGameState == eGAME_STATE.eNORMAL_STATE)
            {
                if (!mb_alert)
                {
                    mb_alert = true;
                    mt_player = _enterTrig.gameObject.transform;
                    SquirtInk();
                }
            }
        }
    }

    void OnTriggerExit(Collider _exitTrig) {
        if (_exitTrig.tag == "Player") {
            // Resetting the alert lets the squid squirt again the next time the player enters.
            mb_alert = false;
           
        }
    }


}

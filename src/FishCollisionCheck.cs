/*
 * Each frame, casts a ray forward against the masked layers, as far as the parent AiBehaviour's
 * ray length, and calls its TurnAway once per continuous hit.
 */
using UnityEngine;

public class FishCollisionCheck : MonoBehaviour
{
    private AiBehaviour mscript_behaviour;
    public LayerMask _layerMask;

    // Use this for initialization
    void Start ()
    {
        mscript_behaviour = gameObject.GetComponentInParent<AiBehaviour>();
    }
	
	// Update is called once per frame
	void Update ()
    {
        RaycastHit lscript_rayCollision;

        if (Physics.Raycast(transform.position, transform.forward, out lscript_rayCollision, mscript_behaviour.mf_rayCastLength, _layerMask.value))
        {
            // The flag makes TurnAway fire only on a hit's first frame; a clear ray resets it.
            if(mscript_behaviour.mb_turnAround == false)
            {
                mscript_behaviour.mb_turnAround = true;
                mscript_behaviour.TurnAway();
            }
        }
        else
        {
            mscript_behaviour.mb_turnAround = false;
        }      
    }
}

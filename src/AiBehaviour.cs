/*
 * Drives a sea creature's wandering and its reactions, choosing behaviour by the inherited
 * enum_FishType. On enable it caches the Animator and the Player-tagged transform, then starts a
 * per-kind wander routine. Each routine is an iTween MoveTo to a random nearby point whose
 * oncomplete calls a wander routine again; the small fish moves itself, and every other kind moves
 * its parent. Update raycasts ahead, and on a new hit most kinds lose their tween and resume
 * wandering two seconds later, while jellyfish head off on a new path at once. DetectPlayerShark
 * sets mb_TurnAwayFromPlayer, which Update then uses to steer the parent by hand until
 * StopSwimmingAway, BackToIdle or a wander routine clears it.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class AiBehaviour : SeaCreatureHandler
{
    [HideInInspector]
    public Vector3 mv_movePosition;
    /// <summary>
    /// Edge flag for the obstacle ray: set on the first frame the ray hits and cleared on the first
    /// frame it misses, so TurnAway runs once per contact instead of every frame.
    /// </summary>
    public bool mb_turnAround;
    /// <summary>
    /// While true, Update steers the parent relative to the player by hand; EscapePredator and
    /// StingrayAttack set it, and StopSwimmingAway, BackToIdle and most wander routines clear it.
    /// </summary>
    public bool mb_TurnAwayFromPlayer;
    /// <summary>
    /// Checked only while the flee flag is false, and only the mackerel acts on it.
    /// </summary>
    public bool mb_AttackPlayer;

    public Animator anim_control;
    /// <summary>
    /// Found by tag in InitialSetup; a Player-tagged object must exist whenever this component is
    /// enabled, or reading its transform throws.
    /// </summary>
    Transform mt_player;
    public LayerMask _layerMask;
    /// <summary>
    /// Reach of the obstacle ray, cast from this object's position along its forward axis and
    /// tested only against _layerMask.
    /// </summary>
    public float mf_rayCastLength;
    /// <summary>
    /// Pending obstacle restart; DelayFrontObstacle stops the one held here, so only the latest
    /// restart survives.
    /// </summary>
    Coroutine _callCoroutine;

    private void OnEnable()
    {
        InitialSetup();
    }

    /// <summary>
    /// Stops DOTween tweens on whatever object the wander moves: the small fish moves itself, every
    /// other kind moves its parent. iTween components are not touched here.
    /// </summary>
    private void OnDisable()
    {
        if (enum_FishType == e_TYPES_OF_FISH.SmallFish)
        {
            transform.DOKill();
        }
        else
        {
            transform.parent.DOKill();
        }
    }

    /// <summary>
    /// Runs on every enable and again from BackToIdle; sea horses get no wander, and Swordfish uses
    /// the BlowFish routine.
    /// </summary>
    void InitialSetup()
    {
        anim_control = gameObject.GetComponent<Animator>();
        mt_player = GameObject.FindGameObjectWithTag("Player").transform;

        switch (enum_FishType)
        {
            case e_TYPES_OF_FISH.SmallFish:
                SmallFishMovement();
                break;
            case e_TYPES_OF_FISH.Squid:
                SquidMovement();
                break;
            case e_TYPES_OF_FISH.SeaHorse:
                break;
            case e_TYPES_OF_FISH.JellyFish:
                JellyFishMovement();
                break;
            case e_TYPES_OF_FISH.BlueJelly:
                JellyFishMovement();
                break;
            case e_TYPES_OF_FISH.Stingray:
                StingrayMovement();
                break;
            case e_TYPES_OF_FISH.Swordfish:
                BlowFishMovement();
                break;
            case e_TYPES_OF_FISH.Whale:
                WhaleMovement();
                break;
            case e_TYPES_OF_FISH.Dolphin:
                DolphinMovement();
                break;
            case e_TYPES_OF_FISH.Mackerel:
                MackerelMovement();
                break;
        }
    }

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Small fish skip the obstacle ray; their own iTween path is their only motion.
        if (enum_FishType != e_TYPES_OF_FISH.SmallFish)
        {
            RaycastHit hit;

            // Hitting anything on _layerMask within mf_rayCastLength triggers TurnAway once; a
            // miss re-arms it.
            if (Physics.Raycast(transform.position, transform.forward, out hit, mf_rayCastLength, _layerMask.value))
            {
                if (mb_turnAround == false)
                {
                    mb_turnAround = true;
                    TurnAway();
                }
            }
            else
            {
                mb_turnAround = false;
            }
        }

        // Manual steering works only because EscapePredator and StingrayAttack destroy the tween
        // first. Slerp with t = deltaTime × 1.5 closes a fixed share of the remaining angle each
        // frame, about 2.5% at 60 fps, so the turn eases out instead of finishing in a set time.
        if (mb_TurnAwayFromPlayer)
        {
            // Direction from player to parent, so the parent turns to face directly away from the
            // player.
            Quaternion rotation = Quaternion.LookRotation(transform.parent.position - mt_player.position);

            // Only these three kinds also swim, at 3 units per second along their own forward
            // axis; the stingray only turns, and the other kinds hold still until the flag clears.
            if (enum_FishType == e_TYPES_OF_FISH.Squid || enum_FishType == e_TYPES_OF_FISH.Swordfish || enum_FishType == e_TYPES_OF_FISH.Mackerel)
            {
                transform.parent.rotation = Quaternion.Slerp(transform.parent.rotation, rotation, Time.deltaTime*1.5f);
                transform.parent.Translate(Vector3.forward * Time.deltaTime * 3f);
            }
            else if (enum_FishType == e_TYPES_OF_FISH.Stingray)
            {
                transform.parent.rotation = Quaternion.Slerp(transform.parent.rotation, rotation,Time.deltaTime*2.5f);
            }
        }
        else if (mb_AttackPlayer)
        {
            // Reversed direction, parent to player, so the mackerel turns toward the player and
            // closes on it at the same rate and speed it uses when fleeing.
            Quaternion rotation = Quaternion.LookRotation(mt_player.position - transform.parent.position);

            if (enum_FishType == e_TYPES_OF_FISH.Mackerel)
            {
                transform.parent.rotation = Quaternion.Slerp(transform.parent.rotation, rotation, Time.deltaTime * 1.5f);
                transform.parent.Translate(Vector3.forward * Time.deltaTime * 3f);
            }
        }
    }

    /// <summary>
    /// For small fish, squid, both jellies and the stingray, DOTween tweens on the parent are
    /// killed first; the other kinds go straight to their handler. Update never reaches the small
    /// fish case.
    /// </summary>
    public void TurnAway()
    {
        switch (enum_FishType)
        {
            case e_TYPES_OF_FISH.SmallFish:
                transform.parent.DOKill();
                TurnAwayFish();
                break;
            case e_TYPES_OF_FISH.Squid:
                transform.parent.DOKill();
                TurnAwaySquid();
                break;
            case e_TYPES_OF_FISH.SeaHorse:
                break;
            case e_TYPES_OF_FISH.JellyFish:
                transform.parent.DOKill();
                TurnAwayJelly();
                break;
            case e_TYPES_OF_FISH.BlueJelly:
                transform.parent.DOKill();
                TurnAwayJelly();
                break;
            case e_TYPES_OF_FISH.Stingray:
                transform.parent.DOKill();
                TurnAwayStingray();
                break;
            case e_TYPES_OF_FISH.Swordfish:
                TurnAwayBlowFish();
                break;
            case e_TYPES_OF_FISH.Whale:
                TurnAwayWhale();
                break;
            case e_TYPES_OF_FISH.Dolphin:
                TurnAwayDolphin();
                break;
            case e_TYPES_OF_FISH.Mackerel:
                TurnAwayMackerel();
                break;
        }
    }

    /// <summary>
    /// Picks a point up to 10 units away on each axis, e.g. from (0,0,0) anywhere in -10..10 per
    /// axis, and tweens the fish itself there in mf_swimSpeed / 3 seconds, facing its path. With no
    /// oncompletetarget the oncomplete message goes to the moved object, this one, so the routine
    /// chains itself.
    /// </summary>
    public void SmallFishMovement()
    {
        mv_movePosition = new Vector3(Random.Range(transform.position.x - 10, transform.position.x + 10), Random.Range(transform.position.y - 10, transform.position.y + 10), Random.Range(transform.position.z - 10, transform.position.z + 10));
        iTween.MoveTo(gameObject, iTween.Hash("position", mv_movePosition, "time", mf_swimSpeed/3, "easetype", iTween.EaseType.easeInOutSine, "oncomplete", "SmallFishMovement", "orienttopath", true));
    }

    /// <summary>
    /// Stops the fish where it is and resumes wandering two seconds later through
    /// DelayFrontObstacle.
    /// </summary>
    public void TurnAwayFish()           
    {
        // A small fish moves itself, so its own path is the one dropped.
        if (GetComponent<iTween>())
            Destroy(GetComponent<iTween>());
        _callCoroutine = StartCoroutine(DelayFrontObstacle(2f));
    }

    /// <summary>
    /// Jelly wander: a point within 2 units, reached in twice mf_swimSpeed; oncompletetarget routes
    /// the oncomplete back to this component because the tween runs on the parent. SquidMovement
    /// also names this routine as its oncomplete.
    /// </summary>
    public void JellyFishMovement()
    {
        mv_movePosition = new Vector3(Random.Range(transform.position.x - 2, transform.position.x + 2), Random.Range(transform.position.y - 2, transform.position.y + 2), Random.Range(transform.position.z - 2, transform.position.z + 2));
        iTween.MoveTo(gameObject.transform.parent.gameObject, iTween.Hash("position", mv_movePosition, "time", mf_swimSpeed*2, "easetype", iTween.EaseType.easeInOutSine, "oncomplete", "JellyFishMovement", "oncompletetarget", gameObject));

        // Pitch of the new heading, read through DeltaAngle as a signed angle from -180 to 180, so
        // a stored 350 reads as -10.
        Quaternion rotation = Quaternion.LookRotation(mv_movePosition - transform.parent.position);
        Vector3 angle = rotation.eulerAngles;

        // Keeps yaw and roll but forces the pitch to -80 whenever the heading is tilted less than
        // that: a level heading, pitch 0, gives 0 > -80, so the parent turns over 5 seconds to
        // pitch -80 with its original yaw. Headings past -110 are held at -110.
        if (Mathf.DeltaAngle(0f, angle.x) > -80)
        {
            rotation = Quaternion.Euler(-80f, angle.y, angle.z);
            angle = rotation.eulerAngles;
            iTween.RotateTo(gameObject.transform.parent.gameObject, iTween.Hash("rotation", angle, "time",5f));

        }
        else if (Mathf.DeltaAngle(0f, angle.x) < -110)
        {
            rotation = Quaternion.Euler(-110f, angle.y, angle.z);
            angle = rotation.eulerAngles;
            iTween.RotateTo(gameObject.transform.parent.gameObject, iTween.Hash("rotation", angle, "time",5f));
        }
    }

    /// <summary>
    /// Unlike the other kinds there is no two-second pause: the jelly drops its path, heads at once
    /// to a new point, and resumes the normal wander on arrival.
    /// </summary>
    public void TurnAwayJelly()
    {
        if (transform.parent.GetComponent<iTween>())
            Destroy(transform.parent.GetComponent<iTween>());

        // x and y land within 3 units of the jelly, but z is the previous target's world z times
        // -3, not an offset: an old target z of 4 gives -12, and an old z of 0 gives 0.
        mv_movePosition = new Vector3(Random.Range(transform.position.x - 3, transform.position.x + 3), Random.Range(transform.position.y - 3, transform.position.y + 3), mv_movePosition.z*-3);
        iTween.MoveTo(gameObject.transform.parent.gameObject, iTween.Hash("position", mv_movePosition, "time", mf_swimSpeed*2, "easetype", iTween.EaseType.easeInOutSine, "oncomplete", "JellyFishMovement", "oncompletetarget", gameObject));

        Quaternion rotation = Quaternion.LookRotation(mv_movePosition - transform.parent.position);
        Vector3 angle = rotation.eulerAngles;

        // Same pitch clamp as the wander, done with DOTween; TurnAway kills the parent's DOTween
        // tweens before this runs, so rotations don't pile up.
        if (Mathf.DeltaAngle(0f, angle.x) > -80)
        {
            rotation = Quaternion.Euler(-80f, angle.y, angle.z);
            transform.parent.DORotateQuaternion(rotation, 5);

        }
        else if (Mathf.DeltaAngle(0f, angle.x) < -110)
        {
            rotation = Quaternion.Euler(-110f, angle.y, angle.z);
            transform.parent.DORotateQuaternion(rotation, 5);
        }
    }

    /// <summary>
    /// Halts the jelly's current parent tween without scheduling any restart; movement resumes only
    /// when some other call starts a routine.
    /// </summary>
    public void StopJellyFish()
    {
        if (transform.parent.GetComponent<iTween>())
            Destroy(transform.parent.GetComponent<iTween>());
    }

    /// <summary>
    /// Also clears the Animator's Alert bool. On arrival JellyFishMovement takes over, so later
    /// squid legs use its 2-unit range and pitch clamp.
    /// </summary>
    public void SquidMovement()
    {
        mb_TurnAwayFromPlayer = false;
        anim_control.SetBool("Alert", false);

        mv_movePosition = new Vector3(Random.Range(transform.parent.position.x - 10, transform.parent.position.x + 10), Random.Range(transform.parent.position.y - 10, transform.position.y + 10), Random.Range(transform.parent.position.z - 10, transform.parent.position.z + 10));
        iTween.MoveTo(gameObject.transform.parent.gameObject, iTween.Hash("position", mv_movePosition, "time", mf_swimSpeed/1.5f, "easetype", iTween.EaseType.easeInOutSine, "oncomplete", "JellyFishMovement", "oncompletetarget", gameObject, "orienttopath", true));
    }

    /// <summary>
    /// Destroying the parent's iTween stops the squid in place; its wander restarts after 2
    /// seconds.
    /// </summary>
    public void TurnAwaySquid()
    {
        if (transform.parent.GetComponent<iTween>())
            Destroy(transform.parent.GetComponent<iTween>());
        _callCoroutine = StartCoroutine(DelayFrontObstacle(2f));
    }

    /// <summary>
    /// Wander within 20 units of the stingray's own position, one leg per mf_swimSpeed seconds;
    /// since it clears the flee flag, an obstacle restart also ends an attack.
    /// </summary>
    public void StingrayMovement()
    {
        mb_TurnAwayFromPlayer = false;
        anim_control.SetBool("Alert", false);

        mv_movePosition = new Vector3(Random.Range(transform.position.x - 20, transform.position.x + 20), Random.Range(transform.position.y - 20, transform.position.y + 20), Random.Range(transform.position.z - 20, transform.position.z + 20));
        iTween.MoveTo(gameObject.transform.parent.gameObject, iTween.Hash("position", mv_movePosition, "time", mf_swimSpeed, "easetype", iTween.EaseType.easeInOutSine, "oncomplete", "StingrayMovement", "oncompletetarget", gameObject, "orienttopath", true));
    }

    public void TurnAwayStingray()
    {
        if (transform.parent.GetComponent<iTween>())
            Destroy(transform.parent.GetComponent<iTween>());
        _callCoroutine = StartCoroutine(DelayFrontObstacle(2f));

    }

    /// <summary>
    /// Stops the path and sets the flag that makes Update turn the stingray's parent each frame
    /// without moving it; no timer clears it, so it lasts until BackToIdle or a wander routine
    /// resets the flag.
    /// </summary>
    public void StingrayAttack(Transform _targetPosi)
    {
        mb_TurnAwayFromPlayer = true;
        if (transform.parent.GetComponent<iTween>())
            Destroy(transform.parent.GetComponent<iTween>());
    }

    /// <summary>
    /// Swordfish wander: a point within 5 units of the parent, one leg per mf_swimSpeed seconds.
    /// </summary>
    public void BlowFishMovement()
    {
        mb_TurnAwayFromPlayer = false;

        mv_movePosition = new Vector3(Random.Range(transform.parent.position.x - 5, transform.parent.position.x + 5), Random.Range(transform.parent.position.y - 5, transform.parent.position.y + 5), Random.Range(transform.parent.position.z - 5, transform.parent.position.z + 5));
        iTween.MoveTo(gameObject.transform.parent.gameObject, iTween.Hash("position", mv_movePosition, "time", mf_swimSpeed, "easetype", iTween.EaseType.easeInOutSine, "oncomplete", "BlowFishMovement", "oncompletetarget", gameObject, "orienttopath", true));
    }

    public void TurnAwayBlowFish()
    {
        if (transform.parent.GetComponent<iTween>())
            Destroy(transform.parent.GetComponent<iTween>());
        _callCoroutine = StartCoroutine(DelayFrontObstacle(2f));
    }

    /// <summary>
    /// Points within 20 units of the parent, each leg taking half of mf_swimSpeed, the shortest leg
    /// time of the parent-moving kinds.
    /// </summary>
    public void DolphinMovement()
    {
        mb_TurnAwayFromPlayer = false;

        mv_movePosition = new Vector3(Random.Range(transform.parent.position.x - 20, transform.parent.position.x + 20), Random.Range(transform.parent.position.y - 20, transform.parent.position.y + 20), Random.Range(transform.parent.position.z - 20, transform.parent.position.z + 20));
        iTween.MoveTo(gameObject.transform.parent.gameObject, iTween.Hash("position", mv_movePosition, "time", mf_swimSpeed/2, "easetype", iTween.EaseType.easeInOutSine, "oncomplete", "DolphinMovement", "oncompletetarget", gameObject, "orienttopath", true));
    }

    public void TurnAwayDolphin()
    {
        if (transform.parent.GetComponent<iTween>())
            Destroy(transform.parent.GetComponent<iTween>());
        _callCoroutine = StartCoroutine(DelayFrontObstacle(2f));
    }

    /// <summary>
    /// Widest range: 50 units around the whale's own position, one leg per mf_swimSpeed / 1.25
    /// seconds, e.g. 10 gives 8 seconds.
    /// </summary>
    public void WhaleMovement()
    {
        mb_TurnAwayFromPlayer = false;

        mv_movePosition = new Vector3(Random.Range(transform.position.x-50, transform.position.x+50), Random.Range(transform.position.y-50, transform.position.y+50), Random.Range(transform.position.z-50, transform.position.z+50));
        iTween.MoveTo(gameObject.transform.parent.gameObject, iTween.Hash("position", mv_movePosition, "time", mf_swimSpeed/1.25f, "easetype", iTween.EaseType.easeInOutSine, "oncomplete", "WhaleMovement", "oncompletetarget", gameObject, "orienttopath", true));
    }

    public void TurnAwayWhale()
    {
        if (transform.parent.GetComponent<iTween>())
            Destroy(transform.parent.GetComponent<iTween>());
        _callCoroutine = StartCoroutine(DelayFrontObstacle(2f));
    }

    /// <summary>
    /// Points within 20 units of its own position, mf_swimSpeed seconds per leg; clears only the
    /// flee flag, not mb_AttackPlayer.
    /// </summary>
    public void MackerelMovement()
    {
        mb_TurnAwayFromPlayer = false;

        mv_movePosition = new Vector3(Random.Range(transform.position.x - 20, transform.position.x + 20), Random.Range(transform.position.y - 20, transform.position.y + 20), Random.Range(transform.position.z - 20, transform.position.z + 20));
        iTween.MoveTo(gameObject.transform.parent.gameObject, iTween.Hash("position", mv_movePosition, "time", mf_swimSpeed, "easetype", iTween.EaseType.easeInOutSine, "oncomplete", "MackerelMovement", "oncompletetarget", gameObject, "orienttopath", true));
    }

    public void TurnAwayMackerel()
    {
        if (transform.parent.GetComponent<iTween>())
            Destroy(transform.parent.GetComponent<iTween>());
        _callCoroutine = StartCoroutine(DelayFrontObstacle(2f));
    }

    /// <summary>
    /// The reaction to the player shark: a stingray turns on it, every other kind flees.
    /// </summary>
    public void DetectPlayerShark()
    {
        if (enum_FishType == e_TYPES_OF_FISH.Stingray)
            StingrayAttack(mt_player);
        else
            EscapePredator(mt_player);
    }

    /// <summary>
    /// Ends the reaction and restarts this kind's wander routine.
    /// </summary>
    public void BackToIdle()
    {
        mb_TurnAwayFromPlayer = false;
        InitialSetup();
    }

    /// <summary>
    /// Removes the iTween from the parent, or from this object when it has no parent, then flees
    /// for 3 seconds. This timer is not stored in _callCoroutine, so an obstacle restart does not
    /// cancel it.
    /// </summary>
    public void EscapePredator(Transform _targetPosi)
    {
        if(transform.parent)
        {
            if (transform.parent.GetComponent<iTween>())
                Destroy(transform.parent.GetComponent<iTween>());
        }
        else
        {
            if (transform.GetComponent<iTween>())
                Destroy(transform.GetComponent<iTween>());
        }
        mb_TurnAwayFromPlayer = true;
        StartCoroutine(StopSwimmingAway(3f));
    }

    /// <summary>
    /// After the delay, clears the flee flag and restarts the wander with the same per-kind
    /// dispatch as InitialSetup, without repeating the Animator and player lookup.
    /// </summary>
    IEnumerator StopSwimmingAway(float _delay)
    {
        yield return new WaitForSeconds(_delay);
        mb_TurnAwayFromPlayer = false; 
        switch (enum_FishType)
        {
            case e_TYPES_OF_FISH.SmallFish:
                SmallFishMovement();
                break;
            case e_TYPES_OF_FISH.Squid:
                SquidMovement();
                break;
            case e_TYPES_OF_FISH.SeaHorse:
                break;
            case e_TYPES_OF_FISH.JellyFish:
                JellyFishMovement();
                break;
            case e_TYPES_OF_FISH.BlueJelly:
                JellyFishMovement();
                break;
            case e_TYPES_OF_FISH.Stingray:
                StingrayMovement();
                break;
            case e_TYPES_OF_FISH.Swordfish:
                BlowFishMovement();
                break;
            case e_TYPES_OF_FISH.Whale:
                WhaleMovement();
                break;
            case e_TYPES_OF_FISH.Dolphin:
                DolphinMovement();
                break;
            case e_TYPES_OF_FISH.Mackerel:
                MackerelMovement();
                break;
        }

    }

    /// <summary>
    /// This check runs synchronously inside StartCoroutine, before the caller stores the new
    /// handle, so _callCoroutine still holds the previous restart and that one is stopped. Two hits
    /// within 2 seconds thus give one restart, 2 seconds after the second.
    /// </summary>
    IEnumerator DelayFrontObstacle(float _delay)
    {
        if (_callCoroutine != null)
        {
            StopCoroutine(_callCoroutine);
        }
        yield return new WaitForSeconds(_delay);
        switch (enum_FishType)
        {
            case e_TYPES_OF_FISH.SmallFish:
                SmallFishMovement();
                break;
            case e_TYPES_OF_FISH.Squid:
                SquidMovement();
                break;
            case e_TYPES_OF_FISH.SeaHorse:
                break;
            case e_TYPES_OF_FISH.JellyFish:
                JellyFishMovement();
                break;
            case e_TYPES_OF_FISH.BlueJelly:
                JellyFishMovement();
                break;
            case e_TYPES_OF_FISH.Stingray:
                StingrayMovement();
                break;
            case e_TYPES_OF_FISH.Swordfish:
                BlowFishMovement();
                break;
            case e_TYPES_OF_FISH.Whale:
                WhaleMovement();
                break;
            case e_TYPES_OF_FISH.Dolphin:
                DolphinMovement();
                break;
            case e_TYPES_OF_FISH.Mackerel:
                MackerelMovement();
                break;
        }
    }

    public void CheckTurnCondtion()
    {
    }
}

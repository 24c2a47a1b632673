/*
 * Moves a diver between randomly chosen waypoints and switches it into fleeing or attacking when
 * the player gets close. Start finds the player and aim point by tag, sets speeds, then calls
 * MovePlayerTowardsPoint, which picks a waypoint and hands it to ScubaDiverSwimming for a DOTween
 * move. When that tween completes, StillSwimAnim either stops the swim animation or, with
 * mb_loopSwim set, picks the next waypoint. OnTriggerScuba kills running tweens and sets one of
 * two flags that Update then acts on every frame. Fleeing ends after four seconds and goes back to
 * waypoint swimming. Attacking ends at 20 units or when the game state leaves LEVEL_READY.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class ScubaDiverBehaviour : MonoBehaviour {

	public e_TYPES_OF_FISH enumType;
	private GameObject mg_playerShark,mg_diverAimPoint;
	private Vector3 mv_movePosition;
	public Animator anim_control;
	private bool mb_TurnAwayFromPlayer;
	private bool mb_turnAround;
	private bool mb_attackPlayerNow;
	public float mf_swimSpeed;
	private Coroutine _scubaEscape;
	public GameObject mg_prefabBullet;
	public Transform mt_gunPoint;
	public bool mb_loopSwim, mb_attackPlayer,mb_shoot;
	[HideInInspector]
	public float mf_swimAwaySpeed;
	public Transform[] _playerMovePointArray;
	private Transform _playerMovePoint;
	private Vector3 m_OriginalPos, m_walkMovePos;
	private bool isWalkBackToStartPos;

	private GameObject _bullet;
	private int mi_CharacterMovementID = -1;


	// Use this for initialization
	void Start () {
	
		mg_playerShark = GameObject.FindGameObjectWithTag ("Player").gameObject;
		mg_diverAimPoint = GameObject.FindGameObjectWithTag ("DiverAimPoint").gameObject;
		if (!mb_attackPlayer) {
			SwimAwaySpeedSet ();
		} else {
			AttackSpeedSet ();
		}

		MovePlayerTowardsPoint ();
	}
	
	// Update is called once per frame
	void Update () {
	
		if (mb_TurnAwayFromPlayer) {

			// LookRotation of the vector from the shark to the diver faces the diver away from the
			// shark, and Slerp by deltaTime turns it there gradually.
			Quaternion _targetRot = Quaternion.LookRotation (transform.position - mg_playerShark.transform.position);
			transform.rotation = Quaternion.Slerp (transform.rotation, _targetRot, Time.deltaTime);
			transform.Translate (Vector3.forward * Time.deltaTime * mf_swimAwaySpeed);
		} else if (mb_attackPlayerNow) {
			// Leaving LEVEL_READY cancels the attack and resumes swimming toward the last chosen
			// m_walkMovePos.
			if (StaticVariables.mGameState != eGAME_STATE.LEVEL_READY) {
				mb_attackPlayerNow = false;
				anim_control.SetBool ("AttackGun_2", false);
				anim_control.SetLayerWeight (0, 1);
				anim_control.SetLayerWeight (1, 0);
				ScubaDiverSwimming ();
				return;
			}

			Quaternion _targetRot = Quaternion.LookRotation (mg_playerShark.transform.position - transform.position);
			transform.rotation = Quaternion.Slerp (transform.rotation, _targetRot, Time.deltaTime *5f);
			if (!mb_shoot) {
				// Beyond 2 units the diver closes in at 5 units per second, and inside that it
				// stops and stabs. Stab stays set until the 20-unit check below clears it.
				if (Vector3.Distance (mg_playerShark.transform.position, transform.position) >= 2f) {
					transform.Translate (Vector3.forward * Time.deltaTime * 5f);
			
				} else {
					anim_control.SetBool ("Stab", true);
					// Layer 1 is given full weight and layer 0 none, so the attack layer plays.
					// The swim branches reverse this.
					anim_control.SetLayerWeight (0, 0);
					anim_control.SetLayerWeight (1, 1);
				}
			} else {
				anim_control.SetLayerWeight (0, 0);
				anim_control.SetLayerWeight (1, 1);

			}

			// This check runs whether or not the diver is shooting. Unlike the game-state exit
			// above, it does not restart swimming.
			if (Vector3.Distance(mg_playerShark.transform.position, transform.position)>= 20f) {
				mb_attackPlayerNow = false;
				anim_control.SetBool ("Stab", false);
				anim_control.SetBool ("AttackGun_2", false);
				anim_control.SetLayerWeight (0, 1);
				anim_control.SetLayerWeight (1, 0);
			}
		} 
	}

	public void ScubaDiverSwimming(){
		mb_TurnAwayFromPlayer = false;
		anim_control.SetLayerWeight (0, 1);
		anim_control.SetLayerWeight (1, 0);
		// mf_swimSpeed is the tween duration in seconds, so a larger value means a slower move.
		// The tween's OnComplete leads to StillSwimAnim, which can loop back here.
		transform.DOMove (m_walkMovePos, mf_swimSpeed).SetEase (Ease.InSine).OnStart(SwimAnim).OnComplete (StillSwimAnim).SetId("SwimSquid");
		// The diver turns toward the target over 2 seconds while the move tween runs on its own
		// timing.
		transform.DOLookAt (m_walkMovePos, 2f).SetEase (Ease.Linear);
	}
	
	public void SwimAnim() {
		anim_control.SetBool ("Swim", true);
	}

	public void ScubaDiverStill(){
		// Killing the transform's tweens also drops the pending OnComplete of a running move, so
		// only this rotation's callback fires.
		transform.DOKill ();
		// Random.Range with integers excludes 360, so the new heading is 0 to 359 degrees about Y.
		transform.DORotateQuaternion (Quaternion.Euler (0,Random.Range(0,360),0) , 3f).SetEase(Ease.OutSine).OnComplete(StillSwimAnim);
	}

	public void StillSwimAnim () {
		if (!mb_loopSwim) {
			anim_control.SetBool ("Swim", false);
		} else {
			MovePlayerTowardsPoint ();
		}
	}

	public void ScubaAttackWithGun() {
		
	}

	public void TurnAwayFromShark() {
		mb_TurnAwayFromPlayer = true;
		anim_control.SetBool ("Escape", true);
		// Restarting the coroutine means a repeated trigger makes the flee last 4 seconds from the
		// latest call.
		if (_scubaEscape != null) {
			StopCoroutine (_scubaEscape);
		}
		_scubaEscape = StartCoroutine (StopEscapingShark (4f));
	}

	IEnumerator StopEscapingShark (float _delay) {
		yield return new WaitForSeconds (_delay);
		mb_TurnAwayFromPlayer = false;
		anim_control.SetBool ("Escape", false);
		MovePlayerTowardsPoint ();
	}

	public void OnTriggerScuba (GameObject _enterTrig) {
		if(_enterTrig.tag == "Player") {
			transform.DOKill ();
			if (mb_attackPlayer) {
				anim_control.SetBool ("Swim", false);
				// AlertState is started with a delay of zero.
				StartCoroutine (AlertState (0f));
			} else {
				TurnAwayFromShark ();
			}
		}
	}

	IEnumerator AlertState (float _delay) {
		yield return new WaitForSeconds (_delay);
		mb_attackPlayerNow = true;
		anim_control.SetBool ("AttackGun_2", true);
	}

	public void ShootSpear(){
		
		_bullet = Instantiate(mg_prefabBullet,mt_gunPoint.position,mt_gunPoint.rotation)as GameObject;

		// Distance picks the bullet speed, for example 7 units sends 10. At 20 units or more no
		// speed message is sent.
		if(Vector3.Distance (transform.position, mg_playerShark.transform.position) < 5f){
			_bullet.SendMessage("InitializeBulletSpeed",5);

		}else if(Vector3.Distance (transform.position, mg_playerShark.transform.position) <= 10f && Vector3.Distance (transform.position, mg_playerShark.transform.position) >= 5f){
			
			_bullet.SendMessage("InitializeBulletSpeed",10);
		}else if(Vector3.Distance (transform.position, mg_playerShark.transform.position) > 10f && Vector3.Distance (transform.position, mg_playerShark.transform.position) < 20f){

			_bullet.SendMessage("InitializeBulletSpeed",20);
		}
	}

	public void SwimAwaySpeedSet(){
		// Update uses this value as units per second while fleeing.
		mf_swimAwaySpeed = 5f;
	}

	public void AttackSpeedSet(){
		anim_control.SetFloat ("ShootSpeed", 0);
		
	}

	private void MovePlayerTowardsPoint() {
		// The integer Range excludes its upper bound, so the index is always valid. An empty array
		// gives index 0 and the lookup throws.
		int _randPoint = Random.Range (0, _playerMovePointArray.Length);
		_playerMovePoint = _playerMovePointArray [_randPoint].transform;
		m_walkMovePos = _playerMovePoint.position;
		ScubaDiverSwimming ();
	}
}

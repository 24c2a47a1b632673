/*
 * A child trigger collider that passes contact with the "Player" tagged object on to the fish or
 * scuba diver it sits under. Start caches the parent's AI script, plus the squid or blowfish
 * script for those two types. OnTriggerEnter then acts by fish type, but only while the game is in
 * the swimming state. OnTriggerExit sends three types back to idle.
 */
using UnityEngine;
using System.Collections;

public class ChildTriggerDetection : MonoBehaviour {

	private AiBehaviour mscript_aiBehaviour;
	private SquidBehaviour mscript_squidBehaviour;
	private BlowFIshBehaviour mscript_blowFishBehaviour;
	private MackerelBehaviour mscript_mackerelBehaviour;
	private SharkHandler mscript_sharkHandler;
	
	public ScubaDiverBehaviour mscript_scuba;

	// Use this for initialization
	void Start () {

		// This is a shared static, so every instance's Start puts the whole game back into the
		// swimming state.
		StaticVariables.mGameState = eGAME_STATE.GAME_SWIMMING;

		// Children of a scuba diver skip this lookup and leave mscript_aiBehaviour null.
		// OnTriggerEnter relies on that null to choose the mscript_scuba branch.
		if (transform.parent.gameObject.tag != "ScubaDiver") {

			//fetching the local ai script
			mscript_aiBehaviour = gameObject.GetComponentInParent<AiBehaviour> ();

			//checking for specific fishes
			if (mscript_aiBehaviour.enum_FishType == e_TYPES_OF_FISH.E_SQUID) {
				//Squid fish
				mscript_squidBehaviour = gameObject.GetComponentInParent<SquidBehaviour> ();
			}
			else if (mscript_aiBehaviour.enum_FishType == e_TYPES_OF_FISH.E_BLOWFISH) {
				//blowfish
				Debug.Log("SetScript Ref");
				mscript_blowFishBehaviour = gameObject.GetComponentInParent<BlowFIshBehaviour> ();
			}
		}
	}
	
	void OnTriggerEnter(Collider _enterTrig) {

		if (StaticVariables.mGameState == eGAME_STATE.GAME_SWIMMING) {

			if (_enterTrig.gameObject.tag == "Player") {

				// The handler is read from the static each time the player enters rather than
				// cached in Start.
				mscript_sharkHandler = SharkHandler.staticscript_sharkHdlr;
				if (mscript_aiBehaviour != null) {
					switch (mscript_aiBehaviour.enum_FishType) {
					//when player enters in trigger area detect player shark
					case e_TYPES_OF_FISH.E_MINI_SHARK:
						mscript_aiBehaviour.DetectPlayerShark ();
						break;
					case e_TYPES_OF_FISH.E_SQUID:
						mscript_aiBehaviour.DetectPlayerShark ();
						// mscript_squidBehaviour is assigned in Start only for squid, which
						// matches this case.
						mscript_squidBehaviour.OnTriggerDetected (_enterTrig.gameObject);
						break;
					case e_TYPES_OF_FISH.E_STARFISH:
					
						break;
					case e_TYPES_OF_FISH.E_LIONFISH:
						// Lionfish and stonefish damage the player on contact instead of starting
						// detection.
						mscript_sharkHandler.DamageTaken (e_TYPES_OF_FISH.E_LIONFISH);
						break;
					case e_TYPES_OF_FISH.E_STONEFISH:
						mscript_sharkHandler.DamageTaken (e_TYPES_OF_FISH.E_STONEFISH);
						break;
					case e_TYPES_OF_FISH.E_ANGLER:
						mscript_aiBehaviour.DetectPlayerShark ();
						break;
					case e_TYPES_OF_FISH.E_BLOWFISH:
				
						mscript_blowFishBehaviour.OnTriggerDetected ();
						// The blowfish reacts at once, and detection follows one second later
						// through EscapeCall.
						StartCoroutine (EscapeCall (1.0f, _enterTrig.gameObject));
						break;
					case e_TYPES_OF_FISH.E_DUNKLEOSTEOUS:
					
						break;
					case e_TYPES_OF_FISH.E_ELECTRIC_EEL:

						break;
					case e_TYPES_OF_FISH.E_SIWASHING:
						mscript_aiBehaviour.DetectPlayerShark ();
						break;
					case e_TYPES_OF_FISH.E_CUTTLEFISH:
						mscript_aiBehaviour.DetectPlayerShark ();
						break;
					case e_TYPES_OF_FISH.E_OCTOPUS:
						mscript_aiBehaviour.DetectPlayerShark ();
						break;
					case e_TYPES_OF_FISH.E_GHOST_CRAB:
						mscript_aiBehaviour.DetectPlayerShark ();
						break;
					case e_TYPES_OF_FISH.E_BARRACUDA:
						mscript_aiBehaviour.DetectPlayerShark ();
						break;
					case e_TYPES_OF_FISH.E_LEOPARD_SHARK:
						mscript_aiBehaviour.DetectPlayerShark ();
						break;
					case e_TYPES_OF_FISH.E_TORPEDO_RAY:
						mscript_aiBehaviour.DetectPlayerShark ();
						break;
					case e_TYPES_OF_FISH.E_MACKEREL:
						mscript_aiBehaviour.DetectPlayerShark ();
						break;
					default:
						break;
					}
				} else if (mscript_scuba.enumType == e_TYPES_OF_FISH.E_SCUBA) {

					mscript_scuba.OnTriggerScuba(_enterTrig.gameObject);

				}
			
			}
			
		}
	}
	
	void OnTriggerExit(Collider _exitTrig) {

		if (_exitTrig.gameObject.tag == "Player") {

			// Scuba diver children have no AI script, so leaving their trigger does nothing.
			if (mscript_aiBehaviour == null)
				return;

			switch (mscript_aiBehaviour.enum_FishType) {

			// Only these three types return to idle when the player leaves; other types keep their
			// current state.
			case e_TYPES_OF_FISH.E_BARRACUDA:
				mscript_aiBehaviour.BackToIdle ();
				break;
			case e_TYPES_OF_FISH.E_LEOPARD_SHARK:
				mscript_aiBehaviour.BackToIdle ();
				break;
			case e_TYPES_OF_FISH.E_TORPEDO_RAY:
				mscript_aiBehaviour.BackToIdle ();
				break;
			}
		}
	}

	/// <summary>
	/// Waits _delay seconds of scaled game time, then starts detection on the parent AI.
	/// </summary>
	IEnumerator EscapeCall (float _delay, GameObject _player) {

		yield return new WaitForSeconds (_delay);
		mscript_aiBehaviour.DetectPlayerShark ();
	}
}

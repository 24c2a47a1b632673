/*
 * Runs a shark's eat zone and its reactions to being hit. When a tagged prey collider enters the
 * trigger, it checks the prey type against a per-shark eatable table, plays the bite animation and
 * blood effect, and reports the kill to MapHandler or the prey's parent. It then turns the type's
 * health value into health and score, and destroys the prey. Start builds two dictionaries that
 * drive this: one maps fish types to a health amount, which DamageTaken also uses as the base for
 * damage, and one marks each type 1 or 0 for eatable, picked by the parent object's name. A static
 * reference lets other code reach a live instance, and flags keep the kill cam and camera shake
 * from triggering again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class SharkHandler : MonoBehaviour {

	/// <summary>
	/// Set by the first instance to enable while the field is null; DamageTaken routes its hit
	/// feedback through this reference rather than through this.
	/// </summary>
	public static SharkHandler staticscript_sharkHdlr;    //used for statics
    public SharkAnimationController mscript_animControl;
    public AutoCam mscript_camControl;
    public GameObject prefab_blood;
    public Transform mt_killCam;

    public PlayerController mscript_Controls;
    /// <summary>
    /// True from the moment a shake starts until its DOTween OnComplete calls CamEffectComplete, so
    /// repeated CamEffect calls during a shake don't stack shakes.
    /// </summary>
    private bool mb_calledCamEffect = false;

    public Image mImg_bloodScreen;
    private Coroutine mCoroutine_cam;
    /// <summary>
    /// Besides healing on eating, DamageTaken reads the same values as the base amount of damage a
    /// fish type deals. NONE has no entry, so lookups for it give 0.
    /// </summary>
    private Dictionary<e_TYPES_OF_FISH, float> heathRegainValue = new Dictionary<e_TYPES_OF_FISH, float>(); // Dictionary for the Kind of fish and how much health it gains 
    /// <summary>
    /// Values are 1 for eatable and 0 for not; types with no entry also read as 0 through
    /// CheckFishEatable.
    /// </summary>
    private Dictionary<e_TYPES_OF_FISH, int> EatableFish = new Dictionary<e_TYPES_OF_FISH, int>();   // Dictionary for Eatable fishes

    public ParticleSystem particle_dustImpact;
    /// <summary>
    /// Set when an eat qualifies for the kill cam; KillCamDelayCall clears it after its delay.
    /// </summary>
    private bool mb_killCamOn;

    private bool mb_eatenFish;
    /// <summary>
    /// Starts at 0 in Start and is raised to 1 by the first small fish that turns the kill cam on;
    /// nothing in this class lowers it again, so later small fish don't qualify.
    /// </summary>
    private int mi_smallFishCount;
    public LayerMask _fishLayer;
    /// <summary>
    /// Layers in this mask make collisions play the dust impact particles; see OnCollisionEnter.
    /// </summary>
    public LayerMask _layer;

    private Coroutine KillCamDelay; // used for the coroutine

    void OnEnable()
    {
        // Only the first instance claims the reference; a second enabled shark leaves it pointing
        // at the first.
        if (staticscript_sharkHdlr == null)
        {
            staticscript_sharkHdlr = this;  //available for Statics
        }
    }

    void OnDisable()
    {
        // Only the registered instance clears the shared reference, so statics see null until
        // another instance enables.
        if (staticscript_sharkHdlr == this)
        {
            staticscript_sharkHdlr = null; //available for Statics
        }
    }

	// Use this for initialization
	void Start () {
        // Both dictionaries are filled here, so CheckFishEatable returns 0 for every type until
        // Start has run. Calling either setup method a second time would throw, because
        // Dictionary.Add rejects duplicate keys.
        mi_smallFishCount = 0;
        SetFishesDictionary();  // Setting the dictionary for fish and health regain
        SetFishEatable();   // Setting the fishes eatable by the sharks 
    }

    /// <summary>
    /// The trigger is shared by all prey; the tag picks the branch. Small "Fish" skip the eatable
    /// check, while MediumFish, LargeFish and ScubaDiver must score 1 in EatableFish or the method
    /// returns before any effect.
    /// </summary>
    void OnTriggerEnter(Collider _enterTrig)
    {
        GameObject hitObj = _enterTrig.gameObject;


		Debug.LogError ("object trig: " + hitObj.name);

        // Only the object tagged "EatZone" eats; other colliders on the shark that receive this
        // message do nothing past the log.
        if (gameObject.tag != "EatZone")
            return;

        if (hitObj.tag == "Fish")
        {
			// Removes the fish's collider component right away. The GameObject itself goes through
			// Destroy(hitObj) at the end of this branch, which Unity defers until after the
			// current frame's update.
			Destroy (_enterTrig);
            
            mscript_animControl.Eat();  //Shark BUE animation


			Instantiate (prefab_blood, hitObj.transform.position, Quaternion.identity);

            // The kill cam turns on only for a plain small fish with no Behaviour_AiFish of its
            // own, only while it is off, and only for the first such fish since Start.
            if(!mb_killCamOn && !hitObj.GetComponent<Behaviour_AiFish>() && mi_smallFishCount == 0)
            {
                mi_smallFishCount++;
                mb_killCamOn = true;
            }

            // Runs before the Destroy below; the deferred Destroy means hitObj and its components
            // are still readable here.
            HealthRegainHandler(_hitObj: hitObj);

            // A crab is reported straight to MapHandler. Other small fish instead tell their
            // parent group to check whether it is empty, and they are skipped if they have no
            // parent.
            if (hitObj.name == "SMALL CRAB")
            {
                MapHandler.Instance.CheckForDestroyedObjects(hitObj);
            }
            else
            {
                if (hitObj.transform.parent != null)
                    hitObj.transform.parent.gameObject.SendMessage("CheckIfEmpty");
            }

			Destroy (hitObj);
        }

        else if(hitObj.tag == "MediumFish")
        {
            // A missing Behaviour_AiFish here would throw before the check; an unlisted type, or a
            // shark whose parent name matched none in SetFishEatable, reads 0 and can't be eaten.
            if (CheckFishEatable(hitObj.GetComponent<Behaviour_AiFish>().enum_FishType) != 1)
            {
                Debug.Log("Cant Eat");
                return;
            }
            mscript_animControl.Eat();  //Shark BUE animation
            Instantiate(prefab_blood, hitObj.transform.position, Quaternion.identity);

            //CAMERA EFFECT
            if (!mb_killCamOn  && !(hitObj.GetComponent<Behaviour_AiFish>().enum_FishType == e_TYPES_OF_FISH.STINK_FISH)  && 
                !(hitObj.GetComponent<Behaviour_AiFish>().enum_FishType == e_TYPES_OF_FISH.BENGALINI) &&
                !(hitObj.GetComponent<Behaviour_AiFish>().enum_FishType == e_TYPES_OF_FISH.OCTOPUS) && 
                !(hitObj.GetComponent<Behaviour_AiFish>().enum_FishType == e_TYPES_OF_FISH.BONEFISH))
            {
                mb_killCamOn = true;
            }
            MapHandler.Instance.CheckForDestroyedObjects(hitObj);
            HealthRegainHandler(_hitObj: hitObj);
            // Destroying the parent takes hitObj with it, so a medium fish must sit under a parent
            // transform.
            Destroy(hitObj.transform.parent.gameObject);
        }
        else if (hitObj.tag == "LargeFish")
        {
            // Same eatable gate as medium fish, using the same table, so size doesn't change which
            // types a shark may eat.
            if (CheckFishEatable(hitObj.GetComponent<Behaviour_AiFish>().enum_FishType) != 1)
            {
                Debug.Log("Cant Eat");
                return;
            }
            mscript_animControl.Eat();  //Shark BUE animation
            Instantiate(prefab_blood, hitObj.transform.position, Quaternion.identity);

            //CAMERA EFFECT
            if (!mb_killCamOn && !(hitObj.GetComponent<Behaviour_AiFish>().enum_FishType == e_TYPES_OF_FISH.STINK_FISH) &&
                !(hitObj.GetComponent<Behaviour_AiFish>().enum_FishType == e_TYPES_OF_FISH.BENGALINI) &&
                !(hitObj.GetComponent<Behaviour_AiFish>().enum_FishType == e_TYPES_OF_FISH.OCTOPUS) &&
                !(hitObj.GetComponent<Behaviour_AiFish>().enum_FishType == e_TYPES_OF_FISH.BONEFISH))
            {
                mb_killCamOn = true;
            }
            MapHandler.Instance.CheckForDestroyedObjects(hitObj);
            HealthRegainHandler(_hitObj: hitObj);
            // As with medium fish, the parent is destroyed, which requires the large fish to have
            // a parent transform.
            Destroy(hitObj.transform.parent.gameObject);
        }

        else if(hitObj.tag == "ScubaDiver")   // Shark eats scuba diver
        {
            // Divers carry their type on ScubaDiverBehaviour, and they are checked against the
            // same eatable table as fish.
            if (CheckFishEatable(hitObj.GetComponent<ScubaDiverBehaviour>().enumType) != 1)
            {
                Debug.Log("Cant Eat");
                return;
            }
            mscript_animControl.Eat();  //Shark BUE animation
            Instantiate(prefab_blood, hitObj.transform.position, Quaternion.identity);
            // Divers don't touch the kill cam; only the map report, health and score run before
            // the parent is destroyed.
            MapHandler.Instance.CheckForDestroyedObjects(hitObj);
            HealthRegainHandler(_hitObj: hitObj);
            Destroy(hitObj.transform.parent.gameObject);
        }
    }

    void OnTriggerExit(Collider _exitTrig)
    {
       
    }

    void OnCollisionEnter(Collision _enterCol)
    {
        Debug.Log("OnCollision");

		// Collisions outside the running game state are ignored entirely, including the dust
		// effect.
		if (StaticVariables.mGameState != eGAME_STATE.eGame_Running)
			return;

		if(_enterCol.gameObject.tag == "Mine")
		{
			Debug.Log("Mine Collider Detected");
		} 
		else if(((1 << _enterCol.gameObject.layer) & _layer.value) != 0)
		{
			particle_dustImpact.Play ();
		}
    }

    /// <summary>
    /// After the delay, restores the AutoCam speeds to 10 and points it back at the shark's parent
    /// transform.
    /// </summary>
    IEnumerator BackToGameCam(float _delay)
    {
        yield return new WaitForSeconds(_delay);
        mscript_camControl.moveSpeed = 10f;
        mscript_camControl.turnSpeed = 10f;
        mscript_camControl.target = transform.parent;
    }

    /// <summary>
    /// HitEffect runs on every call. The shake, and a second TakeHit, run only when no shake is in
    /// progress. The shake lasts 0.5 s, rotating up to 2 degrees around y and z with vibrato 6 and
    /// randomness 45.
    /// </summary>
    public void CamEffect()
    {
        HitEffect();
        if (!mb_calledCamEffect)
        {
            // GameObject.Find looks the camera up by name on every shake, so the scene needs an
            // active object named "Camera" or this line throws.
            GameObject.Find("Camera").transform.DOShakeRotation(0.5f, new Vector3(0, 2, 2), 6, 45f).OnComplete(CamEffectComplete);
            mscript_animControl.TakeHit();
        }
        mb_calledCamEffect = true;
    }

    /// <summary>
    /// DOTween callback that ends the shake guard set in CamEffect.
    /// </summary>
    public void CamEffectComplete()
    {
        mb_calledCamEffect = false;
    }

    public void HitEffect()
    {
        mscript_animControl.TakeHit();
        // Combines the hit animation with the UI blood overlay; CamEffect and DamageTaken both go
        // through here.
        UIHandler.Instance.BloodScreenEffect();
    }

    /// <summary>
    /// Looks up the health amount for the eaten type and adds it to the player's health. It also
    /// awards score of that amount divided by 1.3, truncated: a SARDINE's 70 gives 53 points, and
    /// an OCTOPUS's 500 gives 384.
    /// </summary>
    public void HealthRegainHandler(GameObject _hitObj)    // Health regain handler : Increases Hp when eats
    {
        float healthGain;
        bool isTreasure = false;
        e_TYPES_OF_FISH enumFishType = e_TYPES_OF_FISH.NONE;

        // NONE has no entry, so this leaves healthGain at 0; a prey matching no branch below then
        // adds 0 health.
        heathRegainValue.TryGetValue(enumFishType, out healthGain);

		if(_hitObj.tag == "Fish")
		{
            // GetComponentInParent also checks the object itself, so small fish may hold
            // Behaviour_AiFish on themselves or on an ancestor.
            enumFishType = _hitObj.GetComponentInParent<Behaviour_AiFish>().enum_FishType;
            isTreasure = _hitObj.GetComponentInParent<Behaviour_AiFish>().isTreasureSpecies;
            heathRegainValue.TryGetValue(enumFishType, out healthGain);

            GameManager.Instance.OnEatingFishes(enumFishType);
            GameManager.Instance.OnScoreByEating((int)(healthGain / 1.3f));

        }
        else if(_hitObj.tag == "MediumFish" || _hitObj.tag == "LargeFish")
        {
            enumFishType = _hitObj.GetComponent<Behaviour_AiFish>().enum_FishType;
            isTreasure = _hitObj.GetComponent<Behaviour_AiFish>().isTreasureSpecies;
            heathRegainValue.TryGetValue(enumFishType, out healthGain);

            GameManager.Instance.OnEatingFishes(enumFishType);
            GameManager.Instance.OnScoreByEating((int)(healthGain / 1.3f));
        }
        else if(_hitObj.GetComponent<ScubaDiverBehaviour>())
        {
            enumFishType = _hitObj.GetComponent<ScubaDiverBehaviour>().enumType;
            heathRegainValue.TryGetValue(enumFishType, out healthGain);

            GameManager.Instance.OnScubaDiversDead();
            GameManager.Instance.OnScoreByEating((int)(healthGain / 1.3f));
        }

        PlayerController.Instance.ChangePlayerHealth(healthGain);
        // Treasure species also register as a rare find, after the health change has been applied.
        if (isTreasure)
        {
            GameManager.Instance.OnFindRareFishes(enumFishType);
        }

    }

    /// <summary>
    /// TryGetValue sets the out value to 0 when the type is missing, so callers treat missing and
    /// non-eatable types the same.
    /// </summary>
    public int CheckFishEatable(e_TYPES_OF_FISH _fishType)  // Check for eatable fish 
    {
        int isEatbale;
        EatableFish.TryGetValue(_fishType, out isEatbale);
        return isEatbale;
    }

    public void CameraViewEffect()
    {
    }

    /// <summary>
    /// Clears the kill cam flag and the stored handle after the delay, so the next qualifying eat
    /// can turn the kill cam on again.
    /// </summary>
    IEnumerator KillCamDelayCall(float _delay)  // Actual method for handling the dalayed call for KillCam
    {
        yield return new WaitForSeconds(_delay);
        mb_killCamOn = false;
        KillCamDelay = null;
    }

	 
    /// <summary>
    /// Entries cover every type in the eatable tables plus MANTA and SWORD_FISH, which appear only
    /// here and in DamageTaken.
    /// </summary>
    public void SetFishesDictionary()   // Set the dictionary for fishtypes and health regain values
    {
        heathRegainValue.Add(e_TYPES_OF_FISH.SARDINE, 70f);
        heathRegainValue.Add(e_TYPES_OF_FISH.BUTTER_FISH, 80f);
        heathRegainValue.Add(e_TYPES_OF_FISH.BG_FISH, 60f);
        heathRegainValue.Add(e_TYPES_OF_FISH.ZEE_LITTLE, 90f);
        heathRegainValue.Add(e_TYPES_OF_FISH.STRAPPED_FISH, 100f);
        heathRegainValue.Add(e_TYPES_OF_FISH.SALMON, 120f);
        heathRegainValue.Add(e_TYPES_OF_FISH.STINK_FISH, 80f);

        heathRegainValue.Add(e_TYPES_OF_FISH.BENGALINI, 140f);
        heathRegainValue.Add(e_TYPES_OF_FISH.OCTOPUS, 500f);
        heathRegainValue.Add(e_TYPES_OF_FISH.TUNA, 160f);

        heathRegainValue.Add(e_TYPES_OF_FISH.SHAD_SCOLAD, 140f);
        heathRegainValue.Add(e_TYPES_OF_FISH.BONEFISH, 140f);
        heathRegainValue.Add(e_TYPES_OF_FISH.X_RAY, 200f);
        heathRegainValue.Add(e_TYPES_OF_FISH.BLOWFISH, 180f);
        heathRegainValue.Add(e_TYPES_OF_FISH.HORSE_FISH, 180f);
        heathRegainValue.Add(e_TYPES_OF_FISH.MIDGET_SHARK, 190f);
        heathRegainValue.Add(e_TYPES_OF_FISH.MANTA, 200f);
        heathRegainValue.Add(e_TYPES_OF_FISH.SWORD_FISH, 150f);

    }
	
    /// <summary>
    /// The table depends on the parent object's exact name. A parent named anything else leaves the
    /// table empty, so CheckFishEatable returns 0 for all types. A shark with no parent throws
    /// here.
    /// </summary>
    public void SetFishEatable()    // Setting eatable fishes according to the type of shark
    {
        if (gameObject.transform.parent.gameObject.name == "Shark_10")
        {
            EatableFish.Add(e_TYPES_OF_FISH.SARDINE, 1);
            EatableFish.Add(e_TYPES_OF_FISH.BUTTER_FISH, 1);
            EatableFish.Add(e_TYPES_OF_FISH.BG_FISH, 1);
            EatableFish.Add(e_TYPES_OF_FISH.ZEE_LITTLE, 1);
            EatableFish.Add(e_TYPES_OF_FISH.STRAPPED_FISH, 1);
            EatableFish.Add(e_TYPES_OF_FISH.SALMON, 1);
            EatableFish.Add(e_TYPES_OF_FISH.STINK_FISH, 1);

            EatableFish.Add(e_TYPES_OF_FISH.BENGALINI, 1);
            EatableFish.Add(e_TYPES_OF_FISH.OCTOPUS, 1);
            EatableFish.Add(e_TYPES_OF_FISH.TUNA, 1);

            EatableFish.Add(e_TYPES_OF_FISH.SHAD_SCOLAD, 1);
            EatableFish.Add(e_TYPES_OF_FISH.BONEFISH, 1);
            EatableFish.Add(e_TYPES_OF_FISH.X_RAY, 1);
            EatableFish.Add(e_TYPES_OF_FISH.BLOWFISH, 1);
            EatableFish.Add(e_TYPES_OF_FISH.HORSE_FISH, 1);
            EatableFish.Add(e_TYPES_OF_FISH.MIDGET_SHARK, 1);

        }
        else if ((gameObject.transform.parent.gameObject.name == "Shark_7"))
        {
            EatableFish.Add(e_TYPES_OF_FISH.SARDINE, 1);
            EatableFish.Add(e_TYPES_OF_FISH.BUTTER_FISH, 1);
            EatableFish.Add(e_TYPES_OF_FISH.BG_FISH, 1);
            EatableFish.Add(e_TYPES_OF_FISH.ZEE_LITTLE, 1);
            EatableFish.Add(e_TYPES_OF_FISH.STRAPPED_FISH, 1);
            EatableFish.Add(e_TYPES_OF_FISH.SALMON, 1);
            EatableFish.Add(e_TYPES_OF_FISH.STINK_FISH, 1);

            EatableFish.Add(e_TYPES_OF_FISH.BENGALINI, 1);
            EatableFish.Add(e_TYPES_OF_FISH.OCTOPUS, 1);
            EatableFish.Add(e_TYPES_OF_FISH.TUNA, 1);

            EatableFish.Add(e_TYPES_OF_FISH.SHAD_SCOLAD, 1);
            EatableFish.Add(e_TYPES_OF_FISH.BONEFISH, 1);
            EatableFish.Add(e_TYPES_OF_FISH.X_RAY, 1);
            EatableFish.Add(e_TYPES_OF_FISH.BLOWFISH, 1);
            EatableFish.Add(e_TYPES_OF_FISH.HORSE_FISH, 1);
            EatableFish.Add(e_TYPES_OF_FISH.MIDGET_SHARK, 1);
        }
        else if(gameObject.transform.parent.gameObject.name == "Shark_6")
        {
            // Shark_6 is the first table that marks some types 0. MANTA and SWORD_FISH are left
            // out of every table, so no shark can eat them.
            EatableFish.Add(e_TYPES_OF_FISH.SARDINE, 0);
            EatableFish.Add(e_TYPES_OF_FISH.BUTTER_FISH, 1);
            EatableFish.Add(e_TYPES_OF_FISH.BG_FISH, 1);
            EatableFish.Add(e_TYPES_OF_FISH.ZEE_LITTLE, 1);
            EatableFish.Add(e_TYPES_OF_FISH.STRAPPED_FISH, 1);
            EatableFish.Add(e_TYPES_OF_FISH.SALMON, 1);
            EatableFish.Add(e_TYPES_OF_FISH.STINK_FISH, 1);

            EatableFish.Add(e_TYPES_OF_FISH.BENGALINI, 1);
            EatableFish.Add(e_TYPES_OF_FISH.OCTOPUS, 0);
            EatableFish.Add(e_TYPES_OF_FISH.TUNA, 1);

            EatableFish.Add(e_TYPES_OF_FISH.SHAD_SCOLAD, 0);
            EatableFish.Add(e_TYPES_OF_FISH.BONEFISH, 1);
            EatableFish.Add(e_TYPES_OF_FISH.X_RAY, 1);
            EatableFish.Add(e_TYPES_OF_FISH.BLOWFISH, 0);
            EatableFish.Add(e_TYPES_OF_FISH.HORSE_FISH, 0);
            EatableFish.Add(e_TYPES_OF_FISH.MIDGET_SHARK, 1);
        }
        else if (gameObject.transform.parent.gameObject.name == "Shark_5")
        {
            EatableFish.Add(e_TYPES_OF_FISH.SARDINE, 0);
            EatableFish.Add(e_TYPES_OF_FISH.BUTTER_FISH, 1);
            EatableFish.Add(e_TYPES_OF_FISH.BG_FISH, 1);
            EatableFish.Add(e_TYPES_OF_FISH.ZEE_LITTLE, 0);
            EatableFish.Add(e_TYPES_OF_FISH.STRAPPED_FISH, 1);
            EatableFish.Add(e_TYPES_OF_FISH.SALMON, 1);
            EatableFish.Add(e_TYPES_OF_FISH.STINK_FISH, 1);

            EatableFish.Add(e_TYPES_OF_FISH.BENGALINI, 1);
            EatableFish.Add(e_TYPES_OF_FISH.OCTOPUS, 0);
            EatableFish.Add(e_TYPES_OF_FISH.TUNA, 0);

            EatableFish.Add(e_TYPES_OF_FISH.SHAD_SCOLAD, 0);
            EatableFish.Add(e_TYPES_OF_FISH.BONEFISH, 0);
            EatableFish.Add(e_TYPES_OF_FISH.X_RAY, 0);
            EatableFish.Add(e_TYPES_OF_FISH.BLOWFISH, 0);
            EatableFish.Add(e_TYPES_OF_FISH.HORSE_FISH, 0);
            EatableFish.Add(e_TYPES_OF_FISH.MIDGET_SHARK, 1);
        }
        else if (gameObject.transform.parent.gameObject.name == "Shark_4")
        {
            EatableFish.Add(e_TYPES_OF_FISH.SARDINE, 0);
            EatableFish.Add(e_TYPES_OF_FISH.BUTTER_FISH, 1);
            EatableFish.Add(e_TYPES_OF_FISH.BG_FISH, 1);
            EatableFish.Add(e_TYPES_OF_FISH.ZEE_LITTLE, 0);
            EatableFish.Add(e_TYPES_OF_FISH.STRAPPED_FISH, 0);
            EatableFish.Add(e_TYPES_OF_FISH.SALMON, 0);
            EatableFish.Add(e_TYPES_OF_FISH.STINK_FISH, 1);

            EatableFish.Add(e_TYPES_OF_FISH.BENGALINI, 1);
            EatableFish.Add(e_TYPES_OF_FISH.OCTOPUS, 0);
            EatableFish.Add(e_TYPES_OF_FISH.TUNA, 0);

            EatableFish.Add(e_TYPES_OF_FISH.SHAD_SCOLAD, 0);
            EatableFish.Add(e_TYPES_OF_FISH.BONEFISH, 0);
            EatableFish.Add(e_TYPES_OF_FISH.X_RAY, 0);
            EatableFish.Add(e_TYPES_OF_FISH.BLOWFISH, 0);
            EatableFish.Add(e_TYPES_OF_FISH.HORSE_FISH, 0);
            EatableFish.Add(e_TYPES_OF_FISH.MIDGET_SHARK, 1);
        }
        else if (gameObject.transform.parent.gameObject.name == "Shark_3")
        {
            EatableFish.Add(e_TYPES_OF_FISH.SARDINE, 0);
            EatableFish.Add(e_TYPES_OF_FISH.BUTTER_FISH, 0);
            EatableFish.Add(e_TYPES_OF_FISH.BG_FISH, 1);
            EatableFish.Add(e_TYPES_OF_FISH.ZEE_LITTLE, 0);
            EatableFish.Add(e_TYPES_OF_FISH.STRAPPED_FISH, 0);
            EatableFish.Add(e_TYPES_OF_FISH.SALMON, 0);
            EatableFish.Add(e_TYPES_OF_FISH.STINK_FISH, 1);

            EatableFish.Add(e_TYPES_OF_FISH.BENGALINI, 1);
            EatableFish.Add(e_TYPES_OF_FISH.OCTOPUS, 0);
            EatableFish.Add(e_TYPES_OF_FISH.TUNA, 0);

            EatableFish.Add(e_TYPES_OF_FISH.SHAD_SCOLAD, 0);
            EatableFish.Add(e_TYPES_OF_FISH.BONEFISH, 0);
            EatableFish.Add(e_TYPES_OF_FISH.X_RAY, 0);
            EatableFish.Add(e_TYPES_OF_FISH.BLOWFISH, 0);
            EatableFish.Add(e_TYPES_OF_FISH.HORSE_FISH, 0);
            EatableFish.Add(e_TYPES_OF_FISH.MIDGET_SHARK, 1);
        }
        else if (gameObject.transform.parent.gameObject.name == "Shark_2")
        {
            // Shark_2 keeps only BG_FISH, STINK_FISH and BENGALINI; unlike Shark_3, it also marks
            // MIDGET_SHARK as 0.
            EatableFish.Add(e_TYPES_OF_FISH.SARDINE, 0);
            EatableFish.Add(e_TYPES_OF_FISH.BUTTER_FISH, 0);
            EatableFish.Add(e_TYPES_OF_FISH.BG_FISH, 1);
            EatableFish.Add(e_TYPES_OF_FISH.ZEE_LITTLE, 0);
            EatableFish.Add(e_TYPES_OF_FISH.STRAPPED_FISH, 0);
            EatableFish.Add(e_TYPES_OF_FISH.SALMON, 0);
            EatableFish.Add(e_TYPES_OF_FISH.STINK_FISH, 1);

            EatableFish.Add(e_TYPES_OF_FISH.BENGALINI, 1);
            EatableFish.Add(e_TYPES_OF_FISH.OCTOPUS, 0);
            EatableFish.Add(e_TYPES_OF_FISH.TUNA, 0);

            EatableFish.Add(e_TYPES_OF_FISH.SHAD_SCOLAD, 0);
            EatableFish.Add(e_TYPES_OF_FISH.BONEFISH, 0);
            EatableFish.Add(e_TYPES_OF_FISH.X_RAY, 0);
            EatableFish.Add(e_TYPES_OF_FISH.BLOWFISH, 0);
            EatableFish.Add(e_TYPES_OF_FISH.HORSE_FISH, 0);
            EatableFish.Add(e_TYPES_OF_FISH.MIDGET_SHARK, 0);
        }
        else if (gameObject.transform.parent.gameObject.name == "Shark_1")
        {
            Debug.Log("SHARK 1");
            // Shark_1 has the smallest diet: only BG_FISH and STINK_FISH are marked 1.
            EatableFish.Add(e_TYPES_OF_FISH.SARDINE, 0);
            EatableFish.Add(e_TYPES_OF_FISH.BUTTER_FISH, 0);
            EatableFish.Add(e_TYPES_OF_FISH.BG_FISH, 1);
            EatableFish.Add(e_TYPES_OF_FISH.ZEE_LITTLE, 0);
            EatableFish.Add(e_TYPES_OF_FISH.STRAPPED_FISH, 0);
            EatableFish.Add(e_TYPES_OF_FISH.SALMON, 0);
            EatableFish.Add(e_TYPES_OF_FISH.STINK_FISH, 1);

            EatableFish.Add(e_TYPES_OF_FISH.BENGALINI, 0);
            EatableFish.Add(e_TYPES_OF_FISH.OCTOPUS, 0);
            EatableFish.Add(e_TYPES_OF_FISH.TUNA, 0);

            EatableFish.Add(e_TYPES_OF_FISH.SHAD_SCOLAD, 0);
            EatableFish.Add(e_TYPES_OF_FISH.BONEFISH, 0);
            EatableFish.Add(e_TYPES_OF_FISH.X_RAY, 0);
            EatableFish.Add(e_TYPES_OF_FISH.BLOWFISH, 0);
            EatableFish.Add(e_TYPES_OF_FISH.HORSE_FISH, 0);
            EatableFish.Add(e_TYPES_OF_FISH.MIDGET_SHARK, 0);
        }
    }


    /// <summary>
    /// Damage is the attacker's health value times a per-type factor. For example, X_RAY gives 200
    /// × -5 = -1000, STRAPPED_FISH gives 100 × -1.5 = -150, and OCTOPUS gives 500 × -1 / 2 = -250.
    /// Types with no case, such as SARDINE or MIDGET_SHARK, change no health, though the hit effect
    /// still plays.
    /// </summary>
    public void DamageTaken(e_TYPES_OF_FISH enum_fishTypeDamage)    // Shark gets attacked by a fish variable :: Handler
    {
        // Feedback goes through the static reference, so it plays on whichever instance registered
        // in OnEnable; if that reference is null, this line throws.
        staticscript_sharkHdlr.HitEffect();
        float _healthDecrease;
        heathRegainValue.TryGetValue(enum_fishTypeDamage, out _healthDecrease);
        switch (enum_fishTypeDamage)
        {
            case e_TYPES_OF_FISH.MANTA:
                PlayerController.Instance.ChangePlayerHealth(_healthDecrease * -1.0f);
                break;
            case e_TYPES_OF_FISH.SWORD_FISH:
                PlayerController.Instance.ChangePlayerHealth(_healthDecrease * -1.0f);
                break;
            case e_TYPES_OF_FISH.BUTTER_FISH:
                PlayerController.Instance.ChangePlayerHealth(_healthDecrease * -1.0f);
                break;
            case e_TYPES_OF_FISH.ZEE_LITTLE:
                PlayerController.Instance.ChangePlayerHealth(_healthDecrease * -1.0f);
                break;
            // BGFISH and TUNA hits play the hit effect but leave health unchanged.
            case e_TYPES_OF_FISH.BGFISH:
                break;
            case e_TYPES_OF_FISH.TUNA:
                break;
            case e_TYPES_OF_FISH.STRAPPED_FISH:
                PlayerController.Instance.ChangePlayerHealth(_healthDecrease * -1.5f);
                break;
            case e_TYPES_OF_FISH.SALMON:
                PlayerController.Instance.ChangePlayerHealth(_healthDecrease * -1.0f);
                break;
            case e_TYPES_OF_FISH.STINK_FISH:
                PlayerController.Instance.ChangePlayerHealth(_healthDecrease * -1.0f);
                break;
            case e_TYPES_OF_FISH.BENGALINI:
                PlayerController.Instance.ChangePlayerHealth(_healthDecrease * -1.0f);
                break;
            case e_TYPES_OF_FISH.OCTOPUS:
                PlayerController.Instance.ChangePlayerHealth((_healthDecrease * -1.0f) / 2f);
                break;
            case e_TYPES_OF_FISH.BONEFISH:
                PlayerController.Instance.ChangePlayerHealth(_healthDecrease * -1.0f);
                break;
            case e_TYPES_OF_FISH.X_RAY:
                PlayerController.Instance.ChangePlayerHealth(_healthDecrease * -5.0f);
                break;
            case e_TYPES_OF_FISH.HORSE_FISH:
                PlayerController.Instance.ChangePlayerHealth(_healthDecrease * -2.0f);
                break;
            case e_TYPES_OF_FISH.BLOWFISH:
                PlayerController.Instance.ChangePlayerHealth(_healthDecrease * -3.0f);
                break;
            case e_TYPES_OF_FISH.SHAD_SCOLAD:
                PlayerController.Instance.ChangePlayerHealth(_healthDecrease * -5.0f);
                break;
            case e_TYPES_OF_FISH.NONE:
                // NONE has no health entry, so it uses a fixed 750 damage instead of the table.
                PlayerController.Instance.ChangePlayerHealth(-750.0f);
                break;
        }
    }
}

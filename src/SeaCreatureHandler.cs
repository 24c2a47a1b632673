/*
 * Configures a sea creature's base stats from inspector values when it wakes. Awake stores the
 * type and then runs AttributesSetter, which copies the inspector health, attack power and speed
 * into the inherited fields through SetAttributes. For the sardine and blue crab types it also
 * records a fear of HSERO_SHARK.
 */
using UnityEngine;
using System.Collections.Generic;

public class SeaCreatureHandler : Species{

	[SerializeField]
	public e_TYPES_OF_FISH enum_FishType;
	public float mf_health,mf_speed,mf_atkPower;
	private List<Fear> fearTypes = new List <Fear>();
	private List<Attack> attackTypes = new List<Attack>();

	void Awake(){
		// Awake runs before Start, so the attributes are in place before other components read
		// them in their own Start.
		SetFishType (enum_FishType);
		AttributesSetter ();
	}

	public void AttributesSetter() {
		// Types without a case leave the inherited attributes untouched and add no fear.
		switch (enum_FishType) {
            case e_TYPES_OF_FISH.ENEMY_LEOPARD_01:
            {
                SetAttributes(mf_health, mf_atkPower, mf_speed);
                break;
            }
            case e_TYPES_OF_FISH.ENEMY_MERO_01:
            {
                SetAttributes(mf_health, mf_atkPower, mf_speed);
                break;
            }
            case e_TYPES_OF_FISH.ANTAGONISTS_SARDINE_01:
            {
                SetAttributes(mf_health, mf_atkPower, mf_speed);
                // Each call appends a new entry, so calling AttributesSetter twice leaves
                // duplicate fears.
                fearTypes.Add(new Fear(e_TYPES_OF_FISH.HSERO_SHARK));
                break;
            }
            case e_TYPES_OF_FISH.ANTAGONISTS_SARDINE_02:
            {
                SetAttributes(mf_health, mf_atkPower, mf_speed);
                fearTypes.Add(new Fear(e_TYPES_OF_FISH.HSERO_SHARK));
                break;
            }
            case e_TYPES_OF_FISH.ANTAGONISTS_SARDINE_03:
            {
                SetAttributes(mf_health, mf_atkPower, mf_speed);
                fearTypes.Add(new Fear(e_TYPES_OF_FISH.HSERO_SHARK));
                break;
            }
            case e_TYPES_OF_FISH.ANTAGONISTS_SARDINE_04:
            {
                SetAttributes(mf_health, mf_atkPower, mf_speed);
                fearTypes.Add(new Fear(e_TYPES_OF_FISH.HSERO_SHARK));
                break;
            }
            case e_TYPES_OF_FISH.BLUE_CRAB:
            {
                SetAttributes(mf_health, mf_atkPower, mf_speed);
                fearTypes.Add(new Fear(e_TYPES_OF_FISH.HSERO_SHARK));
                break;
            }
            case e_TYPES_OF_FISH.ENEMY_LEOPARD_02:
            {
                SetAttributes(mf_health, mf_atkPower, mf_speed);
                break;
            }
            case e_TYPES_OF_FISH.ENEMY_LEOPARD_03:
            {
                SetAttributes(mf_health, mf_atkPower, mf_speed);
                break;
            }
            case e_TYPES_OF_FISH.ENEMY_PACU_03:
            {
                SetAttributes(mf_health, mf_atkPower, mf_speed);
                break;
            }
            case e_TYPES_OF_FISH.ENEMY_PACU_04:
            {
                SetAttributes(mf_health, mf_atkPower, mf_speed);
                break;
            }
		}
	}

	/// <summary>
	/// The parameters are health, attack power, then speed, which differs from the order of the
	/// inspector field declaration.
	/// </summary>
	public void SetAttributes (float _health, float _attPower, float _swimSpeed) {
		mf_maxHealth = _health;
		mf_attackPower = _attPower;
		mf_swimSpeed = _swimSpeed;
	}

	public void SetFishType (e_TYPES_OF_FISH _fishType) {
		enum_FishType = _fishType;
	}
}

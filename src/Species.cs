/*
 * Abstract base component holding health, maximum health, swim speed and attack power, plus a
 * treasure flag.
 */
using UnityEngine;

public abstract class Species : MonoBehaviour {

    [HideInInspector] public float mf_currentHealth;
    [HideInInspector] public float mf_maxHealth;
    [HideInInspector] public float mf_swimSpeed;
    [HideInInspector] public float mf_attackPower;
    public bool isTreasureSpecies;

}

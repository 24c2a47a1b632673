using UnityEngine;

/// <summary>
/// The player shark's health and the input values SharkAnimationController reads.
/// </summary>
public class PlayerController : MonoBehaviour {

	public static PlayerController Instance;

	public float mf_maxHealth = 1000f;
	public float mf_health = 1000f;

	//------------------Input
	public float f_boosterValue;
	public bool b_isPlayerBoosterEnabled;
	public float _fMoveValue;
	public float _fHorizontalInput;

	void Awake()
	{
		Instance = this;
	}

	/// <summary>
	/// Adds the amount (negative for damage) and keeps the health between 0 and the maximum.
	/// </summary>
	public void ChangePlayerHealth(float _amount)
	{
		mf_health += _amount;
		if (mf_health > mf_maxHealth)
			mf_health = mf_maxHealth;
		if (mf_health < 0f)
			mf_health = 0f;
		Debug.Log("Player health: " + mf_health);
	}
}

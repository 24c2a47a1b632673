using UnityEngine;

/// <summary>
/// Games-service ids of the ten achievements, and the check that submits those the game has earned.
/// </summary>
public class AchievementUnlocker : MonoBehaviour {

	public static AchievementUnlocker myScript;

	public const string ACH_1 = "ach_1";	// UnlockAllSharks
	public const string ACH_2 = "ach_2";	// Kill15ScubaDivers
	public const string ACH_3 = "ach_3";	// Eat500SmallFishes
	public const string ACH_4 = "ach_4";	// KillFirstScubaDiver
	public const string ACH_5 = "ach_5";	// Finish5LevelWithoutRetry
	public const string ACH_6 = "ach_6";	// world1_AllLevels
	public const string ACH_7 = "ach_7";	// Eat1BigCrab
	public const string ACH_8 = "ach_8";	// Collect150Stars
	public const string ACH_9 = "ach_9";	// Collect3Starsin40
	public const string ACH_10 = "ach_10";	// Upgrade1

	void Awake()
	{
		myScript = this;
	}

	/// <summary>
	/// Submits every achievement earned so far. The diver and fish counts come from the level's
	/// GameManager, so outside the game scene only the shark unlock is checked.
	/// </summary>
	public void CheckAch_Unlock()
	{
		if (GameManager.Instance != null)
		{
			if (GameManager.Instance.mi_scubaDiversKilled >= 1)
			{
				SubmitAchievement(eACHIEVEMENTS_STATE.KillFirstScubaDiver);
			}
			if (GameManager.Instance.mi_scubaDiversKilled >= 15)
			{
				SubmitAchievement(eACHIEVEMENTS_STATE.Kill15ScubaDivers);
			}
			if (GameManager.Instance.mi_fishesEaten >= 500)
			{
				SubmitAchievement(eACHIEVEMENTS_STATE.Eat500SmallFishes);
			}
		}
		if (PlayerPrefs.GetInt(StaticVariables._sIsSharkUnlocked) == 1)
		{
			SubmitAchievement(eACHIEVEMENTS_STATE.UnlockAllSharks);
		}
	}

	void SubmitAchievement(eACHIEVEMENTS_STATE _state)
	{
		Debug.Log("Achievement earned: " + _state);
		ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.SubmitAchievement, "", null, _state);
	}
}

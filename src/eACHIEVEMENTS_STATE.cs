/// <summary>
/// The achievements ExternalInterfaceHandler maps to AchievementUnlocker.ACH_1..ACH_10. None submits nothing.
/// </summary>
public enum eACHIEVEMENTS_STATE
{
	None,
	UnlockAllSharks,
	Kill15ScubaDivers,
	Eat500SmallFishes,
	KillFirstScubaDiver,
	Finish5LevelWithoutRetry,
	world1_AllLevels,
	Eat1BigCrab,
	Collect150Stars,
	Collect3Starsin40,
	Upgrade1
}

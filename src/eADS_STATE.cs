/// <summary>
/// Which full-screen ad ShowFullScreenAds asks for. None only logs.
/// </summary>
public enum eADS_STATE
{
	None,
	GamePlay,
	LevelComplete,
	LevelFailed,
	Menu,
	StartAdLoading
}

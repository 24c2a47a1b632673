/// <summary>
/// The game's play states; each script checks the one it acts in.
/// </summary>
public enum eGAME_STATE
{
	eNONE_STATE,
	eNORMAL_STATE,
	GAME_START,
	LEVEL_READY,
	GAME_SWIMMING,
	eGame_Running,
	ePAUSE_STATE
}

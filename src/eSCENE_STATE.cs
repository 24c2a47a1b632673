/// <summary>
/// The scene that is loaded, set by that scene's page handler when it wakes.
/// </summary>
public enum eSCENE_STATE
{
	eMENU_SCENE,
	eLEVEL_SEL_SCENE,
	GAME_SCENE
}

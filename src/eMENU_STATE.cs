/// <summary>
/// Menu and level-select states; the shop takes input only in eSHOP_MENU_STATE.
/// </summary>
public enum eMENU_STATE
{
	eNONE_STATE,
	eSHOP_MENU_STATE
}

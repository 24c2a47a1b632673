using UnityEngine;

/// <summary>
/// The level-select scene's page handler: the shop pop-up's open, close and more-games buttons.
/// </summary>
public class LevelSelectionHandler : MonoBehaviour {

	public static LevelSelectionHandler Instance;

	public MenuPopUpEffects _ShopPopUp;

	void Awake()
	{
		Instance = this;
		StaticVariables.mCurrentScene = eSCENE_STATE.eLEVEL_SEL_SCENE;
	}

	public void OnButtonClick(string _btnName)
	{
		Debug.Log("LevelSelectionHandler button: " + _btnName);
		switch (_btnName)
		{
		case "Shop":
			StartCoroutine(_ShopPopUp.OnEntryAnimation(eMENU_STATE.eSHOP_MENU_STATE));
			break;
		case "Back":
			StartCoroutine(_ShopPopUp.OnExitAnimation());
			break;
		case "More":
			ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.MoreGames);
			break;
		}
	}
}

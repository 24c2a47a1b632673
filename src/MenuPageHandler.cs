using UnityEngine;

/// <summary>
/// The menu scene's page handler: the shop pop-up's open, close and more-games buttons, and the sign-in button.
/// </summary>
public class MenuPageHandler : MonoBehaviour {

	public static MenuPageHandler Instance;

	public MenuPopUpEffects _ShopPopUp;
	public GameObject _SignInBtn;
	public GameObject _SignOutBtn;

	void Awake()
	{
		Instance = this;
		StaticVariables.mCurrentScene = eSCENE_STATE.eMENU_SCENE;
	}

	public void OnButtonClick(string _btnName)
	{
		Debug.Log("MenuPageHandler button: " + _btnName);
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

	/// <summary>
	/// Shows the sign-out button in place of the sign-in one.
	/// </summary>
	public void ChangeToSignOut()
	{
		_SignInBtn.SetActive(false);
		_SignOutBtn.SetActive(true);
	}
}

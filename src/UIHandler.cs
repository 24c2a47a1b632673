using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// The game scene's page handler: the shop pop-up's open, close and more-games buttons, and the blood
/// flash when the shark is hit.
/// </summary>
public class UIHandler : MonoBehaviour {

	public static UIHandler Instance;

	public PopUpEffects _ShopPopUp;
	public Image mImg_bloodScreen;

	void Awake()
	{
		Instance = this;
		StaticVariables.mCurrentScene = eSCENE_STATE.GAME_SCENE;
	}

	public void OnButtonClick(string _btnName)
	{
		Debug.Log("UIHandler button: " + _btnName);
		switch (_btnName)
		{
		case "Shop":
			StartCoroutine(_ShopPopUp.OnEntryAnimation(eGAME_STATE.ePAUSE_STATE));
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
	/// Flashes the screen red and fades it back out over one second.
	/// </summary>
	public void BloodScreenEffect()
	{
		mImg_bloodScreen.color = Color.red;
		mImg_bloodScreen.DOColor(new Color(1, 0, 0, 0), 1f);
	}
}

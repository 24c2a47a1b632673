/*
 * Drives a two-page shop panel. On wake it hides unlock offers the player already owns, fills the
 * price labels and shows page 1. Next and Prev slide the panel 185 units along x with iTween.
 * While the panel moves they clear the shared menu and game states, so the input guards reject
 * further clicks until OnMovementComplete restores them. Shop buttons send a purchase or video
 * request through ExternalInterfaceHandler with OnInappSuccess as the callback. That callback
 * updates the coin total or unlock keys in PlayerPrefs, hides offers now owned and closes the shop
 * through the current scene's handler.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopPageHandler : MonoBehaviour {

	
	/// <summary>
	/// Panel moved by the page buttons; page 1 sits at anchored x = 0 and page 2 at x = -185.
	/// </summary>
	public GameObject _MovePanelBase;
	public GameObject _PrevButton;
	public GameObject _NextButton;
	/// <summary>
	/// Offer buttons that are deactivated once the matching PlayerPrefs flags show the purchase is
	/// owned; this class never reactivates them.
	/// </summary>
	public GameObject _UnlockLevels;
	public GameObject _UnlockShark;
	public GameObject _UnlockSharkAndLevels;
	/// <summary>
	/// Price labels filled by array index from ExternalInterfaceHandler; index 0 is then
	/// overwritten with fixed text.
	/// </summary>
	public Text[] _Cost;
	/// <summary>
	/// Page shown, 1 or 2; it is set before the slide starts, so the arrows match the destination
	/// once OnMovementComplete runs.
	/// </summary>
	private int selectedPage = 1;

    void Awake()
    {
        // The unlock checks run before the panel reset so owned offers are already hidden, and the
        // combined check relies on flags the first two may have just written.
        CheckForLevelsUnlock();
        CheckForSharkUnlock();
        CheckForSharkAndLevelsUnlock();
        SetPositionOnStart();
    }

    void SetPositionOnStart()
    {
        SetCoinValues();
        // Putting the panel at zero brings page 1 into view, matching selectedPage's starting
        // value of 1.
        _MovePanelBase.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
        SetVisibiltiyOfNextAndPrevious();
    }

    void SetCoinValues()
    {
        for (int i = 0; i < _Cost.Length; i++)
        {
            // Each label asks the external interface for the text belonging to its own index.
            _Cost[i].text = ExternalInterfaceHandler.Instance.getStringForBuyButtons(i);
        }
        // The first label always shows this fixed text instead of the value fetched in the loop.
        _Cost[0].text = "Watch Video";
    }

	void SetVisibiltiyOfNextAndPrevious()
	{
        // Only two pages exist: page 1 shows only Next, and any other value shows only Prev.
        if (selectedPage == 1)
		{
			_PrevButton.SetActive(false);
			_NextButton.SetActive(true);
		}
		else
		{
			_PrevButton.SetActive(true);
			_NextButton.SetActive(false);
		}
	}

	public void onNextClick()
	{
        // In the menu and level-select scenes, clicks count only while the shop menu state is
        // active; this also blocks clicks during a slide, because the states are cleared below.
        if ((StaticVariables.mCurrentScene == eSCENE_STATE.eMENU_SCENE || StaticVariables.mCurrentScene == eSCENE_STATE.eLEVEL_SEL_SCENE) && StaticVariables.mMenuState != eMENU_STATE.eSHOP_MENU_STATE)
        {
            return;
        }
        // In the game scene the shop reacts only while paused; scenes other than these three pass
        // both checks.
        if (StaticVariables.mGameState != eGAME_STATE.ePAUSE_STATE && StaticVariables.mCurrentScene == eSCENE_STATE.GAME_SCENE)
        {
            return;
        } 
        // Clearing both states makes every guarded handler here return early during the 0.5 s
        // tween; OnMovementComplete sets the state back.
        StaticVariables.mMenuState = eMENU_STATE.eNONE_STATE;
        StaticVariables.mGameState = eGAME_STATE.eNONE_STATE;
       
        selectedPage = 2;
		// Moving by -185 brings page 2 into view, and OnPrevClick's +185 undoes it. MoveBy is
		// relative to the current position, so only the guards stop repeated clicks from stacking
		// offsets.
		float distance = 185f;
        // iTween calls OnMovementComplete on this GameObject when the move finishes.
        iTween.MoveBy(_MovePanelBase, iTween.Hash("x", -distance, "time", 0.5f, "easetype", iTween.EaseType.linear, "oncomplete", "OnMovementComplete", "oncompletetarget", this.gameObject));
    }

	public void OnPrevClick()
	{
        if ((StaticVariables.mCurrentScene == eSCENE_STATE.eMENU_SCENE || StaticVariables.mCurrentScene == eSCENE_STATE.eLEVEL_SEL_SCENE) && StaticVariables.mMenuState != eMENU_STATE.eSHOP_MENU_STATE)
        {
            return;
        }
        if (StaticVariables.mGameState != eGAME_STATE.ePAUSE_STATE && StaticVariables.mCurrentScene == eSCENE_STATE.GAME_SCENE)
        {
            return;
        }
        StaticVariables.mMenuState = eMENU_STATE.eNONE_STATE;
        StaticVariables.mGameState = eGAME_STATE.eNONE_STATE;
       
        // This mirrors onNextClick: it returns to page 1 by moving +185.
        selectedPage = 1;
		float distance = 185f;
        iTween.MoveBy(_MovePanelBase, iTween.Hash("x", distance, "time", 0.5f, "easetype", iTween.EaseType.linear, "oncomplete", "OnMovementComplete", "oncompletetarget", this.gameObject));
	}

	public void OnMovementComplete()
	{
        // Restores the state cleared when the slide started: the shop menu state in menu scenes
        // and the pause state in the game scene; in any other scene neither is changed.
        if (StaticVariables.mCurrentScene == eSCENE_STATE.eMENU_SCENE || StaticVariables.mCurrentScene == eSCENE_STATE.eLEVEL_SEL_SCENE)
        {
            StaticVariables.mMenuState = eMENU_STATE.eSHOP_MENU_STATE;
        }
        else if (StaticVariables.mCurrentScene == eSCENE_STATE.GAME_SCENE)
        {
            StaticVariables.mGameState = eGAME_STATE.ePAUSE_STATE;
        }      
        SetVisibiltiyOfNextAndPrevious();
	}


	/// <summary>
	/// ShopID comes from the button: 1 requests a video ad, 2 to 7 the coin pack of the same
	/// number, and 8 to 10 the level, shark and combined unlocks; any other value does nothing. The
	/// guards are the same as in the page-slide handlers.
	/// </summary>
	public void OnShopButtonClick(int ShopID)
	{
        
        if ((StaticVariables.mCurrentScene == eSCENE_STATE.eMENU_SCENE || StaticVariables.mCurrentScene == eSCENE_STATE.eLEVEL_SEL_SCENE) && StaticVariables.mMenuState != eMENU_STATE.eSHOP_MENU_STATE)
        {
            return;
        }
        if (StaticVariables.mGameState != eGAME_STATE.ePAUSE_STATE && StaticVariables.mCurrentScene == eSCENE_STATE.GAME_SCENE)
        {
            return;
        }

        switch (ShopID)
		{
		case 1:
                SoundHanlder.Instance.PlayButtonClick();
                // The video request passes "0" as its string argument, while the paid items pass
                // an empty string; each call hands over OnInappSuccess as the result callback.
                ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.VideoAd, "0", OnInappSuccess, eACHIEVEMENTS_STATE.None, eADS_STATE.None);
			break;
		case 2:
                SoundHanlder.Instance.PlayButtonClick();
                ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.CoinPack2, string.Empty, OnInappSuccess, eACHIEVEMENTS_STATE.None, eADS_STATE.None);
			break;
		case 3:
                SoundHanlder.Instance.PlayButtonClick();
                ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.CoinPack3, string.Empty, OnInappSuccess, eACHIEVEMENTS_STATE.None, eADS_STATE.None);
			break;
		case 4:
                SoundHanlder.Instance.PlayButtonClick();
                ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.CoinPack4, string.Empty, OnInappSuccess, eACHIEVEMENTS_STATE.None, eADS_STATE.None);
			break;
		case 5:
                SoundHanlder.Instance.PlayButtonClick();
                ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.CoinPack5, string.Empty, OnInappSuccess, eACHIEVEMENTS_STATE.None, eADS_STATE.None);
			break;
		case 6:
                SoundHanlder.Instance.PlayButtonClick();
                ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.CoinPack6, string.Empty, OnInappSuccess, eACHIEVEMENTS_STATE.None, eADS_STATE.None);
			break;
		case 7:
                SoundHanlder.Instance.PlayButtonClick();
                ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.CoinPack7, string.Empty, OnInappSuccess, eACHIEVEMENTS_STATE.None, eADS_STATE.None);
			break;
		case 8:
                SoundHanlder.Instance.PlayButtonClick();
                ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.UnlockAllLevels, string.Empty, OnInappSuccess, eACHIEVEMENTS_STATE.None, eADS_STATE.None);
			break;
		case 9:
                SoundHanlder.Instance.PlayButtonClick();
                ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.UnlockAllSharks, string.Empty, OnInappSuccess, eACHIEVEMENTS_STATE.None, eADS_STATE.None);
			break;
		case 10:
                SoundHanlder.Instance.PlayButtonClick();
                ExternalInterfaceHandler.Instance.OnExternalCallFromGame(eBUTTON_CALL_STATE.UnlockAllLevels_Sharks, string.Empty, OnInappSuccess, eACHIEVEMENTS_STATE.None, eADS_STATE.None);
			break;
		}

	}



    /// <summary>
    /// Applies the reward for the state passed back by the external interface. The coin total is
    /// read first and written back after the switch in every case, so unlock purchases store it
    /// unchanged. For example, a total of 100 with _iShop2Coin at 500 saves 600 for CoinPack2.
    /// </summary>
    private void OnInappSuccess(eBUTTON_CALL_STATE mState, string state)
	{
        
		int _t = PlayerPrefs.GetInt (StaticVariables._sTotalCoins);
        switch (mState)
        {
			// CoinPack1 and VideoAd both grant the first pack's amount.
			case eBUTTON_CALL_STATE.CoinPack1:
				case eBUTTON_CALL_STATE.VideoAd:
                _t += StaticVariables._iShop1Coin;
                break;
            case eBUTTON_CALL_STATE.CoinPack2:
                _t += StaticVariables._iShop2Coin;
                break;
            case eBUTTON_CALL_STATE.CoinPack3:
                _t += StaticVariables._iShop3Coin;
                break;
            case eBUTTON_CALL_STATE.CoinPack4:
                _t += StaticVariables._iShop4Coin;
                break;
            case eBUTTON_CALL_STATE.CoinPack5:
                _t += StaticVariables._iShop5Coin;
                break;
            case eBUTTON_CALL_STATE.CoinPack6:
                _t += StaticVariables._iShop6Coin;
                break;
            case eBUTTON_CALL_STATE.CoinPack7:
                _t += StaticVariables._iShop7Coin;
                break;
            case eBUTTON_CALL_STATE.UnlockAllLevels:
                // Marks every world unlocked, then sets each world's level count to the full
                // total. Keys are the prefix with the world number appended, for worlds 1 to
                // _iTotalWorlds inclusive (prefix + 1, prefix + 2, and so on).
                PlayerPrefs.SetInt(StaticVariables._sUnlockedWorld, StaticVariables._iTotalWorlds);
                string wrldName = string.Empty;
                for (int i = 1; i <= StaticVariables._iTotalWorlds; i++)
                {
                    wrldName = StaticVariables._sUnlockedLevelsInWorld + i;
                    PlayerPrefs.SetInt(wrldName, StaticVariables._iTotalLevels);
                }
                break;
            case eBUTTON_CALL_STATE.UnlockAllSharks:
                // Stores the exact string that CheckForSharkUnlock compares against, so the
                // recheck below sets the shark flag.
                PlayerPrefs.SetString(StaticVariables._sSharkUnlockVal, "1111100000");
                break;
            // Performs both the shark branch and the level branch above.
            case eBUTTON_CALL_STATE.UnlockAllLevels_Sharks:
                PlayerPrefs.SetString(StaticVariables._sSharkUnlockVal, "1111100000");
                PlayerPrefs.SetInt(StaticVariables._sUnlockedWorld, StaticVariables._iTotalWorlds);
                string wrldName_s = string.Empty;
                for (int i = 1; i <= StaticVariables._iTotalWorlds; i++)
                {
                    wrldName_s = StaticVariables._sUnlockedLevelsInWorld + i;
                    PlayerPrefs.SetInt(wrldName_s, StaticVariables._iTotalLevels);
                }
                break;
        }
		PlayerPrefs.SetInt (StaticVariables._sTotalCoins, _t);
        // The rechecks hide the offers just bought; the shop is then closed through the current
        // scene's handler.
        CheckForLevelsUnlock();
        CheckForSharkUnlock();
        CheckForSharkAndLevelsUnlock();
		OnCloseClick ();
	}



	/// <summary>
	/// Sends "Back" to the handler of the current scene; in any other scene nothing happens.
	/// </summary>
	public void OnCloseClick()
	{
        if (StaticVariables.mCurrentScene == eSCENE_STATE.eMENU_SCENE)
        {
            MenuPageHandler.Instance.OnButtonClick("Back");
        }
        else if (StaticVariables.mCurrentScene == eSCENE_STATE.eLEVEL_SEL_SCENE)
        {
            LevelSelectionHandler.Instance.OnButtonClick("Back");
        }
        else if (StaticVariables.mCurrentScene == eSCENE_STATE.GAME_SCENE)
        {
            UIHandler.Instance.OnButtonClick("Back");
        }
    }
    /// <summary>
    /// Uses the same scene dispatch as OnCloseClick, with "More" as the command.
    /// </summary>
    public void OnMoreGamesClick()
    {
        if (StaticVariables.mCurrentScene == eSCENE_STATE.eMENU_SCENE)
        {
            MenuPageHandler.Instance.OnButtonClick("More");
        }
        else if (StaticVariables.mCurrentScene == eSCENE_STATE.eLEVEL_SEL_SCENE)
        {
            LevelSelectionHandler.Instance.OnButtonClick("More");
        }
        else if (StaticVariables.mCurrentScene == eSCENE_STATE.GAME_SCENE)
        {
            UIHandler.Instance.OnButtonClick("More");
        }
    }

    /// <summary>
    /// Sets the levels flag when world 2's stored level count reaches the full level total; no
    /// other world is checked. Nothing here clears the flag, and once it is 1 the offer is hidden.
    /// </summary>
    void CheckForLevelsUnlock()
    {
        if (PlayerPrefs.GetInt(StaticVariables._sUnlockedLevelsInWorld + 2) >= StaticVariables._iTotalLevels)
        {
            PlayerPrefs.SetInt(StaticVariables._sIsLevelsUnlocked, 1);
        }
        // Logs the stored level counts for worlds 1 and 2.
        Debug.Log("CheckForLevelsUnlock"+PlayerPrefs.GetInt(StaticVariables._sUnlockedLevelsInWorld + 1) + ":::::" + PlayerPrefs.GetInt(StaticVariables._sUnlockedLevelsInWorld+2));

        if (PlayerPrefs.GetInt(StaticVariables._sIsLevelsUnlocked) == 1)
        {
            _UnlockLevels.SetActive(false);
        }
    }

    void CheckForSharkUnlock(){

        // Only an exact string match sets the flag; any other stored value leaves it as it was.
        if (PlayerPrefs.GetString(StaticVariables._sSharkUnlockVal) == "1111100000"){
            PlayerPrefs.SetInt (StaticVariables._sIsSharkUnlocked, 1);
        }

        if (PlayerPrefs.GetInt (StaticVariables._sIsSharkUnlocked) == 1) {
            _UnlockShark.SetActive(false);
        }
    }

    void CheckForSharkAndLevelsUnlock()
    {
        // Reads the flags written by the two checks above, so it has to run after them.
        if (PlayerPrefs.GetInt(StaticVariables._sIsLevelsUnlocked) == 1 && PlayerPrefs.GetInt(StaticVariables._sIsSharkUnlocked) == 1)
        {
            _UnlockSharkAndLevels.SetActive(false);
        }
    }
}

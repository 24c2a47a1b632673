/*
 * Routes game UI requests to the right service. OnExternalCallFromGame takes a button state plus
 * optional data, callback, achievement and ad state. It stores the callback, data and state, then
 * dispatches to AdsManager1, BtnAct_AdsRelated, PlayGameServicesHandler, NativePopUp or the
 * purchase flow. Results come back later through OnReturn, which passes the remembered button
 * state to the stored callback. A new request made before OnReturn therefore replaces the earlier
 * callback. Achievements are mapped from enum values to AchievementUnlocker IDs, and purchases
 * from button states to product indexes.
 */
using UnityEngine;

public class ExternalInterfaceHandler : MonoBehaviour {

	/// <summary>
	/// Receives the button state being reported and a status string.
	/// </summary>
	public delegate void ExternalInterfaceCallBack(eBUTTON_CALL_STATE _btnState,string _status);
	/// <summary>
	/// Overwritten by every OnExternalCallFromGame, with null when no callback is given, so only
	/// the latest requester hears OnReturn.
	/// </summary>
	public ExternalInterfaceCallBack OnInterfaceCallback;

	/// <summary>
	/// Remembered so that OnReturn called without a state reports the request that started the
	/// flow. The native unlock cases rewrite it to the matching store state.
	/// </summary>
	private eBUTTON_CALL_STATE mButtonState;
	private static ExternalInterfaceHandler mInstance = null;
	
	/// <summary>
	/// Lazy singleton: the first access creates a GameObject that survives scene loads and adds
	/// this component to it. Later accesses return that same component, because mInstance is
	/// assigned only here.
	/// </summary>
	public static ExternalInterfaceHandler Instance
	{
		get
		{
			if (mInstance == null)
			{
				GameObject go = new GameObject ();
				go.name = "ExternalInterfaceHandler";
				DontDestroyOnLoad (go);
				go.AddComponent<ExternalInterfaceHandler>();
				mInstance = go.GetComponent<ExternalInterfaceHandler>();
			}
			
			return mInstance;
		}
	}	

	private bool isTesting;

	/// <summary>
	/// Copied from StaticVariables._iCurrentLevel when a full-screen ad is requested, then passed
	/// to the AdsManager1 ad methods.
	/// </summary>
	private int AdLevelNo;
	private string _status = string.Empty;
	private string[] _AchievementIDs = new string[]{};
	string[] _inAppCost = new string[]{"Rz 123","Rs 254","Rs 100.00","Rs 200.00","Rs 300.00","Rs 1,234.00","Rs 6,543.21","Rs 199.33","Rs 599.33","Rs 5990.33"};	

	/// <summary>
	/// Every argument after the button state is optional: empty data, no callback, no achievement,
	/// no ad state.
	/// </summary>
	public void OnExternalCallFromGame(eBUTTON_CALL_STATE _touchState, string _dataToPass = "",ExternalInterfaceCallBack onCallBack = null,eACHIEVEMENTS_STATE _achievementId = eACHIEVEMENTS_STATE.None,eADS_STATE mAdsState = eADS_STATE.None)
	{
		OnInterfaceCallback = onCallBack;
		_status = _dataToPass;
		mButtonState = _touchState;

        // The share flags are reset on every request, and only Share_Content sets isContentShare
        // again.
        StaticVariables.b_IsMenuPageShare =false;
		StaticVariables.isContentShare = false;
		switch (_touchState)
		{
	 
		case eBUTTON_CALL_STATE.None:
			print ("Test call");
		break;		
		//------------------User accounts
		//===========================       Button State :: FirstTimeSignIn----Button Call ::: Authentication     ============================
		//===========================       Button State :: SignIn----Button Call ::: Authentication     ============================
		case eBUTTON_CALL_STATE.FirstTimeSignIn:
			print ("Sign in");
			GP_Authentication();
		break;		
		case eBUTTON_CALL_STATE.SignIn:
			print ("Sign in");
				GP_SignIn();
			break;	
		//===========================       Button State :: Sign Out----Button Call ::: SignOut     ============================
		case eBUTTON_CALL_STATE.SignOut:
			print ("Sign out");
			break;
				
		//------------------MENU----Rating Btn
		//===========================       Button State :: RateIt----Button Call ::: RateIt     ============================
	    case eBUTTON_CALL_STATE.Rateit:
	    	Application.OpenURL ("market://details?id=com.example.sharksimulatormegalodon");
            break;
			
		//===========================       Button State :: ShowAchievement----Button Call ::: Show in PlayService     ============================
		case eBUTTON_CALL_STATE.ShowAchievement:
			ShowAchievements();
			break;		
		//===========================       Button State :: ShowLeaderboard----Button Call ::: Show in PlayService     ============================
		case eBUTTON_CALL_STATE.ShowLeaderboard:
			ShowLeaderboard();
			break;			
		
		//===========================       Button State :: Share This Game----Button Call ::: Share     ============================
		case eBUTTON_CALL_STATE.ShareIt:
			BtnAct_AdsRelated.myScript.Call_Share ();
			break;		
				
		//===========================       Button State :: FB Connect----Button Call ::: FB Login Dialog Window     ============================
		case eBUTTON_CALL_STATE.FBConnect:
			BtnAct_AdsRelated.myScript.Call_FBWithOutId();
			break;	
		//===========================       Button State :: FB Share----Button Call ::: Content Share     ============================
		case eBUTTON_CALL_STATE.Share_Content:
			StaticVariables.isContentShare = true;
			BtnAct_AdsRelated.myScript.Call_FbShare();
			break;	
		//===========================       Button State :: FB Share Menu Only----Button Call ::: Content Share     ============================
		case eBUTTON_CALL_STATE.FBShare:
			BtnAct_AdsRelated.myScript.Call_FbShare();
			break;	
		//===========================       Button State :: AdShowPage ----Button Call ::: MoreGames     ============================
		case eBUTTON_CALL_STATE.MoreGames:
			BtnAct_AdsRelated.myScript.Call_MoreGames();
			break;	
		//===========================       Button State :: PromoCode ----Button Call ::: Promocode     ============================
		case eBUTTON_CALL_STATE.PromoCode:
			BtnAct_AdsRelated.myScript.Call_Promo();
			Debug.Log ("Promo Code");
			break;	
		//===========================       Button State :: FeedBack----Button Call ::: Feedback     ============================
		case eBUTTON_CALL_STATE.FeedBack:
			BtnAct_AdsRelated.myScript.Call_Feedback();
			break;	
		//===========================       Button State :: FBLike----Button Call ::: FBLike     ============================
		case eBUTTON_CALL_STATE.FBLike:
			BtnAct_AdsRelated.myScript.Call_Like();
			break;	
		
		//===========================       Button State :: Show GPlus----Button Call ::: Show GPlus     ============================
		case eBUTTON_CALL_STATE.ShowGPlus:
			break;	
		//===========================       Button State :: Hide GPlus----Button Call ::: Hide GPlus     ============================
		case eBUTTON_CALL_STATE.HideGPlus:
			break;	


		
		/// <summary>
		/// --------------------------------------------------------MENU END------------------------------------------------------------
		/// </summary>
		
		
		
		/// <summary>
		/// --------------------------------------------------------ADS SCRIPT START------------------------------------------------------------
		/// </summary>
			

		
		//===========================       Button State :: showing full screen ad ----Button Call ::: None     ============================

			
		case eBUTTON_CALL_STATE.ShowFullScreenAds:
			// mAdsState selects the ad, and None and StartAdLoading only log. For example,
			// LevelFailed goes through LF_AD to AdsManager1.LevelFailAd(AdLevelNo), which on
			// Android sets the LevelFail status after levelFailAdDelay.
			AdLevelNo = StaticVariables._iCurrentLevel;
			if(mAdsState == eADS_STATE.None)
			{
				Debug.Log("No Ads");
			}
			else if(mAdsState == eADS_STATE.GamePlay)
			{
				InGame_Ad_INT();
			}
			else if(mAdsState == eADS_STATE.LevelComplete)
			{
				LC_AD();
			}
			else if(mAdsState == eADS_STATE.Menu)
			{
				Menu_Ad_INT();
			}
			else if(mAdsState == eADS_STATE.LevelFailed)
			{
				LF_AD();
			}
			else if(mAdsState == eADS_STATE.StartAdLoading)
			{
				LoadAd();
			}

			break;	

		/// <summary>
		/// --------------------------------------------------------ADS SCRIPT END------------------------------------------------------------
		/// </summary>

		//===========================       Button State :: Exit ----Button Call ::: Quit     ============================
		case eBUTTON_CALL_STATE.Exit:
			Application.Quit ();
			break;			

		/// <summary>
		/// --------------------------------------------------------Leaderboard and Achievements START------------------------------------------------------------
		/// </summary>
		//===========================       Button State :: Submit Score ----Button Call ::: Leaderboard Submit score     ============================
		case eBUTTON_CALL_STATE.SubmitScore:
			// TryParse sets mScore to 0 when the data is not an integer, so "1500" pushes 1500 and
			// "abc" pushes 0. The printed value is TryParse's success flag, not the score.
			int mScore = 0;
			print("Score To Submit  : "+System.Int32.TryParse (_dataToPass, out mScore));
			AdsManager1.myScript.PushLeaderBoardScore(mScore);
			break;	
		//===========================       Button State :: Submit Achievement----Button Call ::: Submitting Achievement     ============================
		case eBUTTON_CALL_STATE.SubmitAchievement:
			submitAchievementCall(_achievementId);
			break;	
		/// <summary>
		/// --------------------------------------------------------InApp Start------------------------------------------------------------
		/// </summary>
		//===========================       Button State :: Unlock ALL----Button Call ::: Unlock ALL     ============================
		case eBUTTON_CALL_STATE.RemoveAds:
			break;	
		case eBUTTON_CALL_STATE.UnlockAllLevels:
			// Each string is a product index that OnInAppClick parses back to an int for the
			// purchaser. Coin packs use 0 to 6, levels 7, sharks 8 and both 9.
			OnInAppClick("7");// for levels only
			break;	
		case eBUTTON_CALL_STATE.UnlockAllSharks:
			OnInAppClick("8");// for sharks only
			break;	
		case eBUTTON_CALL_STATE.UnlockAllArrows:
			break;	
		case eBUTTON_CALL_STATE.UnlockAllLevels_Sharks:
			OnInAppClick("9");// for both
			break;	
			
			//--------In App purchase------
		case eBUTTON_CALL_STATE.CoinPack1:
			OnInAppClick("0");
			break;	
			
		case eBUTTON_CALL_STATE.CoinPack2:
			OnInAppClick("1");
			break;
			
		case eBUTTON_CALL_STATE.CoinPack3:
			OnInAppClick("2");
			break;
		case eBUTTON_CALL_STATE.CoinPack4:
			OnInAppClick("3");
			break;
		case eBUTTON_CALL_STATE.CoinPack5:
			OnInAppClick("4");
			break;	
		case eBUTTON_CALL_STATE.CoinPack6:
			OnInAppClick("5");
			break;	
		case eBUTTON_CALL_STATE.CoinPack7:
			OnInAppClick("6");
			break;	
		case eBUTTON_CALL_STATE.UnlockArrows_Native:
			// The native unlock states switch mButtonState to the matching store state, so a later
			// OnReturn reports, for example, UnlockAllSharks. The arrows case only switches the
			// state and opens no popup.
			mButtonState = eBUTTON_CALL_STATE.UnlockAllArrows;
			break;	
		case eBUTTON_CALL_STATE.UnlockSharks_Native:
			mButtonState = eBUTTON_CALL_STATE.UnlockAllSharks;
			UnlockSharkNative ();
			break;	
		case eBUTTON_CALL_STATE.UnlockLevels_Native:
			mButtonState = eBUTTON_CALL_STATE.UnlockAllLevels;
			UnlockLevelsNative ();
			break;	
		/// <summary>
		/// --------------------------------------------------------InApp End------------------------------------------------------------
		/// </summary>
		//===========================       Button State :: VideoAd----Button Call ::: Reward Video     ============================
		case eBUTTON_CALL_STATE.VideoAd:
			// Here _dataToPass must hold a number from 0 to 5. int.Parse throws FormatException on
			// the default empty string or any non-numeric text.
			BtnAct_AdsRelated.myScript.Call_RewardVideo(int.Parse(_dataToPass));
			break;
		//===========================       Button State :: Rate_Native----Button Call ::: Rate Now     ============================

		case eBUTTON_CALL_STATE.Rate_Native:
			RateNative();
			break;
		//===========================       Button State :: Share_Native----Button Call ::: Share     ============================

		case eBUTTON_CALL_STATE.Share_Native:
			ShareNative();
			break;
	}
	
	}

	void submitAchievementCall(eACHIEVEMENTS_STATE _state)
	{		
		// An empty ID means nothing is submitted, which is what happens for None and any state not
		// listed below.
		string mCallId = string.Empty;
		switch (_state) {
		case eACHIEVEMENTS_STATE.UnlockAllSharks:
			mCallId = AchievementUnlocker.ACH_1;
			break;
		case eACHIEVEMENTS_STATE.Kill15ScubaDivers:
			mCallId = AchievementUnlocker.ACH_2;
			break;
		case eACHIEVEMENTS_STATE.Eat500SmallFishes:
			mCallId = AchievementUnlocker.ACH_3;
			break;
		case eACHIEVEMENTS_STATE.KillFirstScubaDiver:
			mCallId = AchievementUnlocker.ACH_4;
			break;
		case eACHIEVEMENTS_STATE.Finish5LevelWithoutRetry:
			mCallId = AchievementUnlocker.ACH_5;
			break;
		case eACHIEVEMENTS_STATE.world1_AllLevels:
			mCallId = AchievementUnlocker.ACH_6;
			break;
		case eACHIEVEMENTS_STATE.Eat1BigCrab:
			mCallId = AchievementUnlocker.ACH_7;
			break;
		case eACHIEVEMENTS_STATE.Collect150Stars:
			mCallId = AchievementUnlocker.ACH_8;
			break;
		case eACHIEVEMENTS_STATE.Collect3Starsin40:
			mCallId = AchievementUnlocker.ACH_9;
			break;
		case eACHIEVEMENTS_STATE.Upgrade1:
			mCallId = AchievementUnlocker.ACH_10;
			break;
		}
		if(mCallId != string.Empty){
			print("Submit achievemetn call "+mCallId);
			PlayGameServicesHandler.Instance.UnlockAchievement(mCallId);
		}
		
	}

	//===========================       In App Purchase Methods      ============================

	void OnInAppClick(string _InAppID)
	{
		// The index goes through BtnAct_AdsRelated.Puchase_Check to Purchaser.BuyProductID.
		BtnAct_AdsRelated.myScript.Puchase_Check(int.Parse(_InAppID));
	}

	/// <summary>
	/// An explicit state overrides the remembered one, and None falls back to it. The status comes
	/// from the argument, not the _status field. For example, buying CoinPack1 ends in
	/// InAppPacks_Succes, which calls OnReturn(), and the callback then receives (CoinPack1, "").
	/// </summary>
	public void OnReturn(eBUTTON_CALL_STATE mState = eBUTTON_CALL_STATE.None,string _status = "")
	{
		if(mState == eBUTTON_CALL_STATE.None)
			mState = mButtonState;
		if(OnInterfaceCallback != null)
		{
			OnInterfaceCallback(mState,_status);
		}
		// After the callback runs, an FBConnect return also opens the reward share popup when
		// AdsManager reports IsShared.
		if(mState == eBUTTON_CALL_STATE.FBConnect)
		{
			if(AdsManager.Instance.IsShared)
			{
			FBShare_OnLogin();
			}
		}
	}
	//===========================       getting string ( buy / owned ) for buttons      ============================

	public string getStringForBuyButtons(int buttonId)
	{
		// PlayerPrefs stores a label under each product's id and falls back to "Buy" when none is
		// saved. buttonId must be a valid index into productIds.
		return PlayerPrefs.GetString(AdsManager.Instance.productIds[buttonId].id,"Buy");
	}

	#region Ad Calling
	
	void LC_AD()
	{
		Debug.Log ("AD LEVEL COMPLETE");
		AdsManager1.myScript.LevelCompAd(AdLevelNo);	
	}
	void LF_AD()
	{
		Debug.Log ("AD LEVEL FAILED");
		AdsManager1.myScript.LevelFailAd(AdLevelNo);	
	}
	void LoadAd()
	{
		Debug.Log ("Load AD -- ");
	}
	public void InGame_Ad_INT()
	{
		Debug.Log ("AD INGAME");
		AdsManager1.myScript.IngameAd(AdLevelNo);
	}


	public void Menu_Ad_INT()
	{
		Debug.Log ("AD MENU");
		AdsManager1.myScript.MenuAd(AdLevelNo);	
	}

	public void StartAdsFromLEvelSelection()
	{
	}

	#endregion
		#region With Delay

	/// <summary>
	/// These delayed helpers skip the Android check that AdsManager1's ad methods apply.
	/// </summary>
	void LC_AD_WITH_DELAY()
	{
		AdsManager.Instance.SetStatusWithDelay(ReachedPage.LevelComplete,AdsManager.Instance.levelCompleteAdDelay);
	}
	
	void LF_AD_WITH_DELAY()
	{
		AdsManager.Instance.SetStatusWithDelay(ReachedPage.LevelFail,AdsManager.Instance.levelFailAdDelay);
	}
	
	#endregion
	//===========================       Achievements and Leaderboard Methods      ============================

	public void GP_SignIn()
	{
		Debug.Log ("*** SIGN IN BTN __");
		BtnAct_AdsRelated.myScript.Call_Authenticate();

		// Checked right after the toggle call, so the sign-out texture is applied only if the
		// player counts as signed in at that moment.
		if(PlayGameServicesHandler.Instance.IsSignedIn())
		{
			CheckSignInTexture("Out");
		}
	}

	public void CheckSignInTexture(string bb = "null")
	{
		// Acts only when the loaded scene is MenuScene, and changes nothing in other scenes.
		if(Application.loadedLevelName == "MenuScene")
		{
			MenuPageHandler.Instance.ChangeToSignOut();
		}

	}

	public void GP_Authentication()
	{		
		// AdsManager1 tries sign-in only when its first-run prefs key is missing, so repeated
		// calls after that do nothing.
		AdsManager1.myScript.GP_Authentication();
	}
	public void OnEnable()
	{
	}
	void HandleauthenticationFailedEvent (string obj)
	{
		Debug .Log ("Authentication failed :: "+obj);
	}
	
	
	void OnDisable()
	{
	}
	
	void userSignedOutEvent()
	{
		// A sign-out refreshes the menu sign-in button through the same scene check.
		CheckSignInTexture("Out");
	}
	
	void HandleauthenticationSucceededEvent (string obj)
	{
	}
	

	
	void ShowAchievements()
	{
		PlayGameServicesHandler.Instance.ShowAcheivements();
	}
	
	void ShowLeaderboard()
	{
		PlayGameServicesHandler.Instance.ShowLeaderBoard();
	}

	//===========================       Rate Us/ Share Native Panel Methods      ============================

	void RateNative()
	{
		Debug.Log ("Native Rate :");
		// Shown on request, without the Is_Rated check that AdsManager1.CallRateAfterDelay
		// applies.
		NativePopUp.myScript.Show_Rate1();
	}

	void ShareNative()
	{
		NativePopUp.myScript.Show_Share();
	}

	void FBShare_OnLogin()
	{
		// Reached from OnReturn for FBConnect once sharing has been recorded.
		NativePopUp.myScript.Show_FBRewardShare();
	}

		#region Unlock All	
	
	void UnlockLevelsNative (){						
		// These popups are opened after mButtonState has been switched to the matching store
		// state, so their results report that state.
		NativePopUp.myScript.UnLockAllLevels();
	}	
	void UnlockSharkNative (){						
		NativePopUp.myScript.UnLockAllSharks();
	}	
#endregion
}

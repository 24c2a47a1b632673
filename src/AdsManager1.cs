/*
 * Keeps one persistent MonoBehaviour that passes game events on to the ad, leaderboard, sign-in
 * and store-return handlers. Awake stores the instance in the static myScript and keeps its
 * GameObject across scene loads, so ExternalInterfaceHandler can reach it from any scene. The ad
 * methods act only on Android. They record the level and tell AdsManager.Instance which page was
 * reached, at once for menu and in-game, or after AdsManager's configured delay for level complete
 * and level fail. Purchase and unlock methods just call ExternalInterfaceHandler.OnReturn, so the
 * callback from the latest request runs.
 */
using UnityEngine;

public class AdsManager1 : MonoBehaviour 
{

	private int LevelCount;

	public static AdsManager1 myScript;
	
	void Awake()
	{
		// Each Awake replaces the static reference, so calls through myScript go to whichever
		// AdsManager1 woke last.
		myScript = this;
		// Surviving scene loads keeps the object behind myScript alive after the scene that
		// created it is unloaded.
		DontDestroyOnLoad(gameObject);

	}
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	public void Call_MenuAdStuff(int CurrentLevel)
	{
		
	}
	public void MenuAd(int CurrentLevel)
	{
		// On any other platform the call does nothing, and LevelCount is not updated either.
		if(Application.platform == RuntimePlatform.Android)
		{
			LevelCount  = CurrentLevel;
			AdsManager.Instance.SetStatus(ReachedPage.Menu);
		}
	}
	public void IngameAd(int CurrentLevel)
	{
		if(Application.platform == RuntimePlatform.Android)
		{
			LevelCount  = CurrentLevel;
			AdsManager.Instance.SetStatus(ReachedPage.InGame);
		}
	}
	public void LevelCompAd(int CurrentLevel)
	{
		if(Application.platform == RuntimePlatform.Android)
		{
			LevelCount  = CurrentLevel;
			// Level complete and level fail use the delay values held by AdsManager.Instance
			// instead of setting the status at once.
			AdsManager.Instance.SetStatusWithDelay(ReachedPage.LevelComplete,AdsManager.Instance.levelCompleteAdDelay);
		}
	}
	public void LevelFailAd(int CurrentLevel)
	{
		if(Application.platform == RuntimePlatform.Android)
		{
			LevelCount  = CurrentLevel;
			AdsManager.Instance.SetStatusWithDelay(ReachedPage.LevelFail,AdsManager.Instance.levelFailAdDelay);
		}
	}
	public void LC_WITH_DELAY()
	{
		// Unlike LevelCompAd, there is no Android check here and LevelCount is left unchanged.
		AdsManager.Instance.SetStatusWithDelay(ReachedPage.LevelComplete,AdsManager.Instance.levelCompleteAdDelay);
	}
	public void LF_WITH_DELAY()
	{
		AdsManager.Instance.SetStatusWithDelay(ReachedPage.LevelFail,AdsManager.Instance.levelFailAdDelay);
	}
	
	//Push to leaderboard -------------------------------------------------------------
	public void PushLeaderBoardScore(long score)
	{
		PlayGameServicesHandler.Instance.PushScoreToLeaderBoard(score);
	}

	//GP Services script==========
	public void Call_GPAuthenticate()
	{
		// Works as a toggle: a signed-in player is logged out, and anyone else gets a sign-in
		// attempt.
		if(PlayGameServicesHandler.Instance.IsSignedIn())
		{
			PlayGameServicesHandler.Instance.Logout();
		}
		else
		{
			PlayGameServicesHandler.Instance.AuthenticateOrLogin(SignInEvent.None);
		}
	}
	
	public void GP_Authentication()
	{
			// The key's presence marks that the first run already happened, so automatic sign-in
			// is tried once per saved prefs. The key is set right after the call, without waiting
			// for the sign-in result.
			if (!PlayerPrefs.HasKey("PlayingForFirstTime")) 
			{
				PlayGameServicesHandler.Instance.AuthenticateOrLogin(SignInEvent.None);
				PlayerPrefs.SetInt ("PlayingForFirstTime", 1);		
			}
	}
	
	public static void ShowAchievements()
	{
		PlayGameServicesHandler.Instance.ShowAcheivements();
	}
	public static void ShowLeaderBoard()
	{
		PlayGameServicesHandler.Instance.ShowLeaderBoard();
	}
	public static void ShowGPlusBtn()
	{}
	public static void HideGPlusBtn()
	{}
	
	
	//#########______IN APP BILLING _____############################################################################################
	
	public void InAppPacks_Succes(int CoinsCount)
	{
		// OnReturn reports to the callback passed to the latest OnExternalCallFromGame, using the
		// button state remembered from that call.
		ExternalInterfaceHandler.Instance.OnReturn ();
		Debug.Log("reached");
	}
	
	//----------------Unlock all script--------------
	
	public void UnlockAll_Levels()
	{
		ExternalInterfaceHandler.Instance.OnReturn ();
	}		
	public void UnlockAll_Guns()
	{
		ExternalInterfaceHandler.Instance.OnReturn ();
	}	
	public void UnlockAll_GunsnLevels()
	{						
		ExternalInterfaceHandler.Instance.OnReturn ();
	}
	
	//#########______ Achievements Unlocking ____#========
	public void CheckAch()
	{
		AchievementUnlocker.myScript.CheckAch_Unlock();
	}

	public void Push_LB (int Value)
	{
		print("Score Push Here");
	}
	
	public void CheckRate (int CurrentLevel, float Delay)
	{
		
	}

	public void CheckShare (int CurrentLevel, float Delay)
	{
		
	}
	void CallRateAfterDelay()
	{
		// The rate and share popups appear only until their prefs keys exist.
		if(!PlayerPrefs.HasKey(MyGamePrefs.Is_Rated))
		{
			NativePopUp.myScript.Show_Rate1();
		}
	}
	void CallShareAfterDelay()
	{
		if(!PlayerPrefs.HasKey(MyGamePrefs.Is_Shared))
		{
			NativePopUp.myScript.Show_Share();
		}
	}

}

/*
 * Button handlers that turn UI actions into calls on the sign-in, sharing, ad, purchase and
 * rewarded-video services. Awake publishes the instance in myScript, and ExternalInterfaceHandler
 * dispatches most of its button states through it. Some handlers end by calling
 * ExternalInterfaceHandler.OnReturn, so the original requester's callback runs.
 */
using UnityEngine;

public class BtnAct_AdsRelated : MonoBehaviour {

	public static BtnAct_AdsRelated myScript;

	void Awake()
	{
		myScript = this;
	}
	
	#region game services script
	
	
	//UI button call from menu
	
	public void Call_Authenticate()
	{

		// Same toggle as AdsManager1.Call_GPAuthenticate: log out when signed in, otherwise start
		// sign-in.
		if(PlayGameServicesHandler.Instance.IsSignedIn())
		{
			PlayGameServicesHandler.Instance.Logout();
		}
		else
		{
			PlayGameServicesHandler.Instance.AuthenticateOrLogin(SignInEvent.None);
		}
	}
	#endregion
	
	#region Share ond Follow links
	public void Call_Share()
	{
		CaltaVoLibHandler.Instance.NativeShare("http://share.example/sharksimulatormegalodon/fb/","Best Safari-Dino Hunter 3D Game Ever");
	}
	
	
	public void Call_MoreGames()
	{
		AdsManager.Instance.ShowMoreGames();
		Debug.Log ("MG Here");
	}
	public void Call_Like()
	{
		Application.OpenURL("https://www.facebook.com/examplestudio/");
		Debug.Log ("Like Here");
	}
	public void Call_FbShare()
	{
		FacebookHandler.Instance.Share();
		Debug.Log ("Fb Share Here");
	}

	public void Call_Feedback()
	{
		Debug.Log ("Feed Back Here");
	}
	
	#endregion
	//==============  Achievements and Leaderboard
	
	//Direct Calls
	public void Call_AchShow()
	{
		
		PlayGameServicesHandler.Instance.ShowAcheivements();
	}
	public void Call_LbShow()
	{
		PlayGameServicesHandler.Instance.ShowLeaderBoard();
	}
	
	// PromoCode
	public void Call_Promo()
	{
		AdsManager.Instance.ShowPromoPopup();
	}
	
	// InApp Billing Pop Up Purchase Check__________
	public void Puchase_Check(int Count)
	{
		
		// Count is a product index, for example 0 for CoinPack1 or 9 for unlocking levels and
		// sharks together.
		Purchaser.Instance.BuyProductID(Count);
	}
	
	public void Call_FBWithOutId()
	{
		FacebookHandler.Instance.Share();
		// The callback fires here only if AdsManager already reports IsShared when Share returns.
		// Otherwise nothing is reported from this method.
		if(AdsManager.Instance.IsShared)
		ExternalInterfaceHandler.Instance.OnReturn ();
	}
	
	public void Call_RewardVideo(int Count)
	{
		Debug.Log("reached");
		// The index picks the reward: 0 Coins, 1 Unlock, 2 R1, 3 R2, 4 R3, 5 vcoins. Any other
		// value shows no video. For example, VideoAd with data "3" lands here as 3 and requests
		// R2.
		if(Count == 0)
		{
			AdsManager.Instance.ShowRewardedVideo(RewardType.Coins);
		}
		if(Count == 1)
		{
			AdsManager.Instance.ShowRewardedVideo(RewardType.Unlock);
		}
		if(Count == 2)
		{
			AdsManager.Instance.ShowRewardedVideo(RewardType.R1);
		}
		if(Count == 3)
		{
			AdsManager.Instance.ShowRewardedVideo(RewardType.R2);
		}
		if(Count == 4)
		{
			AdsManager.Instance.ShowRewardedVideo(RewardType.R3);
		}
		if(Count == 5)
		{
			AdsManager.Instance.ShowRewardedVideo(RewardType.vcoins);
		}
	}
private void LoginCallback(FBResult result)
{
	Util.Log("LoginCallback ::: WITHOUT ID");
	// Completion is reported only if the login left the player logged in.
	if (FB.IsLoggedIn)
	{		
		ExternalInterfaceHandler.Instance.OnReturn ();
	}		
}

}

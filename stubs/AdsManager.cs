// Stand-in for the ads SDK: no ads are shown; each page ad, more-games, promo and rewarded-video request is kept in a public field and logged.
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public enum ReachedPage { Menu, InGame, LevelComplete, LevelFail }

public enum RewardType { Coins, Unlock, R1, R2, R3, vcoins }

public class AdsManager : ServiceStandIn<AdsManager>
{
	/// <summary>A store product; index 0-6 coin packs, 7 levels, 8 sharks, 9 levels and sharks.</summary>
	public class Product
	{
		public string id;
		public Product(string _id) { id = _id; }
	}

	public float levelCompleteAdDelay = 1f;
	public float levelFailAdDelay = 1f;
	public bool IsShared = false;

	public Product[] productIds = new Product[]
	{
		new Product("coins_1"), new Product("coins_2"), new Product("coins_3"), new Product("coins_4"),
		new Product("coins_5"), new Product("coins_6"), new Product("coins_7"),
		new Product("unlock_levels"), new Product("unlock_sharks"), new Product("unlock_levels_sharks")
	};

	// What was asked of the stand-in.
	public List<ReachedPage> pageAdsShown = new List<ReachedPage>();
	public int moreGamesShown;
	public int promoPopupsShown;
	public List<RewardType> rewardedVideosRequested = new List<RewardType>();

	public void SetStatus(ReachedPage page)
	{
		pageAdsShown.Add(page);
		Debug.Log("[AdsManager stand-in] page ad shown: " + page);
	}

	public void SetStatusWithDelay(ReachedPage page, float delay)
	{
		Debug.Log("[AdsManager stand-in] page ad for " + page + " in " + delay + " s");
		StartCoroutine(ShowAfterDelay(page, delay));
	}

	IEnumerator ShowAfterDelay(ReachedPage page, float delay)
	{
		yield return new WaitForSeconds(delay);
		SetStatus(page);
	}

	public void ShowMoreGames()
	{
		moreGamesShown++;
		Debug.Log("[AdsManager stand-in] more games shown");
	}

	public void ShowPromoPopup()
	{
		promoPopupsShown++;
		Debug.Log("[AdsManager stand-in] promo pop-up shown");
	}

	/// <summary>Plays no video and reports it finished at once.</summary>
	public void ShowRewardedVideo(RewardType type)
	{
		rewardedVideosRequested.Add(type);
		Debug.Log("[AdsManager stand-in] rewarded video (" + type + ") finished");
		ExternalInterfaceHandler.Instance.OnReturn();
	}
}

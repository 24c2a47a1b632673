// Stand-in for in-app billing: no purchase is made; a request is logged and reports nothing, unless a test itself sets approvePurchases, then the product is reported to AdsManager1.myScript.
using UnityEngine;
using System.Collections.Generic;

public class Purchaser : ServiceStandIn<Purchaser>
{
	/// <summary>Never set by the stand-in; only a test's own call may switch it on.</summary>
	public bool approvePurchases = false;

	// What was asked of the stand-in.
	public List<int> requestedProducts = new List<int>();

	public void BuyProductID(int productIndex)
	{
		requestedProducts.Add(productIndex);
		if (!approvePurchases)
		{
			Debug.Log("[Purchaser stand-in] product " + productIndex + ": purchase not made (no billing here)");
			return;
		}

		Debug.Log("[Purchaser stand-in] product " + productIndex + ": purchase approved");
		if (productIndex >= 0 && productIndex <= 6)
		{
			AdsManager1.myScript.InAppPacks_Succes(productIndex);
		}
		else if (productIndex == 7)
		{
			AdsManager1.myScript.UnlockAll_Levels();
		}
		else if (productIndex == 8)
		{
			AdsManager1.myScript.UnlockAll_Guns();
		}
		else if (productIndex == 9)
		{
			AdsManager1.myScript.UnlockAll_GunsnLevels();
		}
		else
		{
			Debug.Log("[Purchaser stand-in] unknown product " + productIndex);
		}
	}
}

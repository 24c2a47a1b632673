// Stand-in for the native dialogs (rate, share, unlock offers): no dialog opens; the name of each dialog asked for is kept in a public field and logged.
using UnityEngine;
using System.Collections.Generic;

public class NativePopUp : ServiceStandIn<NativePopUp>
{
	public static NativePopUp myScript { get { return Instance; } }

	// What was asked of the stand-in: the name of each dialog shown, in order.
	public List<string> dialogsShown = new List<string>();

	void ShowDialog(string dialog)
	{
		dialogsShown.Add(dialog);
		Debug.Log("[NativePopUp stand-in] dialog shown: " + dialog);
	}

	public void Show_Rate1()
	{
		ShowDialog("Rate1");
	}

	public void Show_Share()
	{
		ShowDialog("Share");
	}

	public void Show_FBRewardShare()
	{
		ShowDialog("FBRewardShare");
	}

	public void UnLockAllLevels()
	{
		ShowDialog("UnLockAllLevels");
	}

	public void UnLockAllSharks()
	{
		ShowDialog("UnLockAllSharks");
	}
}

// Stand-in for the Facebook share plug-in: nothing is posted; each share request is counted in a public field and logged.
using UnityEngine;

public class FacebookHandler : ServiceStandIn<FacebookHandler>
{
	// What was asked of the stand-in.
	public int sharesRequested;

	public void Share()
	{
		sharesRequested++;
		Debug.Log("[FacebookHandler stand-in] share requested");
	}
}

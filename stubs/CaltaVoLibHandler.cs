// Stand-in for the native share library: no share sheet opens; the url and text asked for are kept in public fields and logged.
using UnityEngine;

public class CaltaVoLibHandler : ServiceStandIn<CaltaVoLibHandler>
{
	// What was asked of the stand-in.
	public int sharesRequested;
	public string lastShareUrl;
	public string lastShareText;

	public void NativeShare(string url, string text)
	{
		sharesRequested++;
		lastShareUrl = url;
		lastShareText = text;
		Debug.Log("[CaltaVoLibHandler stand-in] native share: " + text + " " + url);
	}
}

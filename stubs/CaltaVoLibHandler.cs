// Stand-in for the native share library: no share sheet opens; the url and text asked for are kept in public fields and logged.
using UnityEngine;

public class CaltaVoLibHandler : MonoBehaviour
{
	private static CaltaVoLibHandler mInstance = null;

	public static CaltaVoLibHandler Instance
	{
		get
		{
			if (mInstance == null)
			{
				GameObject go = new GameObject();
				go.name = "CaltaVoLibHandler";
				DontDestroyOnLoad(go);
				mInstance = go.AddComponent<CaltaVoLibHandler>();
			}
			return mInstance;
		}
	}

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

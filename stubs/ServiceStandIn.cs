// Shared by the service stand-ins (ads, games service, billing, Facebook share, native share and
// dialogs): each lives on an object of its own, made on first use and made again once the host has
// cleared the scene, as ExternalInterfaceHandler.Instance does in the game.
using UnityEngine;

public abstract class ServiceStandIn<T> : MonoBehaviour where T : ServiceStandIn<T>
{
	private static T mInstance = null;

	public static T Instance
	{
		get
		{
			if (mInstance == null)
			{
				GameObject go = new GameObject(typeof(T).Name);
				DontDestroyOnLoad(go);
				mInstance = go.AddComponent<T>();
			}
			return mInstance;
		}
	}
}

/*
 * Animates a popup menu in and out. Entry hides the popups and the darkening panel, waits briefly,
 * centres the menu, fades the panel in through iTween calls to OnPanelFade, springs each popup to
 * full size with a stagger, then sets the shared menu state. Exit shrinks the popups in reverse,
 * fades the panel out and deactivates the object.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MenuPopUpEffects : MonoBehaviour
{
	public GameObject BG_Panel;							//--- The Background Popup Darkener Panel
	public GameObject [] PopUpObjects;					//--- The Popup Objects you want to scale in first
	public GameObject [] MoveObjects;					//--- The Popup Objects you want to move in at the same time

	void Awake ()
	{
	}
	
	/// <summary>
	/// Must run as a coroutine. With three popups the state switches about 0.35s after start (0.05
	/// + 3 × 0.1), before the last spring ends.
	/// </summary>
	public IEnumerator OnEntryAnimation(eMENU_STATE nextState)
	{
		for(int i = 0; i < PopUpObjects.Length; i++)
		{
			PopUpObjects[i].transform.localScale = Vector3.zero;
		}

		if(BG_Panel)
		{
			BG_Panel.GetComponent<Image>().color = new Color(1.0f,1.0f,1.0f,0.0f);
		}

		yield return new WaitForSeconds( 0.05f );

		transform.localPosition = Vector3.zero;

		if(BG_Panel)
		{
			iTween.ValueTo( BG_Panel, iTween.Hash("from", 0f, "to",1f ,"time",0.5f, "onupdatetarget",gameObject, "onupdate","OnPanelFade") );
		}

		for(int i = 0; i < PopUpObjects.Length; i++)
		{
			iTween.ScaleTo( PopUpObjects[i], iTween.Hash("Scale",Vector3.one, "time",0.65f,"easetype",iTween.EaseType.spring) );
			yield return new WaitForSeconds( 0.1f );
		}
		StaticVariables.mMenuState = nextState;
	}

	/// <summary>
	/// Called by iTween with values from 0 to 1, used directly as the panel's alpha.
	/// </summary>
	public void OnPanelFade( float val )
	{
		if(BG_Panel)
		{
			BG_Panel.GetComponent<Image>().color = new Color(1.0f,1.0f,1.0f,val);
		}
	}
	
	public IEnumerator OnExitAnimation()
	{
		for(int i = PopUpObjects.Length-1; i >= 0; i--)
		{
			iTween.ScaleTo( PopUpObjects[i], iTween.Hash("Scale",Vector3.zero, "time",0.15f,"easetype",iTween.EaseType.easeInQuart) );
			yield return new WaitForSeconds( 0.05f );
		}

		if(BG_Panel)
		{
			iTween.ValueTo( BG_Panel, iTween.Hash("from", 1f, "to",0f ,"time",0.5f, "onupdatetarget",gameObject, "onupdate","OnPanelFade") );
		}

		// Deactivates at 0.35s, before the 0.5s fade finishes.
		yield return new WaitForSeconds( 0.35f );

		gameObject.SetActive(false);
	}
}

/*
 * Runs the same popup entry and exit animation with one addition, a close button. The button
 * starts hidden and springs in one second after the game state is set, so the state changes before
 * the button can be seen.
 */
using UnityEngine;
using System.Collections;

public class PopUpEffectsShare : MonoBehaviour
{
	public GameObject[] PopUpObjects;
	public GameObject BG_Panel;
	public GameObject _CloseBtn;
	
	
	public IEnumerator OnEntryAnimation(eGAME_STATE nextState)
	{
		if (GetComponent<iTween>())
		{
			Destroy(GetComponent<iTween>());
		}

		for (int i = 0; i < PopUpObjects.Length; i++)
		{
			PopUpObjects[i].transform.localScale = Vector3.zero;
		}
		
		// Unlike BG_Panel, _CloseBtn is not null-checked here, so it must be assigned.
		_CloseBtn.transform.localScale = Vector3.zero;
		
		if (BG_Panel)
		{
			BG_Panel.GetComponent<UnityEngine.UI.Image>().color = new Color(1f, 1f, 1f, 0f);
		}

		yield return new WaitForSeconds(0.1f);

		if (BG_Panel)
		{
			// iTween interpolates from 0 to 1 over half a second. It calls OnPanelFade on this
			// object with each value, which becomes the panel alpha.
			iTween.ValueTo(BG_Panel, iTween.Hash("from",0f,"to",1f,"time",0.5f,"onupdatetarget",gameObject,"onupdate","OnPanelFade"));
		}

		yield return new WaitForSeconds(0.25f);
		for (int i = 0; i < PopUpObjects.Length; i++)
		{
			iTween.ScaleTo(PopUpObjects[i], iTween.Hash("Scale",Vector3.one,"time",0.65f,"easetype",iTween.EaseType.spring));
			yield return new WaitForSeconds(0.15f);
		}

		yield return new WaitForSeconds(0.1f);

		StaticVariables.mGameState = nextState;
		yield return new WaitForSeconds(1f);
		iTween.ScaleTo(_CloseBtn, iTween.Hash("Scale",Vector3.one,"time",0.65f,"easetype",iTween.EaseType.spring));
	}
	
	public IEnumerator OnExitAnimation()
	{
		for (int i = PopUpObjects.Length - 1; i >= 0; i--)
		{
			iTween.ScaleTo(PopUpObjects[i], iTween.Hash("Scale",Vector3.zero,"time",0.15f,"easetype",iTween.EaseType.easeInQuart));
			yield return new WaitForSeconds(0.05f);
		}

		if (BG_Panel)
		{
			iTween.ValueTo(BG_Panel, iTween.Hash("from",1f,"to",0f,"time",0.5f,"onupdatetarget",gameObject,"onupdate","OnPanelFade"));
		}

		yield return new WaitForSeconds(0.35f);

		// Exit never rescales _CloseBtn, so it stays full size until the next entry zeroes it.
		gameObject.SetActive(false);
	}
	
	public void OnPanelFade(float val)
	{
		if (BG_Panel)
		{
			BG_Panel.GetComponent<UnityEngine.UI.Image>().color = new Color(1f, 1f, 1f, val);
		}
	}
}

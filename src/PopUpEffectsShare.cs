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

		for (int i = 0; i < this.PopUpObjects.Length; i++)
		{
			this.PopUpObjects[i].transform.transform.localScale = Vector3.zero;
		}
		
		// Hidden from the start so the close button appears only after the rest of the panel.
		this._CloseBtn.transform.localScale = Vector3.zero;
		
		if (this.BG_Panel)
		{
			this.BG_Panel.GetComponent<UnityEngine.UI.Image>().color = new Color(1f, 1f, 1f, 0f);
		}

		yield return new WaitForSeconds(0.1f);

		if (this.BG_Panel)
		{
			iTween.ValueTo(this.BG_Panel, iTween.Hash(new object[]
			{
				"from",
				0f,
				"to",
				1f,
				"time",
				0.5f,
				"onupdatetarget",
				base.gameObject,
				"onupdate",
				"OnPanelFade"
			}));
		}

		yield return new WaitForSeconds(0.25f);
		int i2 = 0;
		while (i2 < this.PopUpObjects.Length)
		{
			iTween.ScaleTo(this.PopUpObjects[i2], iTween.Hash(new object[]
			{
				"Scale",
				Vector3.one,
				"time",
				0.65f,
				"easetype",
				iTween.EaseType.spring
			}));
			yield return new WaitForSeconds(0.15f);
			i2++;
		}

		yield return new WaitForSeconds(0.1f);

		// The state changes before the close button appears, so the panel already counts as open
		// while the button is still hidden.
		StaticVariables.mGameState = nextState;
		yield return new WaitForSeconds(1f);
		// Reached 1s after the state change; the close button springs in over 0.65s like the other
		// elements.
		iTween.ScaleTo(_CloseBtn, iTween.Hash("Scale",Vector3.one,"time",0.65f,"easetype",iTween.EaseType.spring));
	}
	
	public IEnumerator OnExitAnimation()
	{
		int i = this.PopUpObjects.Length - 1;
		while (i >= 0)
		{
			iTween.ScaleTo(this.PopUpObjects[i], iTween.Hash(new object[]
			{
				"Scale",
				Vector3.zero,
				"time",
				0.15f,
				"easetype",
				iTween.EaseType.easeInQuart
			}));
			yield return new WaitForSeconds(0.05f);

			i--;
		}

		if (this.BG_Panel)
		{
			iTween.ValueTo(this.BG_Panel, iTween.Hash(new object[]
			{
				"from",
				1f,
				"to",
				0f,
				"time",
				0.5f,
				"onupdatetarget",
				base.gameObject,
				"onupdate",
				"OnPanelFade"
			}));
		}

		yield return new WaitForSeconds(0.35f);

		// The close button is not scaled down here; the next entry sets it back to zero.
		this.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Receives the 0..1 value from the ValueTo tweens and sets it as the panel alpha, keeping the
	/// colour white.
	/// </summary>
	public void OnPanelFade(float val)
	{
		if (this.BG_Panel)
		{
			this.BG_Panel.GetComponent<UnityEngine.UI.Image>().color = new Color(1f, 1f, 1f, val);
		}
	}
}

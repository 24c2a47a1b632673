/*
 * Coroutines that show and hide a popup. Entry shrinks every popup object to zero and clears the
 * background, fades the panel in through OnPanelFade, springs the objects to full size one by one,
 * then sets the shared game state. Exit reverses this and deactivates the object.
 */
using UnityEngine;
using System.Collections;

public class PopUpEffects : MonoBehaviour {
	
	public GameObject[] PopUpObjects;
	public GameObject BG_Panel;
	
	
	public IEnumerator OnEntryAnimation(eGAME_STATE nextState) {
		// Removes an iTween left on this object so an earlier tween does not run against the new
		// entry.
		if(GetComponent<iTween>()){
			Destroy(GetComponent<iTween>());
		}
		
		for(int i = 0; i < PopUpObjects.Length; i++){
			PopUpObjects[i].transform.localScale = Vector3.zero;
		}
		
		if(BG_Panel){
			BG_Panel.GetComponent<UnityEngine.UI.Image>().color = new Color(1,1,1,0.0f);
		}
		
		yield return new WaitForSeconds(0.1f);
		
		if(BG_Panel){
			iTween.ValueTo(BG_Panel,iTween.Hash("from",0f,"to",1f,"time",0.5f,"onupdatetarget",gameObject,"onupdate","OnPanelFade"));
		}
		
		yield return new WaitForSeconds(0.25f);
		
		for(int i = 0;i < PopUpObjects.Length; i++){
			iTween.ScaleTo(PopUpObjects[i],iTween.Hash("Scale",Vector3.one,"time",0.65f,"easetype",iTween.EaseType.spring));
			yield return new WaitForSeconds(0.15f);
		}
		
		yield return new WaitForSeconds(0.1f);
		
		// The state changes only after the staggered scaling: three objects take 0.1+0.25+0.45+0.1
		// = 0.9 seconds.
		StaticVariables.mGameState = nextState;
	}
	
	public IEnumerator OnExitAnimation() {

		// Shrinks from last to first, 0.05 seconds apart, mirroring the entry order.
		for(int i = PopUpObjects.Length-1; i >= 0 ; i--){
			
			iTween.ScaleTo(PopUpObjects[i],iTween.Hash("Scale",Vector3.zero,"time",0.15f,"easetype",iTween.EaseType.easeInQuart));
			yield return new WaitForSeconds(0.05f);
			
		}
		
		if(BG_Panel){
			iTween.ValueTo(BG_Panel,iTween.Hash("from",1f,"to",0f,"time",0.5f,"onupdatetarget",gameObject,"onupdate","OnPanelFade"));
		}
		
		yield return new WaitForSeconds(0.35f);
		
		this.gameObject.SetActive(false);
	}
	
	public void OnPanelFade(float val){
		if(BG_Panel){
			BG_Panel.GetComponent<UnityEngine.UI.Image>().color = new Color(1,1,1,val);
		}
	}
}

using UnityEngine;

/// <summary>
/// The blowfish's reaction to the player shark: it puffs up (Animator "Alert").
/// </summary>
public class BlowFIshBehaviour : MonoBehaviour {

	public Animator anim_control;

	public void OnTriggerDetected()
	{
		Debug.Log("BlowFish Alert");
		anim_control.SetBool("Alert", true);
	}
}

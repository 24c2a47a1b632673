using UnityEngine;

/// <summary>
/// The side-scroller input values SharkAnimationController reads through the static reference.
/// </summary>
public class SharkSideScrollerControls : MonoBehaviour {

	public static SharkSideScrollerControls staticscript_sharkSideScroller;    //used for statics

	public float forwardInput;
	public float turnInput;

	void OnEnable()
	{
		if (staticscript_sharkSideScroller == null)
		{
			staticscript_sharkSideScroller = this;  //available for Statics
		}
	}

	void OnDisable()
	{
		if (staticscript_sharkSideScroller == this)
		{
			staticscript_sharkSideScroller = null; //available for Statics
		}
	}
}

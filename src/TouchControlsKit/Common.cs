/*
 * Declares shared enums and delegates for touch controls: update timing, touch and action phases,
 * axes, D-pad directions, and axis callbacks.
 */
using UnityEngine;

namespace TouchControlsKit 
{
/// <summary>
/// Because LateUpdate is set to 2, FixedUpdate becomes 3 and OFF becomes 4, and no member has the
/// value 1.
/// </summary>
public enum UpdateType { Update, LateUpdate = 2, FixedUpdate, OFF }

public enum TCKTouchPhase { Began, Moved, Stationary, Ended, NoTouch }

public enum AxisType { X, Y }

public enum DPadArrowType { none, UP, DOWN, LEFT, RIGHT }

public enum ActionPhase { Down, Pressed, Up, Click }

public delegate void AxesEventHandler(float axisX, float axisY);
public delegate void AxesAlwaysHandler(float axisX, float axisY, TCKTouchPhase touchPhase);

}

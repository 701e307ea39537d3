/*
 * Enums for distance units, finger motion and hover phases, and gesture reset timing.
 */
using UnityEngine;

public enum DistanceUnit
{
	Pixels,
	Inches,
	Centimeters,
}

public enum FingerMotionPhase
{
	None,
	Started,
	Updated,
	Ended
}

public enum FingerHoverPhase
{
	None,
	Enter,
	Exit,
}

public enum GestureResetMode
{
	Default,
	NextFrame,
	EndOfTouchSequence,
}

// Stand-in for the FingerGestures input plug-in: recognizers hold the gesture data and raise OnGesture for the handlers the game registers (Raise is how a host or test feeds one in).
using UnityEngine;

public class FingerGestures : MonoBehaviour
{
	public enum SwipeDirection { Right = 1, Left = 2, Up = 4, Down = 8 }
}

public enum GestureRecognitionState { Ready, Started, InProgress, Failed, Ended }

public class Gesture
{
	public GestureRecognitionState State { get; set; }
	public Vector2 StartPosition { get; set; }
}

public class DragGesture : Gesture
{
	/// <summary>Movement since the drag started.</summary>
	public Vector2 DeltaMove { get; set; }
	/// <summary>Movement of the last frame.</summary>
	public Vector2 LastDelta { get; set; }
}

public class SwipeGesture : Gesture
{
	public FingerGestures.SwipeDirection Direction { get; set; }
	public Vector2 Move { get; set; }
	public float Velocity { get; set; }
}

public abstract class GestureRecognizer : MonoBehaviour
{
}

public abstract class GestureRecognizerTS<T> : GestureRecognizer where T : Gesture
{
	public delegate void GestureEventHandler(T gesture);

	public event GestureEventHandler OnGesture;

	/// <summary>Delivers a recognized gesture to the subscribers.</summary>
	public void Raise(T gesture)
	{
		if (OnGesture != null) OnGesture(gesture);
	}
}

public class DragRecognizer : GestureRecognizerTS<DragGesture>
{
}

public class SwipeRecognizer : GestureRecognizerTS<SwipeGesture>
{
}

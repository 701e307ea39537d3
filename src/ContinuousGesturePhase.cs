/// <summary>
/// Four phases of a continuous gesture: none, started, updated and ended.
/// </summary>
public enum ContinuousGesturePhase
{
	None,
	Started,		
	Updated,
	Ended
}

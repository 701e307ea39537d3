/// <summary>
/// Two ways of applying a twist: Standard or Pivot.
/// </summary>
public enum TwistMethod
{
	Standard,	
	Pivot,
}

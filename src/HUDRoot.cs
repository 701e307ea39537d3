using UnityEngine;

/// <summary>
/// This script should be attached to each HUD camera that you create. It simply keeps track of the HUD object's activity.
/// </summary>

[AddComponentMenu("NGUI/Examples/HUD Root")]
public class HUDRoot : MonoBehaviour
{
    /// <summary>
    /// The last HUDRoot to run Awake overwrites this, and it is never cleared here.
    /// </summary>
    public static GameObject go;

	void Awake () { go = gameObject; }
}

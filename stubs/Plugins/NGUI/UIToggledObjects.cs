// Stand-in for NGUI's UIToggledObjects (NGUI UI plug-in): a toggle's prefab part that shows its tab content while the toggle is on.
using System.Collections.Generic;
using UnityEngine;

/// <summary>On the same object as a UIToggle: the objects in activate follow the toggle's value, those in deactivate the opposite.</summary>
public class UIToggledObjects : MonoBehaviour
{
	public List<GameObject> activate = new List<GameObject>();
	public List<GameObject> deactivate = new List<GameObject>();

	void Awake()
	{
		UIToggle toggle = GetComponent<UIToggle>();
		if (toggle != null) EventDelegate.Add(toggle.onChange, Toggle);
	}

	void Toggle()
	{
		bool on = UIToggle.current.value;
		foreach (GameObject go in activate) if (go) go.SetActive(on);
		foreach (GameObject go in deactivate) if (go) go.SetActive(!on);
	}
}

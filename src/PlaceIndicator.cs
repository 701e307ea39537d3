/*
 * Set moves this object to a local 2D point and writes the given text to its TextMesh.
 */
using UnityEngine;


public class PlaceIndicator : MonoBehaviour
{
	public TextMesh m_Description;
	// Use this for initialization
	void Start () 
	{
	}

	void Update () 
	{
	}

	public void Set(Vector2 position,string description)
	{
		gameObject.transform.localPosition = position;

		m_Description.text = description;
	}
}

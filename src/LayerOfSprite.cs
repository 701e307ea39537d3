/*
 * Applies a sorting layer name and sorting order, both set in the inspector, to this object's
 * Renderer once at Start.
 */
using UnityEngine;

public class LayerOfSprite : MonoBehaviour 
{
	public int m_SortingOrder;
	public string m_SortingLayerName = "Default";
	// Use this for initialization
	void Start ()
	{
		gameObject.GetComponent<Renderer>().sortingLayerName = m_SortingLayerName;
		
		gameObject.GetComponent<Renderer>().sortingOrder = m_SortingOrder;
	}
}

using UnityEngine;
using Game;

namespace Game
{
public class DropItemInList : MonoBehaviour {
	public CommonDefine.eDropDownType m_ItemType;
    public int m_index;
    public string m_text;
    public DropDownList m_Parent;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void OnClicked()
    {
        // The row passes its own stored type, text and index back to the list that created it.
        // m_Parent must be set first.
        m_Parent.OnItemClicked(m_ItemType, m_text, m_index);
    }
}
}

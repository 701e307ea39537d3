using UnityEngine;
using Game;
using protocol;

namespace Game
{
public class MonsterInList : MonoBehaviour {
    public int m_configId;
    public MonsterList m_Parent;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    /// <summary>
    /// This passes the row's config id to the list, which opens the tips for it.
    /// </summary>
    public void OnClicked()
    {
        m_Parent.OnMonsterClicked(m_configId);


    }
}
}

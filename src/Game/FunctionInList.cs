using UnityEngine;
using Game;
using protocol;


//功能类下拉列表
//分为章节以及各主要功能的列表
namespace Game
{
public class FunctionInList : MonoBehaviour {
    public CommonDefine.eFunctionType m_FunType;    // 功能类型
    public string m_FuncName;                       // 条目名
    public FunctionList m_Parent;
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// This tells the owning list which feature was picked. Clicking the one already picked is
    /// ignored by the list.
    /// </summary>
    public void OnClicked()
    {
        m_Parent.OnFunctionClicked(m_FunType);
    }
}
}

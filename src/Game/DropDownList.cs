/*
 * A drop-down selector. OnDropDown toggles the list panel and, when opening it, OnShowList
 * rebuilds one item per string in m_ItemList under the grid. Each item is a DropItemInList that
 * holds its type, text and index and points back here. Clicking an item calls OnItemClicked, which
 * shows its text as the title, closes the panel and raises onClickEvent.
 */
using UnityEngine;
using System.Collections.Generic;
using Game;

namespace Game
{
public class DropDownList : MonoBehaviour
{
    public delegate void OnClickEvent(CommonDefine.eDropDownType type, string text, int index);
    public event OnClickEvent onClickEvent;
    public UIGrid m_ListGridRoot;
    public GameObject m_ListItemPrefab;
    public UILabel m_TitleText;
    public UISprite m_DropList;

    public string [] m_ItemList;
    public CommonDefine.eDropDownType m_Curtype;
    private bool m_IsDropDown = false;
    /// <summary>
    /// Index of the last clicked item; -1 until the first click.
    /// </summary>
    private int m_curIndex = -1;

    void Start ()
    {
        m_DropList.gameObject.SetActive(false);
    }

    void Update ()
    {
    }

    void OnDestroy()
    {
    }

    //对列表进行操作控制
    public void OnItemClicked(CommonDefine.eDropDownType type, string text, int index)
    {
        m_Curtype = type;
        m_curIndex = index;
        m_TitleText.text = text;
        m_IsDropDown = false;
        m_DropList.gameObject.SetActive(false);
        if (onClickEvent != null)
            onClickEvent(m_Curtype, text, index);
    }
    public void OnDropDown()
    {
        // Closing only hides the panel; the items stay until the next opening rebuilds them.
        if (m_IsDropDown)
        {
            m_DropList.gameObject.SetActive(false);
            m_IsDropDown = false;
        }
        else
        {
            m_IsDropDown = true;
            m_DropList.gameObject.SetActive(true);
            OnShowList();
        }
    }


    //显示列表
    public void OnShowList()
    {
        // With no strings the method returns before clearing, so the panel opens with whatever
        // items were already there.
        if (m_ItemList.Length <= 0)
        {
            return;
        }
        // Old items are destroyed on each opening so that the list follows the current m_ItemList.
        while (m_ListGridRoot.transform.childCount > 0)
        {
            NGUITools.Destroy(m_ListGridRoot.transform.GetChild(0).gameObject);
        }
        m_ListGridRoot.transform.DetachChildren();
        List<Transform> list = m_ListGridRoot.GetChildList();
        list.Clear();
        //加载不同的列表
        for (int i = 0; i < m_ItemList.Length;i++)
        {
            AddItemToList(m_Curtype, m_ItemList[i], i);
        }
        // Reposition lays the newly added children out in grid order.
        m_ListGridRoot.Reposition();
    }

    public void UpdateList()
    {
        for (int i = 0; i < m_ListGridRoot.transform.childCount; ++i)
        {
            Transform transform = m_ListGridRoot.transform.GetChild(i);
            DropItemInList monster = transform.GetComponent<DropItemInList>();
            // Rewrites each item's label from the text its DropItemInList holds.
            OnUpdateItem(transform, monster.m_ItemType, monster.m_text);
        }
    }

    public void OnUpdateItem(Transform transform, CommonDefine.eDropDownType funType, string text)
    {
        transform.FindChild("Label").GetComponent<UILabel>().text = text;
    }

    private void AddItemToList(CommonDefine.eDropDownType type, string text, int index)
    {
        //创建一个物体 把这个物体添在某一个位置上
        GameObject item = NGUITools.AddChild(m_ListGridRoot.gameObject, m_ListItemPrefab);
        // Items are named "I_" plus their index, for example "I_0" for the first string.
        item.name = "I_" + index.ToString();
        OnUpdateItem(item.transform, type, text);
        DropItemInList m_item = item.transform.GetComponent<DropItemInList>();
        m_item.m_ItemType = type;
        m_item.m_Parent = this;
        m_item.m_text = text;
        m_item.m_index = index;
    }
}
}

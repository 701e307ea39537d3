/*
 * Shows the price and current fill of one bag type and, on confirm, sends a request to extend it;
 * ShowTips picks the type and OnOkClick maps it to the request's sub type, then closes the panel.
 */
namespace Game
{
using UnityEngine;

public class ExtendBagTips : MonoBehaviour {

public UISprite 	m_Icon;
public UISprite 	m_Back;
public UILabel 		m_Count;
public UILabel 		m_Cost;
public UILabel 		m_Current;

/// <summary>
/// Empty until ShowTips runs, in which case OnOkClick falls back to sub type 0.
/// </summary>
private string 		m_CurrentType = "";
    // Use this for initialization
    void Start () {

    }
	
    // Update is called once per frame
    void Update () {

    }

    // 关闭
    public void OnCloseClicked()
    {
        UiManager ui = Global.GetUiManager();
        ui.ClosePanel(UI_NAME.EXTEND_BAG_TIPS);
    }

    public void ShowTips(string type , int curCount)
    {
        m_CurrentType = type;

        m_Cost.text = "50";
        m_Count.text = "+5格子";
        if (m_CurrentType == "equipment")
        {
            // For example, ShowTips("equipment", 37) with an equipment capacity of 40 shows
            // "37/40"; any type other than equipment or glyph_gem uses the item capacity.
            m_Current.text = curCount.ToString()+"/"+ Game.bag.m_CurMaxEquipCount.ToString();
        }
        else if (m_CurrentType == "glyph_gem")
        {
            m_Current.text = curCount.ToString()+"/"+ Game.bag.m_CurMaxGlyphCount.ToString();
        }
        else{
            m_Current.text = curCount.ToString()+"/"+ Game.bag.m_CurMaxItemCount.ToString();
        }
    }

    // 购买点击后 发送购买背包协议
    public void OnOkClick()
    {
        Beltefen.BagExtendRequest br = new Beltefen.BagExtendRequest();
        br.guid = Game.player.Guid;
        // bag_type is always 0; sub_type is 1 for equipment, 2 for glyph_gem and 0 for anything
        // else.
        br.bag_type = 0;
        if (m_CurrentType == "equipment")
        {
            br.sub_type = 1;
        }
        else if (m_CurrentType == "glyph_gem")
        {
            br.sub_type = 2;
        }
        else
        {
            br.sub_type = 0;
        }

        Game.network.Send(br);

        OnCloseClicked();
    }
}
}

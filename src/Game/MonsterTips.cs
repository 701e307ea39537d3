/*
 * Fills a monster info popup from the monster type table by id, and closes it through the UI
 * manager.
 */
using UnityEngine;
using Beltefen;
using Game;
using static CommonDefine;
using ProtoBuf;

namespace Game
{
    public class MonsterTips : MonoBehaviour
    {
        public UILabel m_MonsterName;
        public UISprite m_Icon;
        public UILabel m_Pos;
        public UILabel m_Type;
        public UILabel m_Scene;
        public UILabel m_Description;
        // Use this for initialization
        void Start()
        {
          
        }

        // Update is called once per frame
        void Update()
        {
           
        }

        public void ShowTips(int id)
        {
            // An unknown id returns without touching the labels, so the popup keeps whatever it
            // showed last.
            MonsterType m = Game.MonsterTypemgr.GetMonsterType(id);
            if(m == null)
            {
                return;
            }

            // Each label is copied straight from the matching field of the table entry.
            m_Pos.text = m.m_Pos;
            m_MonsterName.text = m.m_name;
            m_Type.text = m.m_Class;
            m_Icon.spriteName = m.m_icon;
            m_Description.text = m.m_Description;
        }
        public void OnCloseClicked()
        {
            UiManager ui = Global.GetUiManager();
            ui.ClosePanel(UI_NAME.MONSTER_TIPS);
        }
    }
}

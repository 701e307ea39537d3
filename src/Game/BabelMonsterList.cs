/*
 * Fills a grid with one entry per monster of a tower floor. OnShow clears the old entries, looks
 * up each monster id and hands it to AddMonsterToList. That method writes the icon, name, class,
 * position and up to four skill icons into named children of the prefab, then links the entry back
 * to this list.
 */
using UnityEngine;
using System.Collections.Generic;


namespace Game
{
    public class BabelMonsterList : MonoBehaviour
    {
        public UIGrid m_ListGridRoot;
        public GameObject m_ListItemPrefab;
        private GameObject m_Selected = null;

       
        void Start()
        {

        }

        void Update()
        {

        }
        void  OnDestroy()
        {
        }
        void InitData()
        {
        }
        public  void OnShow(BabelData data)
        {
            // A null floor still activates the panel and leaves the grid empty after clearing.
            gameObject.SetActive(true);
            while (m_ListGridRoot.transform.childCount > 0)
            {
                NGUITools.Destroy(m_ListGridRoot.transform.GetChild(0).gameObject);
            }
            m_ListGridRoot.transform.DetachChildren();
            List<Transform> childList = m_ListGridRoot.GetChildList(false);
            childList.Clear();


            if (data != null)
            {
                for (int i = 0; i < data.m_MonsterIdList.Count; i++)
                {
                    int monsterId = data.m_MonsterIdList[i];
                    MonsterType monster = Game.MonsterTypemgr.GetMonsterType(monsterId);
                    AddMonsterToList(monster);
                }
            }
            m_ListGridRoot.Reposition();
        }
        void AddMonsterToList(MonsterType monster)
        {
            GameObject item = NGUITools.AddChild(m_ListGridRoot.gameObject, m_ListItemPrefab);
            item.name = "I_" + monster.m_Id;


            // The prefab must contain children named Icon, Name, Class and Pos, plus a Skill child
            // holding Skill0 to Skill3, each with an Icon.
            item.transform.FindChild("Icon").GetComponent<UISprite>().spriteName = monster.m_icon;
            item.transform.FindChild("Name").GetComponent<UILabel>().text = monster.m_name;
            item.transform.FindChild("Class").GetComponent<UILabel>().text = monster.m_Class;
            item.transform.FindChild("Pos").GetComponent<UILabel>().text = monster.m_Pos;

            string iconKey = "Skill";
            var skillLst = item.transform.FindChild(iconKey);
            // The four slots are filled from the monster's skill list in order, and slots past its
            // count get an empty sprite name. An unknown skill id, or a skill whose icon is the
            // string Null, leaves the slot's sprite unchanged. With two skills, Skill2 and Skill3
            // are cleared.
            for (int j = 0; j < 4; j++)
            {
                iconKey = iconKey + j;

                if (j < monster.m_SkillList.Count)
                {
                    Skill skill = Game.skillmgr.GetSkill(monster.m_SkillList[j]);
                    if (skill != null && skill.m_Icon != "Null")
                    {
                        skillLst.FindChild(iconKey).FindChild("Icon").GetComponent<UISprite>().spriteName = skill.m_Icon;
                    }
                }
                else
                {
                    skillLst.FindChild(iconKey).FindChild("Icon").GetComponent<UISprite>().spriteName = string.Empty;
                }
                // Resetting the key stops the suffixes from piling up into names like Skill01 on
                // the next pass.
                iconKey = "Skill";
            }

            BabelMonsterInList towningList = item.transform.GetComponent<BabelMonsterInList>();
            towningList.m_cfgid = monster.m_Id;
            towningList.m_Parent = this;
        }
    }
}

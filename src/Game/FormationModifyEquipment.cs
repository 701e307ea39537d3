/*
 * Tracks which equipment build each lineup actor uses. m_EquipBuildnum maps guid to build index.
 * SetFormation seeds it from a formation's slots, and SetActor selects an actor, adding build 0 if
 * the actor has no entry. ShowEquip draws one checkbox per build the actor has, ticks the chosen
 * one and asks FormationModify to recompute the fight value. Checkbox clicks store a new build for
 * the selected actor, and GetBuildId serves the map to the fight value and save code.
 */
using System.Collections.Generic;
using UnityEngine;
using Beltefen;

namespace Game
{
    public class FormationModifyEquipment : MonoBehaviour
    {
        private Beltefen.FormationInfo m_FormationInfo;
        /// <summary>
        /// Guid of the actor whose builds are shown; ulong.MaxValue when the lineup is empty.
        /// </summary>
        private ulong m_Selected;
        private ActorData m_Seclecr_Actor;
        private FormationModify m_FormationModify;

        public UISprite[] m_EquipNum ;
        public UIToggle[] m_CheckBox;
         [HideInInspector]
        private Dictionary<ulong, int> m_EquipBuildnum = new Dictionary<ulong, int>();
        
        // Use this for initialization
        void Start()
        { 
        }

        // Update is called once per frame
        void Update()
        {

        }

        public void OnCheckBox(int i)
        {
            if (i >= m_CheckBox.Length && i < 0)
            {
                return;
            }
            // Stores the clicked build index for the selected actor, then redraws.
            m_EquipBuildnum[m_Selected] = i;
            ShowEquip();
        }

        public void OnCheckBox1()
        {
            OnCheckBox(0);
        }
        public void OnCheckBox2()
        {
            OnCheckBox(1);
        }
        public void OnCheckBox3()
        {
            OnCheckBox(2);
        }
        public void OnCheckBox4()
        {
            OnCheckBox(3);
        }

        public void SetActor(ulong guid,FormationModify formation)
        {
            m_Selected = guid;
            m_Seclecr_Actor = Game.actors.FindActor(guid);
            // ShowEquip calls back into this editor, so the reference is set before ShowEquip
            // runs.
            m_FormationModify = formation;
            if (!m_EquipBuildnum.ContainsKey(guid))
            {
                // A guid with no stored choice gets build 0; ulong.MaxValue gets an entry too.
                m_EquipBuildnum[guid] = 0;
            }
            ShowEquip();
        }

        public void SetFormation(Beltefen.FormationInfo formation)
        {
            m_FormationInfo = formation;
            foreach (FormationActor fa in m_FormationInfo.actors)
            {
                if (fa.actor_guid != ulong.MaxValue)
                {
                    m_EquipBuildnum[fa.actor_guid] = fa.equipbuild;
                    m_EquipBuildnum[fa.actor_guid] = fa.equipbuild;
                }
            }
        }

        public void ShowEquip()
        {
            if (m_Seclecr_Actor == null)
            {
                // With no actor, for example when the guid is ulong.MaxValue, it logs and leaves
                // the checkboxes and the fight value unchanged.
                Game.GameLogError("no select actor");
                return;
            }
            //隐藏
            for (int i = 0; i < m_EquipNum.Length; i++)
            {
                m_EquipNum[i].gameObject.SetActive(false);
                m_CheckBox[i].gameObject.SetActive(false);
                m_CheckBox[i].value = false;
            }

            //设置
            for (int i = 0; i < m_Seclecr_Actor.m_MaxEquipBuildNum; i++)
            {
                m_EquipNum[i].gameObject.SetActive(true);
                m_CheckBox[i].gameObject.SetActive(true);

            }
            
             // A stored build outside the checkbox range, such as -1, leaves every box unticked.
             if (m_EquipBuildnum[m_Selected] >= 0 && m_EquipBuildnum[m_Selected] < m_CheckBox.Length)
             {
                 m_CheckBox[m_EquipBuildnum[m_Selected]].value = true;
             }
             m_FormationModify.RefreshFightValue();
            return;
        }

        public int GetBuildId(ulong guid)
        {
            if (m_EquipBuildnum.ContainsKey(guid))
            {
                return m_EquipBuildnum[guid];
            }
            // -1 marks a guid with no entry.
            return -1;
        }
    }

}

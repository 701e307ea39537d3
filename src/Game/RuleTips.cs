/*
 * Shows a fixed block of rule text in a scrolling text list for one of two topics. OnShow clears
 * the list and adds lines in order, so each call replaces the previous topic, and an unknown topic
 * leaves the list empty. OnCloseClicked closes the panel through the UI manager.
 */
using UnityEngine;
using Beltefen;
using Game;
using static CommonDefine;
using ProtoBuf;

namespace Game
{
    public class RuleTips : MonoBehaviour
    {
        /// <summary>
        /// Topic selector for OnShow. e_RuleTypeMax is not a topic and falls into the default
        /// branch.
        /// </summary>
        public enum RuleType
        {
            e_PVP_BOARD,
            e_Scene_State,
            e_RuleTypeMax
        }
        

        /// <summary>
        /// Text list that gets one entry per Add call. An empty string adds a blank line between
        /// sections.
        /// </summary>
        public UITextList m_Textlist;
       
        // Use this for initialization
        void Start () {
          
        }

        // Update is called once per frame
        void Update () {
          
        }

        void OnDestroy()
        {
          
        }

        void InitData()
        {

        }
        void OnEnable()
        {
       
        }

        void OnDisable()
        {
         
        }
        public void OnCloseClicked()
        {
            UiManager ui = Global.GetUiManager();
            ui.ClosePanel(UI_NAME.RULE_TIPS);
        }

        public void OnShow(RuleType type)
        {
            // Clearing first keeps lines from an earlier topic from staying above the new ones.
            m_Textlist.Clear();
            switch (type)
            {
                case RuleType.e_Scene_State:
                    {
                        // The square-bracket codes are NGUI color tags: a six-digit hex value
                        // opens a color, and [-] returns to the previous color.
                        m_Textlist.Add("[ffff00]场景状态[-]");
                        m_Textlist.Add("");
                        m_Textlist.Add("[00ff00]已占领:[-]已经从恶魔手中抢夺过来的场景，可以进行挂机。");
                        m_Textlist.Add("[ff0000]争夺中:[-]正在跟恶魔进行争夺的场景，抢下来之后才能进行挂机，参与争夺战可以获取威望。");
                        m_Textlist.Add("[aaaaaa]未占领:[-]这块场景太远，还完全处于恶魔的控制之下，相邻的场景占领下来之后，可以开启争夺。");
                        break;
                    }
                case RuleType.e_PVP_BOARD:
                    {
                        // The reward figures below are display text only. Nothing in this class
                        // computes or checks them, so changing the rewards means editing these
                        // lines.
                        m_Textlist.Add("[ffff00]奖励发放[-]");
                        m_Textlist.Add("每天凌晨0:00时，系统将根据你的排名，通过邮箱发放单前排位奖励。");
                        m_Textlist.Add("");
                        m_Textlist.Add("[ffff00]排名规则[-]");
                        m_Textlist.Add("按照段位由低到高排名：黑铁，青铜，白云，黄金，钻石，传奇");
                        m_Textlist.Add("进入传奇段位后将拥有排位,名次为1-50");
                        m_Textlist.Add("");
                        m_Textlist.Add("[ffff00]奖励规则[-]");
                        m_Textlist.Add("段位越高，奖励越丰富，没有获得段位也能获得一定奖励");
                        m_Textlist.Add("首次获得某一段位享有大量钻石奖励（只有一次机会）");
                        m_Textlist.Add("");
                        m_Textlist.Add("[ff6400]荣誉值奖励[-]");
                        // Each line pairs a rank or a rank range with its daily amount, going from
                        // rank 1 down to the last tier.
                        m_Textlist.Add("传奇段位排位:[00ff00]1[-],每日获得荣誉奖励:[00ff00]3750[-]");
                        m_Textlist.Add("传奇段位排位:[00ff00]2[-],每日获得荣誉奖励:[00ff00]3600[-]");
                        m_Textlist.Add("传奇段位排位:[00ff00]3[-],每日获得荣誉奖励:[00ff00]3500[-]");
                        m_Textlist.Add("传奇段位排位:[00ff00]4[-],每日获得荣誉奖励:[00ff00]3400[-]");
                        m_Textlist.Add("传奇段位排位:[00ff00]5[-],每日获得荣誉奖励:[00ff00]3300[-]");
                        m_Textlist.Add("传奇段位排位:[00ff00]6-10[-],每日获得荣誉奖励:[00ff00]3200[-]");
                        m_Textlist.Add("传奇段位排位:[00ff00]11-20[-],每日获得荣誉奖励:[00ff00]3100[-]");
                        m_Textlist.Add("传奇段位排位:[00ff00]21-50[-],每日获得荣誉奖励:[00ff00]3000[-]");
                        m_Textlist.Add("钻石段位每日获得荣誉奖励:[00ff00]2500[-]");
                        m_Textlist.Add("黄金段位每日获得荣誉奖励:[00ff00]2000[-]");
                        m_Textlist.Add("白银段位每日获得荣誉奖励:[00ff00]1500[-]");
                        m_Textlist.Add("青铜段位每日获得荣誉奖励:[00ff00]1000[-]");
                        m_Textlist.Add("黑铁段位每日获得荣誉奖励:[00ff00]500[-]");
                        m_Textlist.Add("没有段位每日获得荣誉奖励:[00ff00]250[-]");
                        m_Textlist.Add("");
                        m_Textlist.Add("[00c8ff]钻石奖励[-]");
                        // First-reach rewards, listed from the highest tier down.
                        m_Textlist.Add("首次进入传奇段位获得钻石奖励:[00ff00]2000[-]");
                        m_Textlist.Add("首次进入钻石段位获得钻石奖励:[00ff00]1500[-]");
                        m_Textlist.Add("首次进入黄金段位获得钻石奖励:[00ff00]1000[-]");
                        m_Textlist.Add("首次进入白银段位获得钻石奖励:[00ff00]800[-]");
                        m_Textlist.Add("首次进入青铜段位获得钻石奖励:[00ff00]500[-]");
                        m_Textlist.Add("首次进入黑铁段位获得钻石奖励:[00ff00]500[-]");
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
        }
    }
}

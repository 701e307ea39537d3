/*
 * On click, opens the rule tips panel and shows the rule type set in m_TipsType. If no type was
 * set, it logs an error instead.
 */
using UnityEngine;

namespace Game
{
    public class RuleTipsTrigger : MonoBehaviour
    {
        /// <summary>
        /// e_RuleTypeMax marks "not set"; a trigger left at this default only logs an error when
        /// clicked.
        /// </summary>
        public RuleTips.RuleType m_TipsType =  RuleTips.RuleType.e_RuleTypeMax;
        void Start()
        {

        }

        void Update()
        {

        }

        public void OnClick()
        {
            if (m_TipsType == RuleTips.RuleType.e_RuleTypeMax)
            {
                Game.GameLogError("not initialized rule tips");
                return;
            }

            GameObject go = Global.GetUiManager().OpenPanel(UI_NAME.RULE_TIPS, false);
            RuleTips rt = go.GetComponent<RuleTips>();
            rt.OnShow(m_TipsType);
        }
    }
}

/*
 * Fills one row of a level-up list for an actor. It looks up the static level rows for the actor's
 * profession at the old and the new level. It shows the level change and the gain in each of four
 * attributes, then sets the actor's portrait sprite and name.
 */
using UnityEngine;

namespace Game
{
    public class ActorLvUpInfoInList : MonoBehaviour
    {
        [HideInInspector]
        public GuiderLevelUpTips m_Parent;
        public UILabel m_AttriInfo1;
        public UILabel m_AttriInfo1Title;
        public UILabel m_AttriInfo2;
        public UILabel m_AttriInfo2Title;
        public UILabel m_AttriInfo3;
        public UILabel m_AttriInfo3Title;
        public UILabel m_AttriInfo4;
        public UILabel m_AttriInfo4Title;
        public UILabel m_AttriInfo5;
        public UILabel m_AttriInfo5Title;
        public UILabel m_SkillUnlockTitle;
        public UILabel m_SkillUnlock;
        public UISprite m_Head;
        public UILabel m_ActorName;

        public void OnClicked()
        {
        }

        /// <summary>
        /// Both level rows are looked up by the actor's profession. If either row is missing, the
        /// five title and value label pairs keep whatever text they held before. The skill-unlock
        /// labels, head sprite and name are still updated in that case.
        /// </summary>
        public void SetInfo(ActorData actor, int level, int oldLevel)
        {
            ActorLevelData data = Game.staticactormgr.GetLevelDataByProfession(oldLevel, actor.profession);
            ActorLevelData data2 = Game.staticactormgr.GetLevelDataByProfession(level, actor.profession);
            if ((data != null) && (data2 != null))
            {
                // Each gain is the new level's value minus the old one. For example, strength 12
                // at the old level and 15 at the new gives 3, shown as "+3". The plus sign is
                // prepended to every value.
                int num = data2.m_Strength - data.m_Strength;
                int num2 = data2.m_Agility - data.m_Agility;
                int num3 = data2.m_Intelligence - data.m_Intelligence;
                int num4 = data2.m_Spirit - data.m_Spirit;
                this.m_AttriInfo1Title.text = "等级";
                this.m_AttriInfo1.text = oldLevel.ToString() + "->" + level.ToString();
                this.m_AttriInfo2Title.text = "力量";
                this.m_AttriInfo2.text = "+" + num.ToString();
                this.m_AttriInfo3Title.text = "敏捷";
                this.m_AttriInfo3.text = "+" + num2.ToString();
                this.m_AttriInfo4Title.text = "智力";
                this.m_AttriInfo4.text = "+" + num3.ToString();
                this.m_AttriInfo5Title.text = "体能";
                this.m_AttriInfo5.text = "+" + num4.ToString();
            }
            // The skill-unlock title and text are hidden on every call, whatever the level change.
            this.m_SkillUnlockTitle.gameObject.SetActive(false);
            this.m_SkillUnlock.gameObject.SetActive(false);
            this.m_Head.spriteName = actor.head;
            this.m_ActorName.text = actor.name;
        }

        private void Start()
        {
        }

        private void Update()
        {
        }
    }
}

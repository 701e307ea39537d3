/*
 * Fills a small lineup summary for one formation type. It shows the panel, sets the arena title
 * when the type matches, and clears every head icon. It then reads the stored formation and fills
 * icons and a summed fight value from its actors. Heads are packed left to right: empty slots
 * (guid ulong.MaxValue) and actors that are not found are skipped, and filling stops once every
 * icon is used.
 */
using Beltefen;
using UnityEngine;

namespace Game
{
    public class FormationInfo : MonoBehaviour
    {
        public int m_FormationType;
        public UILabel m_FormationTitle;
        public UILabel m_FightValue;
        public UISprite[] m_HeadIcon;

        public void OnShow(int formationtype)
        {
            this.gameObject.SetActive(true);
            m_FormationType = formationtype;
            switch ((FormationType)m_FormationType)
            {
                case FormationType.PVP_FIGHT_FORMA:
                    m_FormationTitle.text = "竞技场阵容";
                    break;
                // Other types keep whatever title text the label already had.
                default:
                    break;
            }
            for (int i = 0; i < m_HeadIcon.Length; i++)
            {
                m_HeadIcon[i].spriteName = string.Empty;
            }
            Beltefen.FormationInfo formaion_info = Game.formation.GetFormationByType((FormationType)m_FormationType);
            if (formaion_info == null)
            {
                // With no stored formation the icons stay cleared and the fight value label keeps
                // its previous text.
                return;
            }

            int count = 0;
            int fightvalue = 0;
            foreach (FormationActor actor_guid in formaion_info.actors)
            {
                if (actor_guid.actor_guid != ulong.MaxValue && count < m_HeadIcon.Length)
                {
                    ActorData data = Game.actors.FindActor(actor_guid.actor_guid);
                    if (data == null)
                        continue;
                    m_HeadIcon[count].spriteName = data.head;
                    // Fight value here is attack plus defence for the slot's equipment build: for
                    // example, 120 and 80 add 200 to the total.
                    fightvalue += data.CalculateAttack(actor_guid.equipbuild);
                    fightvalue += data.CalculateDefence(actor_guid.equipbuild);
                    count++;
                }
            }

            m_FightValue.text = fightvalue.ToString();
        }
    }
}

/*
 * Previews how equipping an item would change attack, defence and healing for one of the player's
 * actors. For equipment with no profession, it asks each actor in the player's roster for the
 * change and keeps the actor with the largest summed change, showing that actor's profession icon.
 * Otherwise it uses the actor of the matching profession. The three values are written with fixed
 * prefixes and colored green or red. The equipment is remembered so OnChangeClick can run the
 * preview again.
 */
using UnityEngine;

namespace Game
{
    public class EquipmentChange : MonoBehaviour
    {
        public UILabel m_EquipChangeAttack;
        public UILabel m_EquipChangeDefence;
        public UILabel m_EquipChangeCure;
        public UILabel m_EquipChangePro;
        public UISprite m_ProIcon;
        private int m_curEquipChangeId;
        private Equipment m_e;

        /// <summary>
        /// Runs ShowChanges again on the remembered equipment. m_e is set only when a ShowChanges
        /// call reached the display branch.
        /// </summary>
        public void OnChangeClick()
        {
            this.m_curEquipChangeId++;
            this.ShowChanges(this.m_e);
        }

        public void ShowChanges(Equipment e)
        {
            // The -99999 sentinels sum to -299997, so the first actor whose three changes total
            // more than that wins the first comparison.
            int fightChangeAfterEquipped = -99999;
            int num2 = -99999;
            int num3 = -99999;
            ActorData actor = null;
            this.m_curEquipChangeId = -1;
            if (e.m_EquipmentData.profession == Beltefen.Class.InvalidProfession)
            {
                for (int i = 0; i < Game.player.ActorCount; i++)
                {
                    int num5 = 0;
                    int num6 = 0;
                    int num7 = 0;
                    ActorData actor2 = null;
                    actor2 = Game.actors.FindActor(Game.player.GetActors()[i]);
                    if (actor2 != null)
                    {
                        actor2.FightValueChangedAfterEquipThisEquipment(e, out num5, out num6, out num7);
                        // The comparison is strict, so ties keep the earlier actor. For example,
                        // sums of 5 and then 5 keep the first actor.
                        if ((num5 + num6) + num7 > ((fightChangeAfterEquipped + num2) + num3))
                        {
                            fightChangeAfterEquipped = num5;
                            num2 = num6;
                            num3 = num7;
                            actor = actor2;
                        }
                    }
                }
                if (actor != null)
                {
                    this.m_ProIcon.gameObject.SetActive(true);
                    this.m_ProIcon.spriteName = EquipmentManager.GetProIconName(actor.profession);
                }
            }
            else
            {
                this.m_ProIcon.gameObject.SetActive(false);
                // A profession with no matching actor logs an error and hides the panel, leaving
                // m_e unchanged.
                actor = Game.actors.FindActorByPro(e.m_EquipmentData.profession);
                if (actor == null)
                {
                    Game.GameLogError("find equipment for none exist profession " + e.m_EquipmentData.profession);
                    base.gameObject.SetActive(false);
                    return;
                }
                actor.FightValueChangedAfterEquipThisEquipment(e, out fightChangeAfterEquipped, out num2, out num3);
            }
            // Only the profession-less path can reach here with a null actor, when the roster loop
            // found no actor at all, for example with an empty roster.
            if (actor == null)
            {
                base.gameObject.SetActive(false);
                Game.GameLogError("no actor");
            }
            else
            {
                base.gameObject.SetActive(true);
                string str = fightChangeAfterEquipped.ToString();
                Color white;
                string str2 = num2.ToString();
                Color color2;
                string str3 = num3.ToString();
                Color color3;
                // Zero and positive values both get the plus prefix and green. Only negative
                // values turn red, and they keep their own minus sign; for example, -4 is shown as
                // the prefix followed by -4.
                if (fightChangeAfterEquipped > 0)
                {
                    str = "攻+" + str;
                    white = Color.green;
                }
                else if (fightChangeAfterEquipped == 0)
                {
                    str = "攻+" + str;
                    white = Color.green;
                }
                else
                {
                    str = "攻" + str;
                    white = Color.red;
                }
                if (num2 > 0)
                {
                    str2 = "防+" + str2;
                    color2 = Color.green;
                }
                else if (num2 == 0)
                {
                    str2 = "防+" + str2;
                    color2 = Color.green;
                }
                else
                {
                    str2 = "防" + str2;
                    color2 = Color.red;
                }
                if (num3 > 0)
                {
                    str3 = "疗+" + str3;
                    color3 = Color.green;
                }
                else if (num3 == 0)
                {
                    str3 = "疗+" + str3;
                    color3 = Color.green;
                }
                else
                {
                    str3 = "疗" + str3;
                    color3 = Color.red;
                }
                this.m_EquipChangePro.text = actor.name + "装备之后";
                this.m_EquipChangeAttack.text = str;
                this.m_EquipChangeAttack.color = white;
                this.m_EquipChangeDefence.text = str2;
                this.m_EquipChangeDefence.color = color2;
                this.m_EquipChangeCure.text = str3;
                this.m_EquipChangeCure.color = color3;
                // Stored only after a successful display, so OnChangeClick repeats the last
                // equipment actually shown.
                this.m_e = e;
            }
        }

        private void Start()
        {
        }

        private void Update()
        {
        }
    }
}

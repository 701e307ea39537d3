/*
 * Drives the visible gear of a skeleton-animated actor by switching attachments on named skeleton
 * slots. Equipment comes from arena data for other players' actors and from the local bag for the
 * player's own. SetEquipemt turns it into a show id, and each body-part method maps one equipment
 * slot to one or more skeleton slots, using attachments named by show id and part. A show id of -1
 * means nothing equipped and clears those slots, with class exceptions for belts and greaves. The
 * skeleton reference is resolved in Awake, and every other method depends on it.
 */
using UnityEngine;
using System;
using LibCore;
using Beltefen;

namespace Game
{
    public class ActorAppearance : MonoBehaviour
    {
        /// <summary>
        /// Skeleton whose slots are switched. It is taken from the ActorAction hierarchy root and
        /// left null, with an error logged, if that root has no SkeletonAnimation.
        /// </summary>
        private SkeletonAnimation m_Animation;

        /// <summary>
        /// Public so the reference can be resolved again after the ActorAction hierarchy root
        /// changes. It needs an ActorAction on the same GameObject.
        /// </summary>
        public void ResetSkeletonAnimation()
        {
            ActorAction actionComp = this.GetComponent<ActorAction>();
            m_Animation = actionComp.m_ObjectHierarcyRoot.GetComponent<SkeletonAnimation>();
            if (m_Animation == null)
            {
                Game.GameLogError("error to get SkeletonAnimation");
            }
        }

        private void Awake()
        {
            ResetSkeletonAnimation();
        }

        private void Update()
        {
        }

        private void Start()
        {
            // Empties the manteau slot once when the actor starts, before any equipment is
            // applied.
            ClearAttachMent("manteau");
        }

        /// <summary>
        /// Builds the attachment key from the id padded to at least three digits, a slash, then the
        /// part. For example, id 7 with part "helmet" gives "007/helmet", and id 1234 gives
        /// "1234/helmet".
        /// </summary>
        private string GetAttachMentName(int equipmentId, string partName)
        {
            string values;
            values = string.Format("{0:000}", equipmentId);
            values = values + "/" + partName;
            return values;
        }

        private void ClearAttachMent(string slot)
        {
            // Skeletons without this slot are left untouched, so one method can serve classes
            // whose rigs lack some slots.
            if (m_Animation.skeleton.FindSlot(slot) == null)
            {
                return;
            }
            m_Animation.skeleton.SetAttachment(slot, null);
        }

        
        /// <summary>
        /// Shows the attachment for id and part on the slot. If the skeleton has no such
        /// attachment, nullReplacement is set instead; by default that is null, the same value
        /// ClearAttachMent uses to empty a slot.
        /// </summary>
        private void SetAttachMent(string slot, string part, int id, string nullReplacement = null)
        {
            if (m_Animation.skeleton.FindSlot(slot) == null)
            {
                return;
            }
            
            string attachName = GetAttachMentName(id, part);

			//尝试调整attachment, 若失败, 则使用nullReplacement来代替 
            if (m_Animation.skeleton.GetAttachment(slot, attachName) == null)
            {
                m_Animation.skeleton.SetAttachment(slot, nullReplacement);
            }
            else
            {
                m_Animation.skeleton.SetAttachment(slot, attachName);
            }
        }

        public void ShowWing(bool show)
        {
            if(show)
            {
                // The show path sets the wing attachment directly, without the FindSlot check used
                // when hiding.
                m_Animation.skeleton.SetAttachment("wing", "wing");
            }                
            else
            {
                ClearAttachMent("wing");
            }
        }

        /// <summary>
        /// Refreshes all ten equipment slot indices for the actor and does nothing if the actor is
        /// unknown.
        /// </summary>
        public void SetEquipmentShow(ulong actorGuid)
        {
            ActorData actorData = Game.actors.FindActor(actorGuid);
            if(actorData != null)
            {
                // Actors owned by another player read equipment ids from arena data, and the local
                // player's actors read them from the bag. An unknown arena entry leaves the
                // appearance unchanged.
                if (actorData.m_OwnerPlayerGuid != Game.player.Guid)
                {
                    Beltefen.ArenaActor arenaActor = Game.arena.FindArenaData(actorGuid);
                    if (arenaActor != null)
                    {
                        for(int i = 0; i < 10; ++i)
                        {
                            // Each slot is wrapped separately, so a failing slot is logged and the
                            // remaining slots still update.
                            try
                            {
                                EquipmentData equipmentData = Game.equipmentmgr.GetEquipmentData(arenaActor.equipments[i]);
                                if(equipmentData == null)
                                {
                                    // An empty icon index makes SetEquipemt clear that body part.
                                    SetEquipemt((EquipmentSlot)i, string.Empty, actorData.profession);
                                }
                                else
                                {
                                    SetEquipemt((EquipmentSlot)i, equipmentData.icon_index, actorData.profession);
                                }
                            }
                            catch(Exception e)
                            {
                                Game.GameLogException(e);
                            }
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < 10; ++i)
                    {
                        // These guid lookups run outside the try, so only failures inside
                        // SetEquipemt are caught and logged per slot.
                        ulong equipmentGuid = actorData.GetEquipmentOnSlot((EquipmentSlot)i, -1);
                        Equipment equipment = Game.bag.GetEquipmentEquipedByGuid(equipmentGuid);
                        try
                        {
                            if (equipment == null)
                            {
                                SetEquipemt((EquipmentSlot)i, string.Empty, actorData.profession);
                            }
                            else
                            {
                                SetEquipemt((EquipmentSlot)i, equipment.m_EquipmentData.icon_index, actorData.profession);
                            }
                        }
                        catch (Exception e)
                        {
                            Game.GameLogException(e);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Turns an icon index into a show id and applies it to the matching body part. An empty
        /// index keeps id at -1, which clears the part. Slot values outside the seven listed cases
        /// change nothing.
        /// </summary>
        public void SetEquipemt(EquipmentSlot slot, string iconIndex, Class profession)
        {
            int id = -1;
            switch (slot)
            {
                case Beltefen.EquipmentSlot.EQUIPMENT_HEAD:
                    if(iconIndex != string.Empty)
                    {
                        id = Game.EquipShowmgr.GetShowId(iconIndex, profession);
                    }
                    SetHelmet(id, profession);
                    break;
                case Beltefen.EquipmentSlot.EQUIPMENT_BODY:
                    if (iconIndex != string.Empty)
                    {
                        id = Game.EquipShowmgr.GetShowId(iconIndex, profession);
                    }
                    SetBody(id, profession);
                    break;
                case Beltefen.EquipmentSlot.EQUIPMENT_ARM:
                    if (iconIndex != string.Empty)
                    {
                        id = Game.EquipShowmgr.GetShowId(iconIndex, profession);
                    }
                    SetArm(id, profession);
                    break;
                case Beltefen.EquipmentSlot.EQUIPMENT_BELT:
                    if (iconIndex != string.Empty)
                    {
                        id = Game.EquipShowmgr.GetShowId(iconIndex, profession);
                    }
                    SetBelt(id, profession);
                    break;
                case Beltefen.EquipmentSlot.EQUIPMENT_LEG:
                    if (iconIndex != string.Empty)
                    {
                        id = Game.EquipShowmgr.GetShowId(iconIndex, profession);
                    }
                    SetLeg(id, profession);
                    break;
                case Beltefen.EquipmentSlot.EQUIPMENT_MAIN_WEAPON:
                    if (iconIndex != string.Empty)
                    {
                        // Main and assist weapons resolve through separate right and left lookups
                        // rather than GetShowId.
                        id = Game.EquipShowmgr.GetRWeaponShowId(iconIndex, profession);
                    }
                        SetMainWeapon(id, profession);
                    break;
                case Beltefen.EquipmentSlot.EQUIPMENT_ASSIST_WEAPON:
                    if (iconIndex != string.Empty)
                    {
                        id = Game.EquipShowmgr.GetLWeaponShowId(iconIndex, profession);
                    }
                        SetAssistWeapon(id, profession);
                    break;
            }
        }

        /// <summary>
        /// Applies a show id that is already known. Unlike SetEquipemt, -1 returns at once, so this
        /// method never clears a part.
        /// </summary>
        public void SetEquipemtByShowId(EquipmentSlot slot, int showId, Class profession)
        {
            if (showId == -1) return;

            switch (slot)
            {
                case Beltefen.EquipmentSlot.EQUIPMENT_HEAD:
                    SetHelmet(showId, profession);
                    break;
                case Beltefen.EquipmentSlot.EQUIPMENT_BODY:
                    SetBody(showId, profession);
                    break;
                case Beltefen.EquipmentSlot.EQUIPMENT_ARM:
                    SetArm(showId, profession);
                    break;
                case Beltefen.EquipmentSlot.EQUIPMENT_BELT:
                    SetBelt(showId, profession);
                    break;
                case Beltefen.EquipmentSlot.EQUIPMENT_LEG:
                    SetLeg(showId, profession);
                    break;
                case Beltefen.EquipmentSlot.EQUIPMENT_MAIN_WEAPON:
                    SetMainWeapon(showId, profession);
                    break;
                case Beltefen.EquipmentSlot.EQUIPMENT_ASSIST_WEAPON:
                    SetAssistWeapon(showId, profession);
                    break;
            }
        }

        /// <summary>
        /// Arms drive four slots, bracers and gauntlets on both sides, all named by the same id.
        /// </summary>
        public void SetArm(int id, Class profession)
        {
            if (id == -1)
            {
                ClearAttachMent("r_bracer");
                ClearAttachMent("l_bracer");
                ClearAttachMent("r_gauntlets");
                ClearAttachMent("l_gauntlets");
            }
            else
            {
                SetAttachMent("r_bracer", "r_bracer", id);
                SetAttachMent("l_bracer", "l_bracer", id);
                SetAttachMent("r_gauntlets", "r_gauntlets", id);
                SetAttachMent("l_gauntlets", "l_gauntlets", id);
            }
        }

        /// <summary>
        /// Belts also drive the pant slots, and which other slots change depends on profession.
        /// </summary>
        public void SetBelt(int id, Class profession)
        {
            //according to class
            if (id == -1)
            {
                // A sorceress with no belt is set to show id 1 on slots 1 to 6 and belt instead of
                // being cleared, giving "001/1" through "001/belt".
                if(profession == Class.Sorceress)
                {
                    SetAttachMent("1", "1", 1);
                    SetAttachMent("2", "2", 1);
                    SetAttachMent("3", "3", 1);
                    SetAttachMent("4", "4", 1);
                    SetAttachMent("5", "5", 1);
                    SetAttachMent("6", "6", 1);
                    SetAttachMent("belt", "belt", 1);
                }
                else if(profession == Class.Monk)
                {
                    ClearAttachMent("belt");
                    // A monk with no belt gets the plain "list" attachment, set directly without a
                    // slot check.
                    m_Animation.skeleton.SetAttachment("list", "list");
                }
                else
                {
                    ClearAttachMent("belt");
                }
                // Pants are cleared for every profession when no belt is worn.
                ClearAttachMent("l_pants");
                ClearAttachMent("r_pants");
            }
            else
            {
                if(profession ==Class.Sorceress)
                {
                    SetAttachMent("1", "1", id);
                    SetAttachMent("2", "2", id);
                    SetAttachMent("3", "3", id);
                    SetAttachMent("4", "4", id);
                    SetAttachMent("5", "5", id);
                    SetAttachMent("6", "6", id);
                    SetAttachMent("belt", "belt", id);
                }
                else if(profession == Class.Monk)
                {
                    SetAttachMent("belt", "belt", id);
                    SetAttachMent("list", "list", id);                    
                }
                else
                {
                    SetAttachMent("belt", "belt", id);
                }

                // Pants take the belt's show id for every profession.
                SetAttachMent("l_pants", "l_pants", id);
                SetAttachMent("r_pants", "r_pants", id);
                
                
            }
        }

        /// <summary>
        /// Legs set both shoes. Greaves are touched only for non-sorceress professions, so a
        /// sorceress's greave slots keep whatever they held.
        /// </summary>
        public void SetLeg(int id, Class profession)
        {
            //according to class
            if (id == -1)
            {
                ClearAttachMent("l_shoe");
                ClearAttachMent("r_shoe");
                if(profession != Class.Sorceress)
                {
                    ClearAttachMent("l_greaves");
                    ClearAttachMent("r_greaves");
                }
            }
            else
            {                
                SetAttachMent("l_shoe", "l_shoe", id);
                SetAttachMent("r_shoe", "r_shoe", id);
                if (profession != Class.Sorceress)
                {
                    SetAttachMent("l_greaves", "l_greaves", id);
                    SetAttachMent("r_greaves", "r_greaves", id);
                }
            }
        }

        public void SetHelmet(int id, Class profession)
        {
            if (id == -1)
            {
                ClearAttachMent("helmet");
            }
            else
            {
                SetAttachMent("helmet", "helmet", id);
            }
            
        }

        /// <summary>
        /// Body armor covers the chest plate and both shoulder pieces.
        /// </summary>
        public void SetBody(int id, Class profession)
        {
            if (id == -1)
            {
                ClearAttachMent("plastron");
                ClearAttachMent("r_pauldron");
                ClearAttachMent("l_pauldron");
            }
            else
            {
                SetAttachMent("plastron", "plastron", id);
                SetAttachMent("r_pauldron", "r_pauldron", id);
                SetAttachMent("l_pauldron", "l_pauldron", id);
            }
        }

        /// <summary>
        /// Sorceress and hunter hold the main weapon on the left. A hunter with id 12 gets
        /// "012/left" on l_weapon, while other classes get "012/right" on r_weapon.
        /// </summary>
        public void SetMainWeapon(int id, Class profession)
        {
            string slotName = "r_weapon";            
            if (profession == Class.Sorceress || profession == Class.Hunter)
            {
                slotName = "l_weapon";
            }

            string partName = "right";
            if (profession == Class.Sorceress || profession == Class.Hunter)
            {
                partName = "left";
            }

            if (id == -1)
            {
                ClearAttachMent(slotName);
            }
            else
            {
                SetAttachMent(slotName, partName, id);
            }
            
        }

        /// <summary>
        /// Mirrors SetMainWeapon with the opposite hand, so sorceress and hunter put the assist
        /// weapon on r_weapon with part "right".
        /// </summary>
        public void SetAssistWeapon(int id, Class profession)
        {
            string slotName = "l_weapon";            
            if (profession == Class.Sorceress || profession == Class.Hunter)
            {
                slotName = "r_weapon";
            }

            string partName = "left";
            if (profession == Class.Sorceress || profession == Class.Hunter)
            {
                partName = "right";
            }

            if (id == -1)
            {
                ClearAttachMent(slotName);
            }
            else
            {
                SetAttachMent(slotName, partName, id);                
            }
        }
    }


}

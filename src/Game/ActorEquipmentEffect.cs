/*
 * Shows effect objects for equipped items by toggling children of one container made from a prefab
 * and pinning each to a skeleton bone. ShowEffect maps an equipment slot to one or two effect slot
 * indices, a child-name suffix and a bone. DoShowEffect hides the child for the id last stored at
 * that index, shows the child named by the new id, and rebinds its BoneFollower. Without a prefab
 * no container is made, and every call leaves things unchanged.
 */
using UnityEngine;
using Beltefen;
using Spine;

namespace Game
{
    public class ActorEquipmentEffect : MonoBehaviour
    {
        private SkeletonAnimation m_SkeletonAnimation;
        /// <summary>
        /// Last show id for each effect slot index from 1 to 9. It starts at 0, so the first call
        /// for a slot hides a child named with id 0 if one exists.
        /// </summary>
        private int[] m_OldEquipment = new int[10];
        public GameObject m_EquipmentEffectsPrefab;
        private GameObject m_EffectContainer = null;

        public void ResetSkeletonAnimation()
        {
            ActorAction actionComp = this.GetComponent<ActorAction>();
            m_SkeletonAnimation = actionComp.m_ObjectHierarcyRoot.GetComponent<SkeletonAnimation>();
            if (m_SkeletonAnimation == null)
            {
                Game.GameLogError("error to get SkeletonAnimation");
            }
        }

        void Awake()
        {
            ResetSkeletonAnimation();
        }

        void Start()
        {

        }

        void Update()
        {

        }

        void OpenEffect()
        {
            if (m_EquipmentEffectsPrefab == null)
            {
                return;
            }
            // Created lazily on the first ShowEffect and parented to this actor.
            m_EffectContainer = GameObject.Instantiate(m_EquipmentEffectsPrefab) as GameObject;
            m_EffectContainer.transform.parent = this.gameObject.transform;
        }

        void DoShowEffect(string spineSlot, int id, int effectSlot, string boneName)
        {
            if (effectSlot > 10)
            {
                Game.GameLogError("effectSlot out of bounds " + effectSlot);
                return;
            }

            if (m_EffectContainer == null)
            {
                return;
            }

            int oldShowId = m_OldEquipment[effectSlot];
            if (oldShowId != -1)
            {
                if (m_EffectContainer == null)
                {
                    return;
                }

                Transform oldEffect = m_EffectContainer.gameObject.transform.Find(oldShowId + spineSlot);
                if (oldEffect != null)
                {
                    oldEffect.gameObject.SetActive(false);
                }
            }

            // Children are named by show id plus suffix; for example, id 12 with "_helmet" is
            // "12_helmet".
            Transform newEffect = m_EffectContainer.gameObject.transform.Find(id + spineSlot);
            if (newEffect != null)
            {
                // An id of -1 leaves a matching child inactive.
                newEffect.gameObject.SetActive(id != -1);
                BoneFollower boneFollower = newEffect.GetComponent<BoneFollower>();
                if (boneFollower)
                {
                    // Rebinds the follower to this actor's skeleton and bone; a missing bone keeps
                    // the follower's previous binding.
                    Bone boneFind = m_SkeletonAnimation.skeleton.FindBone(boneName);
                    if (boneFind != null)
                    {
                        boneFollower.bone = boneFind;
                        boneFollower.skeletonRenderer = m_SkeletonAnimation;
                    }
                }
            }

            // Stored even if no child was found, so the next call hides by this id.
            m_OldEquipment[effectSlot] = id;

        }

        /// <summary>
        /// Destroys the container but leaves m_OldEquipment as it was.
        /// </summary>
        public void DeleteEffect()
        {
            if (m_EffectContainer != null)
            {
                GameObject.Destroy(m_EffectContainer);
            }
        }

        /// <summary>
        /// Deactivates every child without touching m_OldEquipment.
        /// </summary>
        public void HideAllEffect()
        {
            if (m_EffectContainer == null)
            {
                return;
            }

            int childCount = m_EffectContainer.gameObject.transform.childCount;
            for (int i = 0; i < childCount; ++i)
            {
                Transform child = m_EffectContainer.gameObject.transform.GetChild(i);
                child.gameObject.SetActive(false);
            }
        }

        public void ShowEffect(int showId, EquipmentSlot slot, Class profession)
        {
            if (m_EffectContainer == null)
            {
                OpenEffect();
            }

            switch (slot)
            {
                case Beltefen.EquipmentSlot.EQUIPMENT_HEAD:
            	    DoShowEffect("_helmet", showId, 1, "head");
                    break;
                case Beltefen.EquipmentSlot.EQUIPMENT_BODY:
                    // Pauldron bones differ by class: a sorceress pins the left one to body, and a
                    // monk pins both to body.
                    if (profession == Class.Sorceress)
                    {
                        DoShowEffect("_l_pauldron", showId, 2, "body");
                        DoShowEffect("_r_pauldron", showId, 3, "r_pauldron");
                    }
                    else if (profession == Class.Monk)
                    {
                        DoShowEffect("_l_pauldron", showId, 2, "body");
                        DoShowEffect("_r_pauldron", showId, 3, "body");
                    }
                    else
                    {
                        DoShowEffect("_l_pauldron", showId, 2, "l_pauldron");
                        DoShowEffect("_r_pauldron", showId, 3, "r_pauldron");
                    }
                    break;
                case Beltefen.EquipmentSlot.EQUIPMENT_ARM:
                    DoShowEffect("_bracer", showId, 4, "r_forearm");
                    break;
                case Beltefen.EquipmentSlot.EQUIPMENT_BELT:
                    DoShowEffect("_belt", showId, 5, "belt");
                    break;
                case Beltefen.EquipmentSlot.EQUIPMENT_LEG:
                    DoShowEffect("_l_shoe", showId, 6, "r_foot");
                    DoShowEffect("_r_shoe", showId, 7, "l_foot");
                    break;
                case Beltefen.EquipmentSlot.EQUIPMENT_MAIN_WEAPON:
                    DoShowEffect("_r_weapon", showId, 8, "r_weapon");
                    break;
                case Beltefen.EquipmentSlot.EQUIPMENT_ASSIST_WEAPON:
                    DoShowEffect("_l_weapon", showId, 9, "l_weapon");
                    break;
            }
        }

        /// <summary>
        /// Uses the same lookup as SetEquipemt for armor, but here weapons also go through
        /// GetShowId.
        /// </summary>
        public void ShowEffectByIconId(string iconIndex, Class profession, EquipmentSlot slot)
        {
            int id = -1;
            if (iconIndex != string.Empty)
            {
                id = Game.EquipShowmgr.GetShowId(iconIndex, profession);
            }
            ShowEffect(id, slot, profession);
        }
    }
}

/*
 * Draws one equipment slot on the actor info panel: quality background, icon, step, enhance level,
 * socket gems and a glyph particle. SetEquipment looks the item up by guid in either the hyper
 * store or the bag and fills the widgets. ClearEquipment resets the slot to empty. OnClicked hands
 * the click to the parent panel, using ulong.MaxValue in m_Guid to tell an empty slot from a
 * filled one.
 */
using UnityEngine;
using Beltefen;

namespace Game
{
    public class EquipmentInActorInfo : MonoBehaviour
    {
        public UISprite m_Quality;
        public UISprite m_Frame;
        public UISprite m_Icon;
        public UILabel m_Level;
        public UISprite m_LevelBack;
        public UISprite m_HasBetter;
        public UILabel m_Step;
        public GameObject m_Particle;
        public EquipmentSlot m_Slot;
        public UISprite[] m_SlotSprite;
        /// <summary>
        /// Set only by SetEquipment, so OnClicked needs a SetEquipment call first.
        /// </summary>
        private ActorEquipmentInfo m_Parent;
        [HideInInspector]
        public ulong m_Guid = ulong.MaxValue;

        // Use this for initialization
        void Start()
        {
            if (m_Particle != null)
            {
                // Shrinks the glyph effect to three quarters of its size inside the slot frame.
                m_Particle.gameObject.transform.localScale = new Vector3(0.75f, 0.75f, 0.75f);
            }
        }

        // Update is called once per frame
        void Update()
        {

        }

        void OnEnable()
        {

        }

        void OnDisable()
        {

        }

        /// <summary>
        /// IsHyper picks the store the guid is looked up in. A guid of ulong.MaxValue, or a guid
        /// that is not found, hides the step label, the particle and every socket sprite. In those
        /// cases the icon, quality background and frame are not changed here.
        /// </summary>
        public void SetEquipment(ulong EquipmentGuid, ActorEquipmentInfo parent, EquipmentSlot slot, bool isHyper)
        {
            m_Guid = EquipmentGuid;
            m_Parent = parent;
            m_Slot = slot;
            if (EquipmentGuid != ulong.MaxValue)
            {
                Equipment EquipmentInfo;
                if (isHyper)
                {
                    EquipmentInfo = Game.hyper.GetEquipment(EquipmentGuid);
                }
                else
                {
                    EquipmentInfo = Game.bag.GetEquipmentAllByGuid(EquipmentGuid);
                }
                if (EquipmentInfo != null)
                {
                    m_Quality.gameObject.SetActive(true);
                    m_Quality.spriteName = Game.equipmentmgr.GetBackgroundByQuality(EquipmentInfo.m_EquipmentData.quality);
                    m_Icon.gameObject.SetActive(true);
                    m_Icon.spriteName = EquipmentInfo.m_EquipmentData.icon;
                    m_LevelBack.gameObject.SetActive(true);
                    m_Level.text = EquipmentInfo.m_EquipmentData.step + "阶";
                    m_Frame.spriteName = Game.equipmentmgr.GetFrameByQuality(EquipmentInfo.m_EquipmentData.quality);
                    if (EquipmentInfo.m_EnhanceLevel > 0)
                    {
                        m_Step.gameObject.SetActive(true);
                        m_Step.text = "+" + EquipmentInfo.m_EnhanceLevel;
                    }
                    else
                    {
                        m_Step.text = string.Empty;
                        m_Step.gameObject.SetActive(false);
                    }
                    var slotCount = EquipmentInfo.slots.Count;
 
                    // Bounded by both the item's socket count and the number of sprites, so
                    // neither list is over-indexed.
                    for (int i = 0; i < System.Math.Min(slotCount, m_SlotSprite.Length); ++i)
                    {
                        if (m_SlotSprite[i] != null)
                        {
                            // Socket state 1 shows the generic gem sprite (id -1) tinted almost
                            // black. State 2 shows the gem for the first attribute of the socketed
                            // item. Any other state hides the sprite.
                            if (EquipmentInfo.slots[i].state == 1)
                            {
                                m_SlotSprite[i].gameObject.SetActive(true);
                                m_SlotSprite[i].spriteName = EquipmentManager.GetCommonGem(-1);
                                m_SlotSprite[i].color = new Color(0.01f, 0.01f, 0.01f,1);
                            }
                            else if (EquipmentInfo.slots[i].state == 2)
                            {
                                m_SlotSprite[i].gameObject.SetActive(true);
                                var itemData = Game.itemmgr.GetItemData(EquipmentInfo.slots[i].cfgindex);
                                m_SlotSprite[i].spriteName = EquipmentManager.GetCommonGem(itemData.attriId[0]);
                                m_SlotSprite[i].color = Color.white;
                            }
                            else
                            {
                                m_SlotSprite[i].gameObject.SetActive(false);
                            }
                        }
                    }

                    if (m_Particle != null)
                    {
                        // A glyph gem id of -1 means no glyph, so the effect is shown only when a
                        // glyph is set.
                        if (EquipmentInfo.m_GlyphGemId != -1)
                        {
                            m_Particle.gameObject.SetActive(true);
                        }
                        else
                        {
                            m_Particle.gameObject.SetActive(false);
                        }
                    }
                }
                else
                {
                    m_Step.gameObject.SetActive(false);
                    if (m_Particle != null)
                    {
                        m_Particle.gameObject.SetActive(false);
                    }
                    for (int i = 0; i < m_SlotSprite.Length; ++i)
                    {
                        m_SlotSprite[i].gameObject.SetActive(false);
                    }
                }
            }
            else
            {
                m_Step.gameObject.SetActive(false);
                for (int i = 0; i < m_SlotSprite.Length; ++i)
                {
                    m_SlotSprite[i].gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Resetting m_Guid to the sentinel makes a later click go to the parent's empty-slot
        /// handler. The step label and socket sprites are left as they are.
        /// </summary>
        public void ClearEquipment()
        {
            m_Icon.gameObject.SetActive(false);
            m_Guid = ulong.MaxValue;
            m_Quality.gameObject.SetActive(false);
            m_LevelBack.gameObject.SetActive(false);
            m_Frame.spriteName = "frame6pix";
            if (m_Particle != null)
            {
                m_Particle.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Shows or hides the marker that a better item is available for this slot.
        /// </summary>
        public void ShowPlus(bool show)
        {
            m_HasBetter.gameObject.SetActive(show);
        }

        public void OnClicked()
        {
            var cameraScript = Camera.main.GetComponent<MainSceneManager>();
            // Routes the click by the sentinel: an empty slot passes only its slot, while a filled
            // one also passes the equipment guid.
            if (m_Guid == ulong.MaxValue)
            {
                m_Parent.OnEmptyEquipmentSlotClicked(m_Slot);
            }
            else
            {
                m_Parent.OnEquipmentInActorInfoClicked(m_Guid,m_Slot);
            }
            // The better-item marker is hidden after the first click on the slot.
            if (m_HasBetter.gameObject.activeSelf)
            {
                m_HasBetter.gameObject.SetActive(false);
            }
        }
    }
}

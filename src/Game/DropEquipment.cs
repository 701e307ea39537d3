/*
 * Animates a dropped equipment item through three timed phases. It waits, then plays a sound and
 * reveals the box. After 3 more seconds it flies toward the target and shrinks until it is
 * destroyed. SetDestination, called before the first wait ends, sets the target, adds the stagger
 * delay and picks the sprite and tint from the equipment's config.
 */
using System;
using UnityEngine;

namespace Game
{
    public class DropEquipment : MonoBehaviour
    {

        public GameObject m_Box;

        public SpriteRenderer m_Sprite;

        public Sprite[] m_Equipments;

        private Vector3 m_Destination;

        /// <summary>
        /// 0 is the initial wait, 1 is the 3-second hold, 2 is the fly and shrink.
        /// </summary>
        private int m_Phase = 0;

        /// <summary>
        /// Starts at 1 second plus the delay from SetDestination; phase 1 reuses it for the
        /// 3-second hold.
        /// </summary>
        private float m_Time = 1.0f;

        private Vector3 m_vec2LastDistance = Vector3.zero;
        private float m_ScaleFactor = 1.0f;

        // Use this for initialization
        void Start()
        {
        }

        // Update is called once per frame
        public void Update()
        {
            if (m_Phase == 0)
            {
                m_Time -= Time.deltaTime;

                if (m_Time <= 0)
                {
                    DarkTonic.MasterAudio.MasterAudio.PlaySound("Battle_EquipmentFlippy", 1, null, 0, null);

                    m_Box.gameObject.SetActive(true);
                    m_Time = 3.0f;
                    m_Phase = 1;
                }
            }
            else if (m_Phase == 1)
            {
                m_Time -= Time.deltaTime;

                if (m_Time <= 0)
                {
                    m_Phase = 2;
                }
            }
            else if (m_Phase == 2)
            {
                Vector3 localPosition = base.transform.localPosition;
                Vector3 vec2NowDistance = localPosition;
                vec2NowDistance = m_Destination;
                Vector3 vec2Distance = vec2NowDistance - localPosition;
                // Destroyed within 0.3 units of the target, or once the direction reverses against
                // the last frame's (x and y only, through Vector2.Dot).
                if (vec2Distance.magnitude <= 0.3 || Vector2.Dot(vec2Distance, m_vec2LastDistance) < 0)
                {
                    Destroy(gameObject);
                }
                else
                {
                    vec2Distance.Normalize();

                    m_vec2LastDistance = vec2Distance;

                    // Travel speed of 8 units per second.
                    vec2Distance *= 8;
                    localPosition.x += vec2Distance.x * Time.deltaTime;
                    localPosition.y += vec2Distance.y * Time.deltaTime;
                    localPosition.z += vec2Distance.z * Time.deltaTime;
                    
                    base.transform.localPosition = localPosition;
                }
                // The factor drops by 0.3 per second and multiplies the scale every frame, so the
                // shrink compounds. For example, one 0.02 s frame scales by 0.994.
                m_ScaleFactor -= 0.3f * Time.deltaTime;
                base.transform.localScale *= m_ScaleFactor;
            }
            else
            {

            }
        }

        /// <summary>
        /// Sets the destination.
        /// </summary>
        /// <param name="pos">The pos.</param>
        /// <param name="configId">The equipment config id.</param>
        /// <param name="delay">The delay which assignd for this equipment, make that visual like continues drop items.</param>
        public void SetDestination(Vector3 pos, int configId, float delay)
        {
            m_Destination = pos;

            // For example, a delay of 0.5 makes the item reveal after 1.5 seconds.
            m_Time += delay;
            EquipmentData ed = Game.equipmentmgr.GetEquipmentData(configId);

            if (ed != null)
            {
                // The equipment type's integer value indexes m_Equipments directly.
                int type = (int)(ed.equipmentType);

                // An unknown config or a type past the array leaves the sprite and color as they
                // were.
                if (type < m_Equipments.Length)
                {
                    m_Sprite.sprite = m_Equipments[type];

                    // The color comes from the item's quality, through
                    // Game.equipmentmgr.GetColorForQuality.
                    m_Sprite.color = Game.equipmentmgr.GetColorForQuality(ed.quality);
                }

            }

        }
    }
}

/*
 * One portrait slot in the actor strip. SetActor fills the slot, and Reset returns it to a locked,
 * masked, empty state. Selected toggles the mask and ring colour and plays a TweenScale on the
 * same GameObject. While the mask is visible, Update polls the actor's red-dot flag every half
 * second.
 */
using UnityEngine;

namespace Game
{
    public class ActorInActorList2 : MonoBehaviour
    {
        public UISprite m_Head;
        public UISprite m_RedDot;
        public UISprite m_Mask;
        public UISprite m_Ring;
        public UISprite m_Lock;
        public ModuleOpener.ModuleNameOfGame m_Module = ModuleOpener.ModuleNameOfGame.BASE;

        [HideInInspector]
        public ulong m_ActorGuid = ulong.MaxValue;

        TweenScale m_Tweener;
        float m_Interval = 0.5f;

        void Start()
        {
            
        }
        // Update is called once per frame
        void Update()
        {
            // Countdown timer, so the red dot is refreshed at most every 0.5 s while the slot is
            // unselected.
            m_Interval -= Time.deltaTime;
            if (m_Interval < 0)
            {
                // The mask is hidden while the slot is selected. In that case the red dot is
                // hidden every frame, because the timer is not restored in this branch.
                if (!m_Mask.gameObject.activeSelf)
                {
                    m_RedDot.gameObject.SetActive(false);
                }
                else
                {
                    ActorData ad = Game.actors.FindActor(m_ActorGuid);
                    if (ad != null)
                    {
                        m_RedDot.gameObject.SetActive(ad.ShowRedDot());
                    }
                    m_Interval = 0.5f;
                }
            }
        }
        public void SetActor(string head, ulong guid)
        {
            m_ActorGuid = guid;
            m_Head.spriteName = head;
            m_Lock.gameObject.SetActive(false);
        }
        /// <summary>
        /// Requires a TweenScale on this GameObject; rewinding it undoes any enlargement left by a
        /// previous selection.
        /// </summary>
        public void Reset()
        {
            TweenScale tweener = gameObject.GetComponent<TweenScale>();
            tweener.ResetToBeginning();
            m_Lock.gameObject.SetActive(true);
            m_Mask.gameObject.SetActive(true);
            m_Head.spriteName = string.Empty;
            m_Ring.color = new Color32(88, 88, 88, 255);
            m_ActorGuid = ulong.MaxValue;
        }
        public void Selected(bool selected)
        {
            if (selected)
            {
                m_Mask.gameObject.SetActive(false);
                m_Ring.color = new Color32(44, 128, 197, 255);
                TweenScale tweener = gameObject.GetComponent<TweenScale>();
                tweener.PlayForward();
            }
            else
            {
                m_Mask.gameObject.SetActive(true);
                m_Ring.color = new Color32(88, 88, 88, 255);
                TweenScale tweener = gameObject.GetComponent<TweenScale>();

                tweener.PlayReverse();
            }
            // Zeroing the timer makes the next Update refresh the red dot at once.
            m_Interval = 0;
        }
    }
}

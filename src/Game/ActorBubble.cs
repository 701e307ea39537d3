/*
 * Shows a speech bubble of up to three text lines above an actor, with fixed texts chosen per game
 * event. TryPopBubble routes an event name to the monster or hero table, which rolls a random
 * number and may call PopBubble. PopBubble fills the lines, sizes the bubble frame and sets timing
 * fields. Update reads those fields each frame to reveal a delayed bubble and hide it when it
 * expires. Awake finds the child hierarchy by fixed paths, so those objects must exist in the
 * prefab.
 */
using UnityEngine;
using Beltefen;
using System;

namespace Game
{
    public class ActorBubble : MonoBehaviour
    {
        /// <summary>
        /// Text lines from top to bottom. PopBubble fills them bottom-aligned, so the last chunk of
        /// text always lands in index 2.
        /// </summary>
        private TextMesh[] m_Lines = null;
        private GameObject m_Bubble = null;
        private Vector3 m_OriginScale = Vector3.one;
        private bool m_IsMonster = true;

        private Transform m_BubbleUp = null;
        private Transform m_BubbleMiddle = null;

        /// <summary>
        /// Time.time at which the bubble hides; this already includes any delay.
        /// </summary>
        private float m_EndTime = 0;
        /// <summary>
        /// Time.time at which a delayed bubble appears, where 0 means no pending start.
        /// </summary>
        private float m_StartTime = 0;
        /// <summary>
        /// Seconds left before the hero's dying bubble may show again. It counts down every frame
        /// and may go negative.
        /// </summary>
        private float m_DyingCd = 0;
        /// <summary>
        /// True while the bubble is visible, which blocks new bubbles that are not forced.
        /// </summary>
        private bool m_Show = false;

        void Awake()
        {
            m_Bubble = this.gameObject.transform.Find("BubbleAnchor/Bubble").gameObject;
            // Cached so PopBubble scales from the prefab's size rather than from the last applied
            // scale.
            m_OriginScale = m_Bubble.transform.localScale;
            m_Lines = new TextMesh[3];
            m_Lines[0] = m_Bubble.transform.Find("chat_bubble_down/Text1").gameObject.GetComponent<TextMesh>();
            m_Lines[1] = m_Bubble.transform.Find("chat_bubble_down/Text2").gameObject.GetComponent<TextMesh>();
            m_Lines[2] = m_Bubble.transform.Find("chat_bubble_down/Text3").gameObject.GetComponent<TextMesh>();

            // Lines are placed at fixed heights 0.25 apart, from 1.05 at the top to 0.55 at the
            // bottom.
            Vector3 temp = m_Lines[0].gameObject.transform.localPosition;
            temp.y = 1.05f;
            temp.x = -0.66f;
            m_Lines[0].gameObject.transform.localPosition = temp;

            temp = m_Lines[1].gameObject.transform.localPosition;
            temp.y = 0.8f;
            temp.x = -0.66f;
            m_Lines[1].gameObject.transform.localPosition = temp;

            temp = m_Lines[2].gameObject.transform.localPosition;
            temp.y = 0.55f;
            temp.x = -0.66f;
            m_Lines[2].gameObject.transform.localPosition = temp;

            m_BubbleUp = this.gameObject.transform.Find("BubbleAnchor/Bubble/chat_bubble_down/chat_bubble_up");
            m_BubbleMiddle = this.gameObject.transform.Find("BubbleAnchor/Bubble/chat_bubble_down/chat_bubble_middle");

            temp = m_BubbleMiddle.transform.localPosition;
            temp.y = 0.45f;
            m_BubbleMiddle.transform.localPosition = temp;
        }

        void Start()
        {

        }

        /// <summary>
        /// Chooses which event table TryPopBubble uses; the default is the monster table.
        /// </summary>
        public void SetIsMonster(bool isMonster)
        {
            m_IsMonster = isMonster;
        }

        void Update()
        {
            // The cooldown runs whether or not a bubble is showing.
            m_DyingCd -= Time.deltaTime;
            // A pending delayed bubble becomes visible once its start time has passed.
            if(m_StartTime != 0 && m_StartTime < Time.time)
            {
                m_Show = true;
                m_Bubble.gameObject.SetActive(true);
                m_StartTime = 0;
            }

            if(!m_Show)
            {
                return;
            }

            // Expiry uses m_EndTime, which already counts the delay, so a bubble stays visible for
            // about its duration.
            if (m_EndTime < Time.time)
            {
                m_Show = false;
                m_Bubble.gameObject.SetActive(false);
            }            
        }

        

        /// <summary>
        /// Shows text for duration seconds after delay seconds. A visible bubble is kept unless
        /// force is set. A bubble still waiting on its delay is not visible yet, so a later call
        /// replaces it.
        /// </summary>
        public void PopBubble(string text, float duration, float delay = 0, float scale = 1f, bool force = false)
        {
            if (!force && m_Show)
            {
                return;
            }

            // For example, at time 10 with duration 4 and delay 2, the bubble appears at 12 and
            // hides after 16.
            m_EndTime = Time.time + duration + delay;
            if (delay == 0)
            {
                m_Bubble.gameObject.SetActive(true);
                m_Show = true;
            }
            else
            {
                m_StartTime = Time.time + delay;
            }

            for(int i = 0; i < m_Lines.Length; ++i)
            {
                m_Lines[i].text = string.Empty;
            }

            // Scale is taken from the cached original, but the position is multiplied in place, so
            // scales other than 1 compound across calls.
            Vector3 scale3 = m_OriginScale * scale;
            m_Bubble.transform.localScale = scale3;
            Vector3 pos = m_Bubble.transform.localPosition;
            pos *= scale;
            m_Bubble.transform.localPosition = pos;

            // Text is cut into 7-character chunks and at most three lines are used, with the last
            // used line taking the whole remainder. For example, 10 characters give Text2
            // characters 0-6 and Text3 characters 7-9. With 25 characters, Text1 and Text2 get 7
            // each and Text3 gets the remaining 11.
            int numLines = Mathf.CeilToInt(text.Length / 7f);
            int line = Math.Min(numLines, m_Lines.Length);
            for(int i = 0; i < line; ++i)
            {
                if (i == (line - 1))
                {
                    m_Lines[2].text = text.Substring(i * 7);
                }
                else
                {
                    m_Lines[2 - (line - 1) + i].text = text.Substring(i * 7, 7);
                }
            }

            
            // Sets the frame shape per line count: middle is the y scale of the stretchable middle
            // piece, and up is the y position of the top piece. Empty text uses 0 lines and the
            // smallest frame.
            float middle;
            float up;
            if(line == 1)
            {
                up = 0.62f;
                middle = 0.2f;
            }
            else if(line == 2)
            {
                up = 0.83f;
                middle = 1.2f;
            }
            else if(line == 3)
            {
                up = 1.05f;
                middle = 2.4f;
            }
            else
            {
                up = 0.6f;
                middle = 0f;
            }

            if(m_BubbleMiddle != null)
            {
                Vector3 middleScale = m_BubbleMiddle.localScale;
                middleScale.y = middle;
                m_BubbleMiddle.localScale = middleScale;
            }
                        
            if(m_BubbleUp != null)
            {
                Vector3 upPos = m_BubbleUp.localPosition;
                upPos.y = up;
                m_BubbleUp.localPosition = upPos;
            }


        }

        /// <summary>
        /// Also cancels a pending delayed bubble by zeroing the start time.
        /// </summary>
        public void ClearBubble()
        {
            m_Bubble.gameObject.SetActive(false);
            m_Show = false;
            m_StartTime = 0;
            m_EndTime = 0;
        }

        /// <summary>
        /// For monsters, only battle_win, catched and useskill show anything; the other event names
        /// roll but pop nothing.
        /// </summary>
        void PopMonsterBubble(string time, string p1, int p2, float p3, bool p4)
        {
            // Uniform roll from 0 to 1, compared against each event's chance.
            float possiblity = UnityEngine.Random.Range(0f, 1f);
            switch (time)
            {
                case "battle_win":
                    if (possiblity < 0.5)
                    {
                        PopBubble("再刷一点装备再来跟我打吧", 4f);
                    }
                    break;
                case "battle_begin":
                    if (possiblity < 0.9)
                    {
                    }
                    break;
                case "equip_drop":
                    break;
                case "equiped":
                    break;
                case "dying":
                    if (possiblity < 0.9)
                    {
                    }
                    break;
                case "hurt":
                    if (possiblity < 0.9)
                    {
                    }
                    break;
                case "die":
                    if (possiblity < 0.5)
                    {
                    }
                    break;
                case "catched":
                    if (possiblity < 0.5)
                    {
                        PopBubble("不要把我关起来！", 4f);
                    }
                    else
                    {
                        PopBubble("放我出去！", 4f);
                    }
                    break;
                // For useskill, p3 is the chance of showing and p1 is the text, shown for 2
                // seconds.
                case "useskill":
                    if (possiblity <= p3)
                    {                        

                        PopBubble(p1, 2);
                    }
                    break;
            }
        }

        void PopHeroBubble(string time, string p1, int p2, float p3, bool p4)
        {            
            float possiblity = UnityEngine.Random.Range(0f, 1f);
            switch(time)
            {
                case "battle_win":
                    {
                        ActorAction actorAction = this.gameObject.GetComponent<ActorAction>();
                        // Health is cast to float so the ratio is fractional. For example, 40 of
                        // 100 gives 0.4, which falls into the random middle tier.
                        float hp_percent = (float)actorAction.m_HealthNow / (float)actorAction.m_HealthMax;

                        if (hp_percent < 0.3f)
                        {
                            PopBubble("好危险！我需要更多防具！", 4f);
                        }
                        else if (hp_percent < 0.6f)
                        {
                            // Between 30% and 60% health, the roll picks one of three texts with
                            // chances of 50%, 30% and 20%.
                            if (possiblity < 0.5)
                            {
                                PopBubble("血量回复之后再前进", 4f);
                            }
                            else if (possiblity < 0.8)
                            {
                                PopBubble("生命不息，战斗不止", 4f);
                            }
                            else
                            {
                                PopBubble("走起，下一个！", 4f);
                            }
                        }
                        else
                        {
                            PopBubble("这里的怪都好容易杀了，我们去下一个场景吧", 4f);
                        }
                    }
                    
                    break;
                case "battle_begin":
                    // p3 above 1.5 wins over the elite flag p4, which wins over p2 equal to 2.
                    // These bubbles wait 2 seconds before showing.
                    if (p3 > 1.5f)
                    {
                        PopBubble("我感觉这里有点危险，还是去低级一点的地方吧", 4f, 2f);
                    }
                    else if(p4)
                    {
                        if (possiblity < 0.9)
                        {
                            PopBubble("来了个精英怪，会掉落更好的东西，但是也更强", 4f, 2f);

                        }
                    }
                    else if(p2 == 2)
                    {
                        if(possiblity < 0.9)
                        {
                            PopBubble("两个一起来我也不怕！", 4f, 2f);

                        }
                    }
                    
                    break;
                case "equip_drop":
                    if (possiblity < 0.9)
                    {
                        PopBubble("又掉了一件装备，打开箱子看看，能不能给我穿上", 4f, 1f);
                    }
                    break;
                case "equiped":
                    if (possiblity < 0.9)
                    {
                        PopBubble("穿上好装备，杀怪带劲多了，看我这一下，嘿哈！", 4f, 2f);
                    }
                    break;
                case "dying":
                    // Dying uses the 30-second cooldown instead of a random roll, so it shows at
                    // most once every 30 seconds.
                    if (m_DyingCd <= 0f)
                    {
                        PopBubble("快挂了，有药么，嗑一个！", 4f);
                        m_DyingCd = 30;
                    }
                    break;
                case "hurt":
                    if (possiblity < 0.9)
                    {
                        PopBubble("疼！", 4f , 2f);
                    }
                    break;
                case "die":
                    // Picks one of three texts with chances of 40%, 50% and 10%.
                    if (possiblity < 0.4)
                    {
                        PopBubble("死了没关系，2秒之后又是一条好汉！", 4f, 2f);
                    }
                    else if (possiblity < 0.9)
                    {
                        PopBubble("总是死，会影响刷装备的效率的！", 4f, 2f);
                    }
                    else
                    {
                        PopBubble("无念...", 4f, 2f);
                    }
                    break;
                case "useskill":
                    if (possiblity <= p3)
                    {
                        
                        PopBubble(p1, 2);
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Routes an event name and its optional values to the monster or hero table; unknown event
        /// names show nothing.
        /// </summary>
        public void TryPopBubble(string time, string p1 = "", int p2 = 0, float p3 = 0, bool p4 = false)
        {
            if (m_IsMonster)
            {
                PopMonsterBubble(time, p1, p2, p3, p4);
            }
            else
            {
                PopHeroBubble(time, p1, p2, p3, p4);
            }
        }

        
    }

}

/*
 * Drives a fixed row of ActorInActorList2 slots that show the player's actors. InitData rebuilds
 * the row from Game.player whenever the component is enabled or the actor count changes. Clicks
 * and left/right swipes both go through OnActorClicked, which marks one slot as selected and tells
 * ActorInfo which actor to show. m_CurrentSelectedIndex survives rebuilds, so the same position
 * stays selected.
 */
using UnityEngine;

namespace Game
{
    public class ActorList : MonoBehaviour
    {
        public ActorInfo m_ActorInfo;
        public ActorInActorList2[] m_ActorInList;

        /// <summary>
        /// Slot position of the current selection; NextActor and PrevActor step from it.
        /// </summary>
        private int m_CurrentSelectedIndex = 0;
 
        ulong m_CurrentSelected = ulong.MaxValue;

        /// <summary>
        /// Number of filled slots, used as the upper bound for NextActor.
        /// </summary>
        int m_Count = 0;

        SwipeRecognizer m_Swapper;

        void Awake()
        {
            // An object tagged "Gesture" with a SwipeRecognizer must exist before this component
            // wakes.
            GameObject go = GameObject.FindGameObjectWithTag("Gesture");
            m_Swapper = go.GetComponent<SwipeRecognizer>();
        }

        // Use this for initialization
        void Start()
        {
        }

        // Update is called once per frame
        void Update()
        {
        }

        void OnDestroy()
        {

        }

        void OnEnable()
        {
            Game.GameLog(DEBUG_LOG_MODULE.UNKNOWN, "ActorList Start");
            InitData();
            Game.player.OnActorCountChange += OnActorCountUpdate;
            // These subscriptions are paired with the removals in OnDisable, so re-enabling does
            // not add the handlers twice.
            m_Swapper.OnGesture += m_Swapper_OnGesture;
        }

        void m_Swapper_OnGesture(SwipeGesture gesture)
        {
            // Swipes whose start position has a y greater than 250 are ignored.
            if (gesture.StartPosition.y > 250)
                return;

            Vector2 move = gesture.Move;
            float velocity = gesture.Velocity;
            FingerGestures.SwipeDirection direction = gesture.Direction;

            // A left swipe moves to the next actor and a right swipe to the previous one; other
            // directions do nothing.
            if (direction == FingerGestures.SwipeDirection.Left)
            {
                NextActor();
            }
            else if (direction == FingerGestures.SwipeDirection.Right)
            {
                PrevActor();
            }
        }

        void OnDisable()
        {
            Game.player.OnActorCountChange -= OnActorCountUpdate;
            m_Swapper.OnGesture -= m_Swapper_OnGesture;
        }

        void InitData()
        {
            Game.GameLog(DEBUG_LOG_MODULE.UNKNOWN, "ActorList InitData");
            // Every slot is first returned to its empty, locked state, so slots beyond the current
            // actor count stay empty.
            for (int i = 0; i < m_ActorInList.Length; ++i)
            {
                m_ActorInList[i].Reset();
            }


            int c = Game.player.ActorCount;
            if (c == 0)
                return;

            // Only as many actors as there are slots are shown: with 7 actors and 5 slots, m_Count
            // is 5 and actors 5 and 6 are left out.
            m_Count = System.Math.Min(c, m_ActorInList.Length);
            for (int i = 0; i < m_Count; ++i)
            {
                ulong guid = Game.player[i];
                ActorData ad = Game.actors.FindActor(guid);
                if (ad == null)
                {
                    Game.GameLogError("can not find data for " + guid);
                    // A missing actor leaves its slot empty and unselected, but it still counts
                    // toward m_Count.
                    continue;
                }
                m_ActorInList[i].gameObject.SetActive(true);

                if (m_CurrentSelectedIndex == i)
                {
                    AddActorToList(ad, i, true);
                    m_CurrentSelected = guid;
                }
                else
                {
                    AddActorToList(ad, i, false);
                }
            }
        }

        void OnActorCountUpdate(ulong guid, bool isAdd)
        {
            InitData();
        }

        void AddActorToList(ActorData actorData, int index, bool isSelected)
        {
            // Guards against writing past the slot array; InitData already caps the index at the
            // array length.
            if (index >= m_ActorInList.Length)
            {
                Game.GameLogError("too many actors!!!!");
                return;

            }
            m_ActorInList[index].SetActor(actorData.head, actorData.guid);
            m_ActorInList[index].Selected(isSelected);
        }

        void SelectItem(ulong guid)
        {
            for (int i = 0; i < m_ActorInList.Length; ++i)
            {
                if (m_ActorInList[i].m_ActorGuid == guid)
                {
                    m_ActorInList[i].Selected(true);
                    m_CurrentSelectedIndex = i;
                }
                else
                {
                    m_ActorInList[i].Selected(false);
                }
            }
        }

        public void OnActorClicked(ulong guid, ModuleOpener.ModuleNameOfGame m)
        {
            // ulong.MaxValue is the guid of an empty slot. Instead of selecting it, the panel
            // shows the module's info text and its unlock condition, wrapped in NGUI red colour
            // markup, in a simple info panel.
            if (guid == ulong.MaxValue)
            {
                string info;
                string condition = "[ff0000]" + Game.player.m_ModuleOpener.GetCondition(m) + "[-]";
                info = Game.player.m_ModuleOpener.GetInfo(m) + "\n\n" + condition;
                UiManager ui = Global.GetUiManager();
                GameObject go = ui.OpenPanel(UI_NAME.INFO_SIMPLE, true);
                InfoSimple infoSimple = go.GetComponent<InfoSimple>();
                infoSimple.ShowInfo(info);
                return;
            }
            m_CurrentSelected = guid;
            // SelectItem matches the guid across all slots, updating both the visuals and
            // m_CurrentSelectedIndex.
            SelectItem(guid);
            m_ActorInfo.SetCurrentActor(m_CurrentSelected, ulong.MaxValue, string.Empty);
        }

        public void NextActor()
        {
            // With m_Count 3 the index can reach 2; at 2 a further swipe is ignored.
            if (m_CurrentSelectedIndex >= m_Count - 1)
                return;

            OnActorClicked(m_ActorInList[m_CurrentSelectedIndex + 1].m_ActorGuid, ModuleOpener.ModuleNameOfGame.BASE);
        }

        public void PrevActor()
        {
            if (m_CurrentSelectedIndex == 0)
                return;

            // The neighbour is chosen through OnActorClicked, so a neighbouring slot whose guid is
            // ulong.MaxValue opens the info panel instead of moving the selection.
            OnActorClicked(m_ActorInList[m_CurrentSelectedIndex - 1].m_ActorGuid, ModuleOpener.ModuleNameOfGame.BASE);
        }
    }
}

/*
 * Shows the player's actors as rows in an NGUI grid so one or several can be picked, and hands the
 * picked guids to OnSelectItemClieked subscribers. SetFilter stores the filter, mode, limit and
 * preselection, then rebuilds the rows through OnPlayerInfoUpdate and AddActorToList.
 * OnItemSelected takes a row's toggle change. Single mode reports at once, while multi mode counts
 * ticked rows, locks the rest at the limit and leaves the report to OnOkClicked. Reporting or
 * cancelling clears both events, so callers subscribe again for each use.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Beltefen;

namespace Game
{
    public class ActorSelectList : MonoBehaviour
    {
        public UIGrid m_ListGridRoot = null;
        public GameObject m_ListItemPrefab = null;
        public MainSceneManager m_UiMamager;
        public UISprite m_Icon = null;
        public UILabel m_Info = null;
        public GameObject m_ButtonOk;

        /// <summary>
        /// Only the exact string "single" selects single mode; any other value, null included, acts
        /// as multi mode.
        /// </summary>
        private string m_Mode; //  single or multi
        private string m_What2Do;

        public delegate void ActorClickedHandler(List<ulong> guids);
        public event ActorClickedHandler OnSelectItemClieked;

        private int m_MaxCount;
        /// <summary>
        /// Ticked rows so far; SetFilter resets it to zero and preselected rows add to it while the
        /// grid is built.
        /// </summary>
        private int m_CurrentCount;
        /// <summary>
        /// Class.CLASS_MAX disables the class filter.
        /// </summary>
        private Class m_Class;

        private List<ulong> m_PreSelected;

        /// <summary>
        /// Only the first three returned strings reach the labels Info1 to Info3.
        /// </summary>
        public delegate string[] GetInfoStrings(ActorData actor);
        public event GetInfoStrings OnGetInfoString;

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
        }

        void OnPlayerInfoUpdate()
        {
            // The loop ends only because each destroyed row leaves the grid's children at once.
            while (m_ListGridRoot.transform.childCount > 0)
            {
                NGUITools.Destroy(m_ListGridRoot.transform.GetChild(0).gameObject);
            }

            m_ListGridRoot.transform.DetachChildren();

            List<Transform> childlist = m_ListGridRoot.GetChildList();
            childlist.Clear();
            int size = Game.player.ActorCount;

            if (size == 0)
            {
                return;
            }
            for (int i = 0; i < size; i++)
            {
                ulong id = Game.player[i];
                ActorData actor_data = Game.actors.FindActor(id);
                // Actors failing the class filter get no row, so the grid can hold fewer rows than
                // size.
                AddActorToList(actor_data);
            }
            if (size > 0)
            {
                m_ListGridRoot.Reposition();
            }
        }

        void AddActorToList(ActorData actorData)
        {
            if (m_Class != Class.CLASS_MAX && m_Class != actorData.profession)
            {
                return;
            }
            // The row prefab needs children named Icon, Level, Name, Profession, AFK, Checkbox and
            // Info1 to Info3, plus an ActorInActorSelectList component, or these lookups fail.
            GameObject item = NGUITools.AddChild(m_ListGridRoot.gameObject, m_ListItemPrefab);
            UISprite sprite = item.transform.FindChild("Icon").GetComponent<UISprite>();
            sprite.spriteName = actorData.head;
            UILabel label = item.transform.FindChild("Level").GetComponent<UILabel>();
            label.text = actorData.level.ToString();
            label = item.transform.FindChild("Name").GetComponent<UILabel>();
            label.text = actorData.name;
            label = item.transform.FindChild("Profession").GetComponent<UILabel>();
            label.text = actorData.classes;
            label = item.transform.FindChild("AFK").GetComponent<UILabel>();
            label.text = actorData.state_string;

            // Each row holds its guid and a reference back to this list.
            ActorInActorSelectList temp = item.GetComponent<ActorInActorSelectList>();
            temp.m_ActorGuid = actorData.guid;
            temp.m_ActorSelectList = this;

            item.name = "A_" + actorData.guid;

            GameObject checkmark = item.transform.FindChild("Checkbox").gameObject;
            if (m_Mode == "single")
            {
                checkmark.SetActive(false);
            }
            else
            {
                checkmark.SetActive(true);
                if (m_PreSelected != null)
                {
                    // A preselected row is ticked and counted, so the limit in OnItemSelected
                    // already includes it.
                    if (m_PreSelected.Contains(temp.m_ActorGuid))
                    {
                        UIToggle checkboxToggle = checkmark.GetComponent<UIToggle>();
                        checkboxToggle.value = true;
                        m_CurrentCount++;
                    }
                }
            }

            string[] infostrings;
            if (OnGetInfoString != null)
            {
                infostrings = OnGetInfoString(actorData);
            }
            else
            {
                infostrings = new string[3];
                infostrings[0] = string.Empty;
                infostrings[1] = string.Empty;
                infostrings[2] = string.Empty;
            }

            // Example: a handler returning one string sets Info1 and leaves Info2 and Info3 with
            // the prefab text; five strings fill all three and the rest are dropped.
            for (int i = 0; i < Math.Min(3, infostrings.Length); i++)
            {
                string name = "Info" + (i + 1).ToString();
                label = item.transform.FindChild(name).GetComponent<UILabel>();
                label.text = infostrings[i];
            }
        }

        // clicked for multi
        public void OnOkClicked()
        {
            // Guids are gathered in grid child order from every row whose checkmark is on.
            List<ulong> selectedGuids = new List<ulong>();
            List<Transform> childlist = m_ListGridRoot.GetChildList();
            foreach (Transform child in childlist)
            {
                ActorInActorSelectList script = child.GetComponent<ActorInActorSelectList>();
                if (script.m_CheckMark.value == true)
                {
                    selectedGuids.Add(script.m_ActorGuid);
                }
            }

            if (OnSelectItemClieked != null)
            {
                OnSelectItemClieked(selectedGuids);
            }
            OnGetInfoString = null;
            OnSelectItemClieked = null;
        }

        public void OnCancelClicked()
        {
            UiManager uimanager = Global.GetUiManager();
            uimanager.ClosePanel(UI_NAME.ACTOR_SELECTOR);
            OnGetInfoString = null;
            OnSelectItemClieked = null;
        }

        /// <summary>
        /// Locking hides only unchecked checkmarks, so ticked rows can still be unticked; unlocking
        /// shows them all again.
        /// </summary>
        private void EnableAll(bool enable)
        {
            List<Transform> childlist = m_ListGridRoot.GetChildList();
            foreach (Transform child in childlist)
            {
                ActorInActorSelectList script = child.GetComponent<ActorInActorSelectList>();
                if (!enable)
                {
                    if (!script.m_CheckMark.value)
                    {
                        script.m_CheckMark.enabled = false;
                        script.m_CheckMark.gameObject.SetActive(false);
                    }
                }
                else
                {
                    script.m_CheckMark.enabled = true;
                    script.m_CheckMark.gameObject.SetActive(true);
                }
            }
        }

        /// <summary>
        /// Multi-mode example with a limit of 3: the third tick makes the count 3 and locks the
        /// rest. Unticking one then sees the count equal 3 and unlocks before the count drops to 2,
        /// so the test must come before the decrement.
        /// </summary>
        public void OnItemSelected(bool selected, ulong guid)
        {
            if (m_Mode == "single")
            {
                List<ulong> temp = new List<ulong>();
                temp.Add(guid);
                if (OnSelectItemClieked != null)
                {
                    OnSelectItemClieked(temp);
                }
                OnGetInfoString = null;
                OnSelectItemClieked = null;
            }
            else
            {
                if (selected)
                {
                    m_CurrentCount++;
                    if (m_CurrentCount >= m_MaxCount)
                    {
                        EnableAll(false);
                    }
                }
                else
                {
                    if (m_CurrentCount == m_MaxCount)
                    {
                        EnableAll(true);
                    }
                    m_CurrentCount--;
                }
            }
        }

        /// <summary>
        /// Defaults give a single-pick list over all classes; a preselection larger than count is
        /// only logged.
        /// </summary>
        public void SetFilter(string title, string icon, Class profession = Class.CLASS_MAX, string mode = "single", int count = 1,List<ulong> preSelected = null)
        {
            m_Mode = mode;
            m_Icon.spriteName = icon;
            m_Info.text = title;
            m_MaxCount = count;
            m_CurrentCount = 0;
            m_Class = profession;
            if (mode == "single")
            {
                m_ButtonOk.gameObject.SetActive(false);
            }
            else
            {
                m_ButtonOk.gameObject.SetActive(true);
                m_PreSelected = preSelected;
                if (m_PreSelected != null)
                {
                    if (m_PreSelected.Count > count)
                    {
                        Debug.LogError("error preselect more than count");
                    }
                }
            }
            // The select event is cleared before the rows are built, so it must be subscribed
            // after this call. OnGetInfoString is not cleared here and is read during the build,
            // so it must be subscribed before.
            OnSelectItemClieked = null;
            OnPlayerInfoUpdate();
        }
    }
}

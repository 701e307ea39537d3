/*
 * Renders one row of an activity reward list and sends the claim request when its button is
 * pressed. The owning panel sets m_data and then calls OnShow with the activity type and a sign
 * state. OnShow first hides the button, the mask and every reward slot. It then fills the two
 * labels according to the type, shows and skins one slot per usable reward entry, and finally
 * turns on the button or the mask according to the state. OnClicked checks that the activity is
 * switched on and within its dates before sending a reward request keyed by m_data.m_activityKey.
 * OnItemClick reads a slot index from the clicked widget's tag and opens a tooltip for that
 * reward.
 */
using System;
using UnityEngine;
using Beltefen;
using Button = UIButton;

namespace Game
{
    public class ActivitySignItem : MonoBehaviour
    {
        public UILabel m_RequiredLabel;
        public UILabel m_ProcessLabel;
        public UISprite m_SignButton;
        /// <summary>
        /// Reward slots, matched to m_data.m_ItemList by index. Each slot needs child objects named
        /// Count, Icon, Back and Frame. Entries past the end of this array are not shown.
        /// </summary>
        public UIWidget[] m_ItemReward;
        /// <summary>
        /// Set by the owning panel before OnShow. OnShow skips all label and slot filling when this
        /// is null, and OnClicked and OnItemClick expect it to be set.
        /// </summary>
        public ActivityRewardData m_data;
        public UISprite m_Mask;
        /// <summary>
        /// Atlas for the Icon and Back sprites of each reward slot.
        /// </summary>
        public UIAtlas Atlas_Items;
        /// <summary>
        /// Atlas for the Frame sprite of each reward slot.
        /// </summary>
        public UIAtlas Atlas_UIFinal;
        /// <summary>
        /// Activity type from the last OnShow call. It stays eInvalidType until OnShow runs with
        /// non-null m_data.
        /// </summary>
        CommonDefine.eFunctionType m_CurType = CommonDefine.eFunctionType.eInvalidType;
        /// <summary>
        /// Start this instance.
        /// </summary>
        void Start()
        {

        }
        // Update is called once per frame

        void Update()
        {

        }

        /// <summary>
        /// Called from the row's button. If m_switch is zero or below, or CommonDefine.check_date
        /// rejects the begin and end dates, only a notice is shown. Otherwise a reward request
        /// carrying the player's guid and this row's activity key is sent, and the row's display is
        /// not changed here.
        /// </summary>
        public void OnClicked()
        {
            if (m_data.m_switch <= 0 || CommonDefine.check_date(m_data.m_begin_date, m_data.m_end_date) == false)
            {
                Global.GetMainUi().SendNotifyMessage("活动已经结束，亲！");
                return;
            }
            ActivityRewardRequest request = new ActivityRewardRequest();
            request.player_guid = Game.player.Guid;
            request.activity_key = m_data.m_activityKey;
            Game.network.Send(request);
        }

        /// <summary>
        /// Redraws the row from m_data for the given type and state. It must run after m_data is
        /// set. It can be called again on an existing row, because it resets visibility first.
        /// </summary>
        public void OnShow(CommonDefine.eFunctionType type, Reward.signState SignedState)
        {
            // ui widget update
            InitialUIWidget();

            /// data update
            if (m_data != null)
            {
                m_CurType = type;
                // For PvP rank rows, the progress label starts with a no-rank text. A tier name
                // replaces it only when RewardMgr.CheckActivity accepts this row, and the tier is
                // picked by the keys pvp_rank|1 to pvp_rank|5. Any other key keeps the default
                // text.
                if (m_CurType == CommonDefine.eFunctionType.ePvpRank)/// full rank ui
                {
                    // label
                    m_RequiredLabel.text = "[b]" + m_data.m_desc + "[/b]";

                    m_ProcessLabel.text = "[b]无排名[/b]";
                    // rank
                    if (Game.RewardMgr.CheckActivity(CommonDefine.eFunctionType.ePvpRank, m_data) == true)
                    {
                        if (m_data.m_activityKey == "pvp_rank|1")
                        {
                            m_ProcessLabel.text = "[b]青铜[/b]";
                        }
                        else if (m_data.m_activityKey == "pvp_rank|2")
                        {
                            m_ProcessLabel.text = "[b]白银[/b]";
                        }
                        else if (m_data.m_activityKey == "pvp_rank|3")
                        {
                            m_ProcessLabel.text = "[b]黄金[/b]";
                        }
                        else if (m_data.m_activityKey == "pvp_rank|4")
                        {
                            m_ProcessLabel.text = "[b]钻石[/b]";
                        }
                        else if (m_data.m_activityKey == "pvp_rank|5")
                        {
                            m_ProcessLabel.text = "[b]传奇[/b]";
                        }
                    }
                }
                else if (m_CurType == CommonDefine.eFunctionType.eRushScene)
                {
                    // m_desc is a format string. Rush-scene rows fill {0} and {1} from the two
                    // need values, while the other non-rank types fill only {0}.
                    m_RequiredLabel.text = "[b]" + string.Format(m_data.m_desc, m_data.m_need_value0, m_data.m_need_value1) + "[/b]";

                    int cnt = Game.RewardMgr.GetActivityCount(m_CurType);
                    // The flat count is shown as stage-step, with five steps per stage and both
                    // parts counted from 1. A count of 7 gives 7/5+1 = 2 and 7%5+1 = 3, so the
                    // label reads 2-3. A count of 0 gives 1-1.
                    m_ProcessLabel.text = "[b]" + (cnt / 5 + 1).ToString() + "-" + (cnt % 5 + 1).ToString() + "[/b]";

                }
                else
                {
                    m_RequiredLabel.text = "[b]" + string.Format(m_data.m_desc, m_data.m_need_value0) + "[/b]";

                    int cnt = Game.RewardMgr.GetActivityCount(m_CurType);
                    // All other types show the count over the first need value, for example a
                    // count of 3 with a need of 10 shows 3/10.
                    m_ProcessLabel.text = "[b]" + cnt + "/" + m_data.m_need_value0 + "[/b]";
                }



                // The loop stops when either the reward list or the slot array runs out, whichever
                // comes first.
                for (int i = 0; i < m_data.m_ItemList.Count; i++)
                {
                    if (i >= m_ItemReward.Length)
                        break;
                    // An entry with neither a positive value nor a positive count is skipped, so
                    // its slot stays hidden from InitialUIWidget.
                    if (m_data.m_ItemList[i].m_value <= 0 && m_data.m_ItemList[i].m_count <= 0)
                        continue;

                    m_ItemReward[i].gameObject.SetActive(true);

                    UILabel label = m_ItemReward[i].transform.FindChild("Count").GetComponent<UILabel>();
                    RewardItem item = m_data.m_ItemList[i];
                    label.text = "x" + item.m_count.ToString();
                    // Atlases start null and sprite names start empty. An unknown type, or an item
                    // or equip id with no data, therefore leaves the slot visible with its count
                    // but with no atlas and blank sprites.
                    UIAtlas atlas1 = null, atlas2 = null, atlas3 = null;
                    string iconname = string.Empty, backgroundname = string.Empty, framename = string.Empty;
                    if ("gold" == m_data.m_ItemList[i].m_type)
                    {
                        atlas1 = Atlas_Items;
                        atlas2 = Atlas_Items;
                        atlas3 = Atlas_UIFinal;
                        // Gold uses fixed sprite names rather than a quality lookup.
                        iconname = "coin";
                        backgroundname = "item_back_nocolor";
                        framename = "item_frame_white";
                    }
                    else if ("crystal" == m_data.m_ItemList[i].m_type)
                    {
                        atlas1 = Atlas_Items;
                        atlas2 = Atlas_Items;
                        atlas3 = Atlas_UIFinal;
                        iconname = "crystal";

                        // Crystal takes its background and frame from the unique-quality look.
                        backgroundname = Game.equipmentmgr.GetBackgroundByQuality(Beltefen.Quality.QUALITY_UNIQUE);
                        framename = Game.equipmentmgr.GetFrameByQuality(Beltefen.Quality.QUALITY_UNIQUE);
                    }
                    else if ("item" == m_data.m_ItemList[i].m_type)
                    {
                        ItemData data = Game.itemmgr.GetItemData(m_data.m_ItemList[i].m_value);
                        if (data != null)
                        {
                            atlas1 = Atlas_Items;
                            atlas2 = Atlas_Items;
                            atlas3 = Atlas_UIFinal;
                            iconname = data.icon;
                            // Item quality is stored as a number and is cast to the Quality enum
                            // for the lookup.
                            backgroundname = Game.equipmentmgr.GetBackgroundByQuality((Beltefen.Quality)data.quality);
                            framename = Game.equipmentmgr.GetFrameByQuality((Beltefen.Quality)data.quality);
                        }
                    }
                    else if ("equip" == m_data.m_ItemList[i].m_type)
                    {
                        EquipmentData data = Game.equipmentmgr.GetEquipmentData(m_data.m_ItemList[i].m_value);
                        if (data != null)
                        {
                            atlas1 = Atlas_Items;
                            atlas2 = Atlas_Items;
                            atlas3 = Atlas_UIFinal;
                            iconname = data.icon;
                            backgroundname = Game.equipmentmgr.GetBackgroundByQuality(data.quality);
                            framename = Game.equipmentmgr.GetFrameByQuality(data.quality);
                        }
                    }
                    else
                    {

                    }

                    // Every known branch puts Icon and Back on Atlas_Items and Frame on
                    // Atlas_UIFinal. Each child is looked up by name twice, once to set the atlas
                    // and once to set the sprite name.
                    m_ItemReward[i].transform.FindChild("Icon").GetComponent<UISprite>().atlas = atlas1;
                    m_ItemReward[i].transform.FindChild("Back").GetComponent<UISprite>().atlas = atlas2;
                    m_ItemReward[i].transform.FindChild("Frame").GetComponent<UISprite>().atlas = atlas3;

                    m_ItemReward[i].transform.FindChild("Icon").GetComponent<UISprite>().spriteName = iconname;
                    m_ItemReward[i].transform.FindChild("Back").GetComponent<UISprite>().spriteName = backgroundname;
                    m_ItemReward[i].transform.FindChild("Frame").GetComponent<UISprite>().spriteName = framename;



                }
            }

            // The state decides which controls show. e_signed shows the mask and hides the button.
            // e_reward shows only the button. e_resign hides both. Any other state, such as
            // e_none, keeps both hidden from InitialUIWidget.
            if (SignedState == Reward.signState.e_signed)
            {
                m_Mask.gameObject.SetActive(true);
                m_SignButton.gameObject.SetActive(false);
            }
            else if (SignedState == Reward.signState.e_reward)
            {
                m_SignButton.gameObject.SetActive(true);
                m_Mask.gameObject.SetActive(false);
            }
            else if (SignedState == Reward.signState.e_resign)
            {
                m_SignButton.gameObject.SetActive(false);
                m_Mask.gameObject.SetActive(false);
            }
            else
            {

            }


        }
        /// <summary>
        /// UI Widget 初始化
        /// </summary>
        private void InitialUIWidget()
        {
            // Hides the button, the mask and every slot, so OnShow only has to turn on what
            // applies.
            m_SignButton.gameObject.SetActive(false);
            m_Mask.gameObject.SetActive(false);
            for (int i = 0; i < m_ItemReward.Length; i++)
            {
                m_ItemReward[i].gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Gold and crystal open a token tip, but only when their count is positive. Item, equip
        /// and soul open an item tip by m_value. Any other type does nothing.
        /// </summary>
        public void OnItemClick(UIWidget item)
        {
            int idx = -1;
            // The slot index is the clicked widget's tag parsed as an integer. A tag that is not
            // an integer string makes Convert.ToInt32 throw before the range check. An index
            // outside the reward list is ignored.
            idx = System.Convert.ToInt32(item.gameObject.tag);
            if (idx < 0 || idx >= m_data.m_ItemList.Count)
            {
                return;
            }

            if ("gold" == m_data.m_ItemList[idx].m_type || "crystal" == m_data.m_ItemList[idx].m_type)
            {
                if (m_data.m_ItemList[idx].m_count > 0)
                {
                    Game.bag.OnShowTokenTips(m_data.m_ItemList[idx].m_type, m_data.m_ItemList[idx].m_count);
                }
            }
            else if ("item" == m_data.m_ItemList[idx].m_type || "equip" == m_data.m_ItemList[idx].m_type || "soul" == m_data.m_ItemList[idx].m_type)
            {
                Game.bag.OnShowItemTips(m_data.m_ItemList[idx].m_value);
            }
        }


    }
}

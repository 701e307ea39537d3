/*
 * Holds the reward table split into four maps by reward type, each keyed by reward_index. It
 * answers lookups, display strings and clicks for a given type and id. Init requests the table and
 * the private callback fills the maps, which stay null until then. GetPlayerRewardsData is the one
 * lookup the other public methods build on. GetRewardString and OnRewardClicked use only the first
 * item reward, trying it as equipment before trying it as an ordinary item.
 */
using System;
using System.Collections.Generic;
using Beltefen;

namespace Game
{
    public class PlayerRewardsManager : IManager
    {
        /// <summary>
        /// Each map holds only rows of its own rewards_type and is keyed by the row's m_id.
        /// </summary>
        Dictionary<int, PlayerRewardsData> m_LevelDatas; ///< 玩家升级奖励map
        Dictionary<int, PlayerRewardsData> m_SceneDatas; ///< 场景完成奖励map
        Dictionary<int, PlayerRewardsData> m_MissionDatas; ///< 剧情主线任务奖励map
        Dictionary<int, PlayerRewardsData> m_ChallengeDatas; ///< 挑战奖励map

        public PlayerRewardsManager()
        {
        }

        /// <summary>
        /// Returns the row's own list rather than a copy, or null when the type or id has no entry.
        /// </summary>
        public List<PlayerRewardsItem> GetRewardItemList(PlayerRewardsType type, int id)
        {
            PlayerRewardsData result = GetPlayerRewardsData(type, id);
            if (result == null)
            {
                return null;
            }

            return result.itemreward;
        }

        /// <summary>
        /// Each type has its own map, so one id can mean different rows under different types. An
        /// unlisted type and a missing id both give null.
        /// </summary>
        public PlayerRewardsData GetPlayerRewardsData(PlayerRewardsType type, int id)
        {
            switch (type)
            {
                case PlayerRewardsType.PLAYER_LEVEL:
                    if (this.m_LevelDatas.ContainsKey(id))
                    {
                        return this.m_LevelDatas[id];
                    }
                    break;
                case PlayerRewardsType.SCENE_LEVEL:
                    if (this.m_SceneDatas.ContainsKey(id))
                    {
                        return this.m_SceneDatas[id];
                    }
                    break;
                case PlayerRewardsType.MISSION_STEP:
                    if (this.m_MissionDatas.ContainsKey(id))
                    {
                        return this.m_MissionDatas[id];
                    }
                    break;
                case PlayerRewardsType.CHALLENGE_QUEST:
                    if (this.m_ChallengeDatas.ContainsKey(id))
                    {
                        return this.m_ChallengeDatas[id];
                    }
                    break;
            }

            return null;
        }

        /// <summary>
        /// 不会被回收的Manager，不用实现此接口
        /// </summary>
        public void PostInit()
        {
        }

        /// <summary>
        /// 不会被回收的Manager，不用实现此接口
        /// </summary>
        public void Reset()
        {
        }

        public void Init()
        {
            Global.GetLoadAssetsSync().LoadCsvFromAssetBundle("t_player_rewards", this.CallbackForLoadCsv_t_player_rewards);
        }

        /// <summary>
        /// True only when reward_parm_2, read as m_parms[1], equals 1. A missing row gives false.
        /// </summary>
        public bool IsReward4Choose1(PlayerRewardsType type, int id)
        {
            PlayerRewardsData data = this.GetPlayerRewardsData(type, id);
            return data == null ? false : (data.m_parms[1] == 1 ? true : false);
        }
        
        /// <summary>
        /// Builds a short tag string. Coins and diamonds appear only when positive, followed by one
        /// entry for the first item. For example, 100 coins, no diamonds and a first item that is a
        /// class-2 potion with count 3 give "(G) x 100  (P1) x 3". A missing row gives an empty
        /// string.
        /// </summary>
        public string GetRewardString(PlayerRewardsType type, int id)
        {
            string result = string.Empty;
            PlayerRewardsData data = this.GetPlayerRewardsData(type, id);
            if (data != null)
            {
                if (data.m_coins > 0)
                {
                    result += "(G) x " + data.m_coins + "  ";
                }
                if (data.m_diamond > 0)
                {
                    result += "(C) x " + data.m_diamond + "  ";
                }

                List<PlayerRewardsItem> rewardItemList = data.itemreward;
                if (rewardItemList.Count > 0)
                {
                    // Equipment is tried first, so an id found in both tables is always shown as
                    // equipment.
                    EquipmentData equipment = Game.equipmentmgr.GetEquipmentData(rewardItemList[0].itemid);
                    if (equipment == null)
                    {
                        ItemData item = Game.itemmgr.GetItemData(rewardItemList[0].itemid);
                        // When the id is in neither table, no tag is added but the count below is
                        // still appended, giving for example "(G) x 100  3".
                        if (item == null)
                        {
                        }
                        else
                        {
                            if (item.type == "soul")
                            {
                                result += "(S) x ";
                            }
                            else if (item.type == "potion")
                            {
                                // Only item classes 1 to 4 have tags. Any other class is logged
                                // and only the count is shown.
                                if (item.itemClass == 1)
                                {
                                    result += "(P) x ";
                                }
                                else if (item.itemClass == 2)
                                {
                                    result += "(P1) x ";
                                }
                                else if (item.itemClass == 3)
                                {
                                    result += "(P2) x ";
                                }
                                else if (item.itemClass == 4)
                                {
                                    result += "(P3) x ";
                                }
                                else
                                {
                                    Game.GameLogError("illleagle item type " + rewardItemList[0].itemid + " " + item.itemClass);
                                }
                            }
                            else if (item.type == "material")
                            {
                                // Only this one material id has a tag. Any other material is
                                // logged and only its count is shown.
                                if (item.id == 100007021)
                                {
                                    result += "(H) x ";
                                }
                                else
                                {
                                    Game.GameLogError("illleagle material type " + rewardItemList[0].itemid);
                                }
                            }
                            else
                            {
                                Game.GameLogError("?");
                            }
                        }

                        // Reached for every first item that isn't equipment, including the unknown
                        // and logged cases above.
                        result += rewardItemList[0].itemcount;
                    }
                    else
                    {
                        // Each quality maps to one tag. A quality that matches none of them is
                        // logged and adds no tag, but the suffix below is still added.
                        if (equipment.quality == Quality.QUALITY_MAGICAL)
                        {
                            result += "(EB)";
                        }
                        else if (equipment.quality == 0)
                        {
                            result += "(EW)";
                        }
                        else if (equipment.quality == Quality.QUALITY_RARE)
                        {
                            result += "(EY)";
                        }
                        else if (equipment.quality == Quality.QUALITY_UNIQUE)
                        {
                            result += "(EO)";
                        }
                        else if (equipment.quality == Quality.QUALITY_SET)
                        {
                            result += "(EG)";
                        }
                        else
                        {
                            Game.GameLogError("?");
                        }

                        // Parameter values 0 and 2 show the count. Any other value, including the
                        // 1 that IsReward4Choose1 checks, shows " (1/4)" instead.
                        if (data.m_parms[1] == 2 ||
                            data.m_parms[1] == 0)
                        {
                            result += " x " + rewardItemList[0].itemcount;
                        }
                        else
                        {
                            result += " (1/4)";
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Shows details for the first item only. Equipment opens the common equipment tips panel
        /// with its type, step and quality, and an ordinary item goes to the bag's item tips. An id
        /// in neither table is only logged. Nothing happens when the row is missing or has no
        /// items.
        /// </summary>
        public void OnRewardClicked(PlayerRewardsType type, int id)
        {
            List<PlayerRewardsItem> rewardItemList = this.GetRewardItemList(type, id);
            if (rewardItemList != null
                && rewardItemList.Count > 0)
            {
                EquipmentData equipment = Game.equipmentmgr.GetEquipmentData(rewardItemList[0].itemid);
                if (equipment == null)
                {
                    ItemData data = Game.itemmgr.GetItemData(rewardItemList[0].itemid);
                    if (data == null)
                    {
                        Game.GameLogError("?");
                    }
                    else
                    {
                        Game.bag.OnShowItemTips(rewardItemList[0].itemid, false, -1);
                    }
                }
                else
                {
                    EquipCommonTips equipTips = Global.GetUiManager().OpenPanel(UI_NAME.EQUIP_COMMON_TIPS, false).GetComponent<EquipCommonTips>();
                    equipTips.ShowTips(equipment.equipmentType, equipment.step, equipment.quality);
                }
            }
        }

        private void CallbackForLoadCsv_t_player_rewards(List<Dictionary<string, string>> PlayerRewardsStaticDataDB)
        {
            // New maps are built on each load, so reloading discards earlier rows.
            this.m_LevelDatas = new Dictionary<int, PlayerRewardsData>();
            this.m_SceneDatas = new Dictionary<int, PlayerRewardsData>();
            this.m_MissionDatas = new Dictionary<int, PlayerRewardsData>();
            this.m_ChallengeDatas = new Dictionary<int, PlayerRewardsData>();

            try
            {
                foreach (Dictionary<string, string> data in PlayerRewardsStaticDataDB)
                {
                    // Rows whose type matches none of the four cases fall to default and are
                    // skipped without a log.
                    int typeId = System.Convert.ToInt32(data["rewards_type"]);
                    switch (typeId)
                    {
                        case (int)PlayerRewardsType.PLAYER_LEVEL:
                            PlayerRewardsData tempdata = new PlayerRewardsData(data);

                            // Duplicates are checked within one type only. A repeated reward_index
                            // keeps its first row and logs the later one, while the same index
                            // under another type is stored separately.
                            if (!this.m_LevelDatas.ContainsKey(tempdata.m_id))
                            {
                                this.m_LevelDatas.Add(tempdata.m_id, tempdata);
                            }
                            else
                            {
                                Game.GameLogError("load t_player_rewards " + tempdata.m_id + " already exist");
                            }
                            break;

                        case (int)PlayerRewardsType.SCENE_LEVEL:
                            PlayerRewardsData tempdata1 = new PlayerRewardsData(data);

                            if (!this.m_SceneDatas.ContainsKey(tempdata1.m_id))
                            {
                                this.m_SceneDatas.Add(tempdata1.m_id, tempdata1);
                            }
                            else
                            {
                                Game.GameLogError("load t_player_rewards " + tempdata1.m_id + " already exist");
                            }
                            break;

                        case (int)PlayerRewardsType.MISSION_STEP:
                            PlayerRewardsData tempdata2 = new PlayerRewardsData(data);

                            if (!this.m_MissionDatas.ContainsKey(tempdata2.m_id))
                            {
                                this.m_MissionDatas.Add(tempdata2.m_id, tempdata2);
                            }
                            else
                            {
                                Game.GameLogError("load t_player_rewards " + tempdata2.m_id + " already exist");
                            }
                            break;
                        case (int)PlayerRewardsType.CHALLENGE_QUEST:
                            PlayerRewardsData tempdata3 = new PlayerRewardsData(data);

                            if (!this.m_ChallengeDatas.ContainsKey(tempdata3.m_id))
                            {
                                this.m_ChallengeDatas.Add(tempdata3.m_id, tempdata3);
                            }
                            else
                            {
                                Game.GameLogError("load t_player_rewards " + tempdata3.m_id + " already exist");
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                // A bad row stops the loop there. Rows already added stay in their maps, so the
                // tables can end up partly loaded.
                Game.GameLogError("t_player_rewards data load failed:" + e.ToString());
            }
        }
    }
}

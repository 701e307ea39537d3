/*
 * Parses one reward table row into coin, diamond and experience amounts, five integer parameters
 * and a list of item rewards. Each PlayerRewardsItem pairs an item id with a count.
 */
using System.Collections.Generic;
using Beltefen;

namespace Game
{
    public class PlayerRewardsItem
    {
        public int itemid;
        public int itemcount;

        public PlayerRewardsItem(int id, int count)
        {
            this.itemid = id;
            this.itemcount = count;
        }
    }

    public class PlayerRewardsData
    {
        public int m_id;
        public int m_coins;
        public int m_diamond;
        public int m_exp;
        public int[] m_parms = new int[5];
        public List<PlayerRewardsItem> itemreward = new List<PlayerRewardsItem>();

        public PlayerRewardsData(Dictionary<string, string> data)
        {
            this.m_id = System.Convert.ToInt32(data["reward_index"]);
            this.m_coins = System.Convert.ToInt32(data["coin"]);
            this.m_diamond = System.Convert.ToInt32(data["diamond"]);
            this.m_exp = System.Convert.ToInt32(data["expvalue"]);
            // m_parms[0] to m_parms[4] come from reward_parm_1 to reward_parm_5, so the m_parms[1]
            // that the manager reads is reward_parm_2.
            for (int i = 0; i < 5; ++i)
            {
                string key = "reward_parm_" + (i + 1).ToString();
                this.m_parms[i] = System.Convert.ToInt32(data[key]);
            }
            // Ten id and count column pairs are read, and a pair is kept only when both values are
            // positive. If pair 3 has id 0 it is dropped, so the list follows column order with
            // the gaps closed.
            for (int i = 1; i <= 10; ++i)
            {
                string key = "rewarditemid_" + i.ToString();
                int id = System.Convert.ToInt32(data[key]);
                key = "rewardcount_" + i.ToString();
                int count = System.Convert.ToInt32(data[key]);
                if (id > 0 && count > 0)
                {
                    PlayerRewardsItem item = new PlayerRewardsItem(id, count);
                    itemreward.Add(item);
                }
            }
        }
    }
}

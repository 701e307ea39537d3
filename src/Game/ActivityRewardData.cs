/*
 * Builds one activity reward entry from a CSV row, given as a map from column name to text. It
 * parses the numeric columns and keeps up to four reward slots as RewardItem entries. The group is
 * the text before the first "|" in the activity key, and RewardDataManager uses it to sort entries
 * into activities.
 */
using System;
using System.Collections.Generic;

namespace Game
{
    public class ActivityRewardData
    {
        public int m_id;
        public string m_group;
        public string m_activityKey;
        public string m_name;
        public string m_desc;
        public int m_begin_date;
        public int m_end_date;
        public int m_need_value0;
        public int m_need_value1;
        public int m_switch;
        public List<RewardItem> m_ItemList = new List<RewardItem>();

        public ActivityRewardData(Dictionary<string, string> data)
        {
            m_id = Convert.ToInt32(data["id"]);
            m_activityKey = data["activity_key"];
            // For a key like "open_server|3", RemoveEmptyEntries gives ["open_server", "3"], so
            // m_group becomes "open_server". A missing column throws from the indexer, and a
            // non-numeric value throws from Convert.ToInt32.
            string[] keyParts = m_activityKey.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
            m_group = keyParts[0];
            m_begin_date = Convert.ToInt32(data["begin_date"]);
            m_end_date = Convert.ToInt32(data["end_date"]);
            m_name = data["name"];
            m_desc = data["desc"];
            m_need_value0 = Convert.ToInt32(data["need_value_0"]);
            m_need_value1 = Convert.ToInt32(data["need_value_1"]);
            m_switch = Convert.ToInt32(data["switch"]);

            string type = string.Empty;
            int value = 0;
            int count = 0;
            // A slot is skipped when its type is empty or "-1", or when both value and count are
            // zero or below. A slot with value 5 and count 0 is still kept.
            for (int i = 0; i < 4; ++i)
            {
                type = data["type_" + i];
                value = Convert.ToInt32(data["value_" + i]);
                count = Convert.ToInt32(data["count_" + i]);
                if (type == string.Empty || type == "-1" || (value <= 0 && count <= 0))
                {
                    continue;
                }

                RewardItem item = new RewardItem();
                item.m_type = type;
                item.m_value = value;
                item.m_count = count;
                m_ItemList.Add(item);
            }
        }
    }
}

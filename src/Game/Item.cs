/*
 * Wraps a server item record together with its config data, which is looked up by config index
 * through Game.itemmgr; CompareByType orders items by config index for sorting.
 */
using System;

namespace Game
{
	/// 物品读取项
	///
	public class Item
	{
		/// member type
		public ulong guid;
		
        public int count;

		public int config_index;
		
		public int level;

        public ItemData data;

        public int add_count;
		
		/// constructor
		///
		public Item( Beltefen.Item i )
		{
			guid = i.guid;
			count = i.count;
			config_index = i.cfgindex;
            level = i.level;
            data = Game.itemmgr.GetItemData( i.cfgindex );
            if (data == null)
            {
                Game.GameLogError("item " + guid + " can not find config index " + config_index);
            }
		}

        /// <summary>
        /// When the config is missing, this constructor returns before copying anything, so guid,
        /// count, level and config_index stay 0.
        /// </summary>
        public Item(UInt64 Guid, int Count, int Level, int ConfigIndex)
        {
            data = Game.itemmgr.GetItemData(ConfigIndex);
            if (data == null)
            {
                Game.GameLogError("item " + Guid + " can not find config index " + ConfigIndex);
                return;
            }

            guid = Guid;
            count = Count;
            config_index = ConfigIndex;
            level = Level;
        }

        /// <summary>
        /// Sorts ascending by config_index. For example, 5 against 3 gives 1, so List.Sort places
        /// the 3 first.
        /// </summary>
        public static int CompareByType(Item x, Item y)
        {
            if (x.config_index == y.config_index)
            {
                return 0;
            }
            else if (x.config_index > y.config_index)
            {
                return 1;
            }

            return -1;
        }
	}
}

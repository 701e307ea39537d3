/*
 * Parses one gathering table row: the item id, the player level taken from column "level", and the
 * required point count.
 */
using System;
using System.Collections.Generic;

namespace Game
{
    public class GatheringMaterial
    {
        public int itemid;
        public int player_level;
        public int need_point;

        public GatheringMaterial(Dictionary<string, string> data)
        {
            itemid = Convert.ToInt32(data["id"]);
            player_level = Convert.ToInt32(data["level"]);
            need_point = Convert.ToInt32(data["need_point"]);
        }
    }
}

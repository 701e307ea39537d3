/*
 * Builds one glyph record from a table row, copying its text and numeric columns and four
 * per-profession skill ids. The icon is not read from the row but from the item entry found
 * through item_id, so item data has to be available before glyph rows are parsed.
 */
using System.Collections.Generic;

using System;
using Beltefen;

namespace Game
{
public class GlyphData
{
    public GlyphData(Dictionary<string, string> data)
    {
        id = Convert.ToInt32(data["index"]);
        name = data["name"];
        icon_frame = data["icon_frame"];
        description = data["description"];
        quality = Convert.ToInt32(data["quality"]);
        part_count = Convert.ToInt32(data["part_count"]);
        part_item_index = Convert.ToInt32(data["part_item_id"]);
        compose_gold = Convert.ToInt32(data["compose_gold"]);
        source = data["drop_common"];
        // Index order is bar, sor, mon, hun; the soul code indexes this array by the profession
        // enum value.
        skill[0] = Convert.ToInt32(data["skill_bar"]);
        skill[1] = Convert.ToInt32(data["skill_sor"]);
        skill[2] = Convert.ToInt32(data["skill_mon"]);
        skill[3] = Convert.ToInt32(data["skill_hun"]);
        item_index = Convert.ToInt32(data["item_id"]);
        m_exp_value = Convert.ToInt32(data["exp_value"]);
        ItemData itemData = Game.itemmgr.GetItemData(item_index);
        icon = itemData.icon;
    }

    public int id;
    public string name;
    public string icon;
    public string icon_frame;
    public string description;
    public int quality;
    public int part_count;
    public int part_item_index;
    public int compose_gold;
    public string source;
    public int[] skill = new int[4];
    public int item_index;
    public int m_exp_value;
}
}

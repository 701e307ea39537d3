/*
 * Describes one item, either parsed from an item table row or built empty so ItemManager can fill
 * it in by hand. The row constructor reads each column by name, so a missing column throws
 * KeyNotFoundException and non-numeric text in a numeric column throws FormatException.
 */
using UnityEngine;
using Beltefen;
using Game;
using System.Collections.Generic;

namespace Game
{
public class ItemData {

    public int id = 0;
    public string type;

    public int stacks;
    public string name;
    public string icon;
    public int coins = 0;
    public int skill;
    public string description;
    public string shotDescription;
    public int itemClass = 0;
    public int quality = 0;
    public int level = 0;
    public int extra_data_id = 0;
    /// <summary>
    /// attriId and attriValue run in parallel: slot k holds the attri_k_id and attri_k_value
    /// columns, for k from 0 to 2.
    /// </summary>
    public int[] attriId = new int[3] { 0, 0, 0 };
    public int[] attriValue = new int[3] { 0, 0, 0 };
    public int crystal_market_rule;
    public int gold_market_rule;

    public ItemData(Dictionary<string, string> data)
    {
        this.id = System.Convert.ToInt32(data["id"]);
        this.type = data["type"];

        this.stacks = System.Convert.ToInt32(data["count"]);
        this.name = data["name"];
        this.icon = data["icon"];
        this.description = data["description"];
        this.shotDescription = data["common"];
        this.coins = System.Convert.ToInt32(data["coin"]);
        this.skill = System.Convert.ToInt32(data["skill"]);
        this.itemClass = System.Convert.ToInt32(data["class"]);
        this.quality = System.Convert.ToInt32(data["quality"]);
        this.level = System.Convert.ToInt32(data["level"]);
        this.extra_data_id = System.Convert.ToInt32(data["extra_dataid"]);

        this.attriId[0] = System.Convert.ToInt32(data["attri_0_id"]);
        this.attriValue[0] = System.Convert.ToInt32(data["attri_0_value"]);

        this.attriId[1] = System.Convert.ToInt32(data["attri_1_id"]);
        this.attriValue[1] = System.Convert.ToInt32(data["attri_1_value"]);


        this.attriId[2] = System.Convert.ToInt32(data["attri_2_id"]);
        this.attriValue[2] = System.Convert.ToInt32(data["attri_2_value"]);
        this.crystal_market_rule = System.Convert.ToInt32(data["crystal_market_rule"]);
        this.gold_market_rule = System.Convert.ToInt32(data["gold_market_rule"]);

    }
    /// <summary>
    /// Leaves every field at its initializer or default: id 0, null strings and zeroed attribute
    /// arrays. GetItemData uses this constructor for ids that have no table row.
    /// </summary>
    public ItemData()
    {
        
    }
}
}

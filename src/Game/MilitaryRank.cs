/*
 * Builds one military rank from a table row, including a display colour parsed from an r|g|b cell.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

namespace Game
{
public class MilitaryRank
{
    public int id;
    public string name;
    public string color;
    public string icon;
    public int prestige;
    public int gold;
    public int daily_crystal;
    public Color rcolor;

    public MilitaryRank(Dictionary<string, string> data)
    {
        id = Convert.ToInt32(data["id"]);
        name = data["name"];
        icon = data["icon"];
        prestige = Convert.ToInt32(data["prestige"]);
        gold = Convert.ToInt32(data["gold"]);
        daily_crystal = Convert.ToInt32(data["daily_crystal"]);
        color = data["color"];
        string[] color_value = color.Split(new char[]{'|'});
        // A cell that does not split into exactly three parts logs an error and returns early,
        // leaving rcolor at its default all-zero Color.
        if (color_value.Length != 3)
        {
            Game.GameLogError("military rank color error! the id=" + id);
            return;
        }
        // Each part must be 0 to 255. For example, "255|128|0" gives Color32(255, 128, 0, 255),
        // which is always fully opaque. A part above 255 throws OverflowException.
        byte r = Convert.ToByte(color_value[0]);
        byte g = Convert.ToByte(color_value[1]);
        byte b = Convert.ToByte(color_value[2]);
        rcolor = new Color32(r, g, b, 255);

    }

}
}

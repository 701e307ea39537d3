/*
 * Maps one gem table row to a GemData. It reads the id, the consume_item, compose_count and
 * compose_gold columns, two base attribute type/value pairs, and one attribute type and value for
 * each of nine equipment slots.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Game
{
public class GemData {

    public int id;
    public int consume_item;
    public int compose_count;
    public int compose_gold;
    public string base_attri_type_0;
    public int base_attri_value_0;
    public string base_attri_type_1;
    public int base_attri_value_1;

    public string[] part_attri_type = new string[9];
    public int[] part_attri_value = new int[9];
    
    /// <summary>
    /// The constructor does not set these five fields, so they keep their defaults (0 or null).
    /// </summary>
    public int m_type;
    public int m_level;
    public string m_icon;
    public int m_can_compose;
    public int m_item_id;
    public GemData( Dictionary<string, string> data )
    {
        id = System.Convert.ToInt32( data[ "id" ] );
        consume_item = System.Convert.ToInt32(data["consume_item"] );
        compose_count = System.Convert.ToInt32( data[ "compose_count" ] );
        compose_gold = System.Convert.ToInt32( data[ "compose_gold" ] );

        base_attri_type_0 = data[ "base_attr_type_0"];
        base_attri_type_1 = data[ "base_attr_type_1"];
        base_attri_value_0 = System.Convert.ToInt32( data[ "base_attr_value_0" ] );
        base_attri_value_1 = System.Convert.ToInt32( data[ "base_attr_value_1" ] );

        // The position in this array fixes the slot index: index i reads the columns named from
        // attriName[i]. For example, index 5 reads r_weapon_attr_type and r_weapon_attr_value.
        string[] attriName = {"head" , "amulet" , "body" , "arm" , "ring" , "r_weapon" , "l_weapon" , "belt" , "leg" };
        for( int i = 0; i < 9; i++ )
        {
            part_attri_type[ i ] = data[ attriName[ i ] + "_attr_type" ];
            part_attri_value[ i ] = System.Convert.ToInt32( data[ attriName[ i ] + "_attr_value" ] );
        }
    }
}
}

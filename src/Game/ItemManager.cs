/*
 * Loads the item, gem and box drop tables into dictionaries keyed by id and answers lookups on
 * them. Init only asks the asset loader for the three tables, and each dictionary is created by
 * its own callback, so every getter needs that callback to have run first or it dereferences null.
 * Each callback rebuilds its dictionary, skips empty rows, keeps the first row for a repeated id
 * and logs the rest. It stops at the first exception but keeps the rows already added. Item rows
 * of type glyph_gem also go into a second dictionary that shares the same ItemData objects.
 */
using Game;
using Beltefen;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Game
{
public class ItemManager : IManager
{
    private Dictionary<int, ItemData> m_Items;
    private Dictionary<int, ItemData> m_GlyphGemItems;
    private Dictionary<int, GemData> m_Gems;
    private Dictionary<int, BoxData> m_Boxs;

    public ItemManager()
    {
    }

    //=============IManager===============
    public void PostInit()
    {

    }
    public void Reset()
    {

    }
    //====================================

    public void Init()
    {
        // load item data
        Global.GetLoadAssetsSync().LoadCsvFromAssetBundle( "t_item" ,
                                                            CallbackForLoadCsv_t_item );
        //gem data
        Global.GetLoadAssetsSync().LoadCsvFromAssetBundle( "t_gem_data" ,
                                                            CallbackForLoadCsv_t_gem_data );
        //box data
        Global.GetLoadAssetsSync().LoadCsvFromAssetBundle( "t_box_drop",
                                                           CallbackForLoadCsv_t_box_drop );
    }

    public string GetPotionType(int id)
    {
        // An id with no table row gives null. A known item whose class is not 1, 2 or 3 gets the
        // fallback name instead.
        if(m_Items.ContainsKey(id) == false)
        {
            return null;
        }

        switch(m_Items[id].itemClass)
        {
            case 1:
                return "生命药水";
            case 2:
                return "战斗药水";
            case 3:
                return "战术药水";
        }

        return "未知药水";
    }

    public ItemData GetItemData(int id)
    {
		// Ids present in the table always win. Only missing ids reach the switch, which builds a
		// fresh ItemData with icon, name and quality for six fixed ids (444, 555, 666, 777, 888,
		// 999) and returns null for any other id.
		if(!m_Items.ContainsKey(id))
		{
            // A new object is made on each call, so edits to it do not carry over between calls.
            ItemData data = new ItemData();
            data.id = id;
            switch (id)
            {
                case 888:
                    data.icon = "brave";
                    data.name = "勇气";
                    data.quality = (int)Quality.QUALITY_MAGICAL;
                    return data;
                case 666:
                    data.icon = "coin";
                    data.name = "金币";
                    data.quality = (int)Quality.QUALITY_NORMAL;
                    return data;
                case 777:
                    data.icon = "crystal";
                    data.name = "钻石";
                    data.quality = (int)Quality.QUALITY_UNIQUE;
                    return data;
                case 444:
                    data.icon = "heart";
                    data.name = "友好度";
                    data.quality = (int)Quality.QUALITY_MAGICAL;
                    return data;
                case 555:
                    data.icon = "honor";
                    data.name = "荣誉";
                    data.quality = (int)Quality.QUALITY_MAGICAL;
                    return data;
                case 999:
                    data.icon = "prestige";
                    data.name = "军阶值";
                    data.quality = (int)Quality.QUALITY_RARE;
                    return data;
            }

            return null;
		}

		return m_Items[id];
	}

    public GemData GetGemData(int id)
    {
		if(m_Gems.ContainsKey(id) == false)
		{
			return null;
		}

		return m_Gems[id];
	}

    public BoxData GetBoxData( int id )
    {
        if( m_Boxs.ContainsKey( id ) == false )
        {
            return null;
        }

        return m_Boxs[id];
    }
    
    /// <summary>
    /// Returns the live dictionary itself, so changes a caller makes alter the manager's table. A
    /// later reload creates a new dictionary, and callers still holding the old one only see it by
    /// calling again.
    /// </summary>
    public Dictionary<int, ItemData> GetItems()
    {
        return m_Items;
    }

    public Dictionary<int, ItemData> GetGlyphGemItems()
    {
        return m_GlyphGemItems;
    }

    private void CallbackForLoadCsv_t_item( List<Dictionary<string, string>> ItemDataDB )
    {
        // Fresh dictionaries replace any earlier ones, so running this loader again drops all
        // previously loaded items rather than merging them.
        m_Items = new Dictionary<int, ItemData>();
        m_GlyphGemItems = new Dictionary<int, ItemData>();
        try
        {
            foreach (Dictionary<string, string> rows in ItemDataDB)
            {
                if (rows.Count == 0)
                {
                    continue;
                }

                ItemData tempItemData = new ItemData(rows);
                if (m_Items.ContainsKey(tempItemData.id) == false)
                {
                    m_Items.Add(tempItemData.id, tempItemData);
                    // An exact, case-sensitive match on the type column; the glyph entry is the
                    // same object as the one in m_Items.
                    if (tempItemData.type == "glyph_gem")
                    {
                        m_GlyphGemItems.Add(tempItemData.id, tempItemData);
                    }
                }
                else
                {
                    Game.GameLogError("load item " + tempItemData.id + " already exist");
                }
            }
        }
        catch (System.Exception e)
        {
            Game.GameLogError("item data load failed:" + e.ToString());
        }

        // This is logged after the try block, so it also appears when loading stopped on an
        // exception.
        Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "load item ok");
    }

    private void CallbackForLoadCsv_t_gem_data( List<Dictionary<string, string>> ItemDataDB )
    {
        m_Gems = new Dictionary<int, GemData>();
        try
        {
            foreach (Dictionary<string, string> rows in ItemDataDB)
            {
                if (rows.Count == 0)
                {
                    continue;
                }

                GemData gemdata = new GemData(rows);
                // Gems follow the same rule as items: the first row with an id is kept, and later
                // ones are only logged.
                if (m_Gems.ContainsKey(gemdata.id) == false)
                {
                    m_Gems.Add(gemdata.id, gemdata);
                }
                else
                {
                    Game.GameLogError("load gem " + gemdata.id + " already exist");
                }
            }
        }
        catch (System.Exception e)
        {
            Game.GameLogError("gem data load failed:" + e.ToString());
        }

        Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "load gem data ok");
    }

    private void CallbackForLoadCsv_t_box_drop( List<Dictionary<string, string>> ItemDataDB )
    {
        m_Boxs = new Dictionary<int, BoxData>();
        try
        {
            foreach( Dictionary<string, string> rows in ItemDataDB )
            {
                if( rows.Count == 0 )
                {
                    continue;
                }

                // BoxData throws on a missing column or a bad number, which ends this load with
                // only the boxes read so far.
                BoxData data = new BoxData( rows );
                if ( m_Boxs.ContainsKey( data.m_data_id ) == false )
                {
                    m_Boxs.Add( data.m_data_id, data );
                }
                else
                {
                    Game.GameLogError( "load box " + data.m_data_id + " already exist" );
                }
            }
        }
        catch( System.Exception e )
        {
            Game.GameLogError( "box data load failed:" + e.ToString() );
        }

        Game.GameLog( Game.DEBUG_LOG_MODULE.UNKNOWN, "load box data ok" );
    }
}
}

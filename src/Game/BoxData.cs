/*
 * Turns one row of the box drop table into a BoxData: fixed gold, crystal, brave and honor
 * amounts, plus four drop slots that each have a type string, a list of ids and a value.
 * ItemManager builds one BoxData per non-empty row and keys it by m_data_id.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Game
{
public class BoxData {

    public int m_data_id = 0;
    public int m_group = 0;

    public int m_gold = 0;
    public int m_crystal = 0;
    public int m_brave = 0;
    public int m_honor = 0;
    /// <summary>
    /// The three drop arrays run in parallel: slot i of each comes from the columns drop_type_i,
    /// id_i and value_i, for i from 0 to 3.
    /// </summary>
    public string[] m_drop_type = new string[4];
    public DropIds[] m_drop_id = new DropIds[4];
    public int[] m_drop_value = new int[4];
    
    public BoxData( Dictionary<string, string> data )
    {
        m_data_id = System.Convert.ToInt32( data["id"] );
        m_group = System.Convert.ToInt32(data["group"]);

        m_gold = System.Convert.ToInt32( data[ "gold" ] );
        m_crystal = System.Convert.ToInt32( data[ "crystal" ] );
        m_brave = System.Convert.ToInt32( data[ "brave" ] );
        m_honor = System.Convert.ToInt32( data[ "honor" ] );

        for( int i = 0; i < 4; i++ )
        {
            m_drop_type[ i ] = data[ "drop_type_" + i ];

            string ids = data[ "id_" + i ];
            // Ids are separated by '|'. A piece that fails to convert is skipped, such as the
            // empty piece in "3||5", so that cell yields 3 and 5.
            string[] drop_ids = ids.Split( new char[] { '|' } );
            m_drop_id[ i ].m_ids = new List< int >();
            for( int ii = 0; ii < drop_ids.Length; ii++ )
            {
                try
                {
                    m_drop_id[ i ].m_ids.Add( System.Convert.ToInt32( drop_ids[ ii ] ) );
                }
                catch( System.Exception )
                {
                    continue;
                }
                
            }

            m_drop_value[ i ] = System.Convert.ToInt32( data[ "value_" + i ] );
        }
    }
}
}

/*
 * Reads one mail config row: id, text, reward id and hyperlink id. The reward id comes from the
 * rewardid1 column, and numeric columns must hold integers.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Game
{
public class MailStaticData {

    public int cfgid;
    public string text;
    public int rewardid;
    public int hyperlinkid;
	
    public MailStaticData( Dictionary< string , string > data )
    {
        cfgid = System.Convert.ToInt32( data[ "id" ] );
        text = data[ "text" ];
        rewardid = System.Convert.ToInt32( data[ "rewardid1" ] );
        hyperlinkid = System.Convert.ToInt32(data["hyperlinkid"]);
    }
}
}

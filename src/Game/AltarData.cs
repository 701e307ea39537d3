/*
 * Holds one altar row built from a string-keyed record, parsing its pipe-separated color column
 * into a Unity color.
 */
using UnityEngine;

using System;

using System.Collections.Generic;

using dorvaVik.Network;




namespace Game
{
    public class AltarData

    {

        public AltarData(Dictionary<string, string> data)

        {

            this.m_Id = Convert.ToInt32(data["id"]);

            this.m_AltarName = data["name"];

            this.m_AltarShortName = data["shortname"];

            this.m_icon = data["icon"];

            this.m_AltarDescription = data["description"];

            this.m_Duration = Convert.ToInt32(data["duration"]);

            this.m_show = data["show"];


           // Expects exactly four bytes in red, green, blue, alpha order: "255|128|0|255" becomes
           // Color32(255,128,0,255), stored as a Color of about 1, 0.5, 0, 1. Any other count is
           // logged and m_color keeps its default; a piece above 255 makes Convert.ToByte throw.
           string colorText = data["color"];
            string[] colorDB = colorText.Split(new char[]{'|'});

            if(colorDB.Length != 4) 
            {
                Game.GameLogError("altar color error! the id=" + this.m_Id);
                return;
            }

            byte red = Convert.ToByte(colorDB[0]);
            byte green = Convert.ToByte(colorDB[1]);
            byte blue = Convert.ToByte(colorDB[2]);
            byte alpha = Convert.ToByte(colorDB[3]);

           this.m_color = new Color32(red,green,blue,alpha);

        }
        public int m_Id;
        public string m_AltarName;
        public string m_AltarShortName;
        public string m_icon;
        public string m_show;
        public string m_AltarDescription;
        public int m_Duration;
   
        public Color m_color;

    }

}

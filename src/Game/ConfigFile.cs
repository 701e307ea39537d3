/*
 * Persists six user options to a plain text file, one value per line, in a fixed folder on
 * external storage. LoadConfig and SaveConfig build the same path and use the same line order:
 * music, sound, show name, show damage and equipment red dot as 1 or 0, then the server id as a
 * decimal integer. Both methods catch any exception and log it instead of throwing. If loading
 * fails partway, fields read before the failure keep their new values and the rest keep their old
 * ones.
 */
using UnityEngine;
using System.IO;

namespace Game
{
    public class ConfigFile
    {
        /// <summary>
        /// Stored as the last line of the file; stays 0 until a file is loaded or a value is set.
        /// </summary>
        public int m_currentlyServerId = 0;
        public bool m_MusicOpen = true;
        public bool m_SoundOpen = true;
        public bool m_ShowName = true;
        public bool m_ShowDamage = true;
        public bool m_ShowEquipmentRedDot = true;
        /// <summary>
        /// Base of the storage path; the subfolder name is appended to form the directory that
        /// holds the config file.
        /// </summary>
        private string root = "/sdcard/";

        public ConfigFile()
        {
        }

        public void LoadConfig()
        {
            try
            {
                string dir = root + "dabolo";

                if (!Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }

                string path = dir + "/dabolo.cfg";

                // Without a file, every field keeps its initializer default, and the first
                // SaveConfig creates the file.
                if (!File.Exists(path))
                {
                    Game.GameLogError("Can not find config file, options set to initial value");
                    return;
                }
                   

                // Each ReadLine must match the order SaveConfig writes. A missing line gives null,
                // which Convert.ToInt32 turns into 0, so that option reads as off. Non-numeric
                // text throws and lands in the catch below.
                StreamReader sr = File.OpenText(path);
                string nextline = sr.ReadLine();
                this.m_MusicOpen = (System.Convert.ToInt32(nextline) == 1);
                nextline = sr.ReadLine();
                this.m_SoundOpen = (System.Convert.ToInt32(nextline) == 1);
                nextline = sr.ReadLine();
                this.m_ShowName = (System.Convert.ToInt32(nextline) == 1);
                nextline = sr.ReadLine();
                this.m_ShowDamage = (System.Convert.ToInt32(nextline) == 1);
                nextline = sr.ReadLine();
                this.m_ShowEquipmentRedDot = (System.Convert.ToInt32(nextline) == 1);
                nextline = sr.ReadLine();
                // Any integer is accepted here, including negative values.
                this.m_currentlyServerId = System.Convert.ToInt32(nextline);
                sr.Close();
            }
            catch (System.Exception Ex)
            {
                Game.GameLogException(Ex);
            }
        }

        public void SaveConfig()
        {
            try
            {
                string dir = root + "dabolo";

                if (!Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }

                string path = dir + "/dabolo.cfg";

                // CreateText truncates an existing file, so every save rewrites all six lines.
                StreamWriter sw = File.CreateText(path);
                if (this.m_MusicOpen)
                {
                    sw.WriteLine("1");
                }
                else
                {
                    sw.WriteLine("0");
                }

                if (this.m_SoundOpen)
                {
                    sw.WriteLine("1");
                }
                else
                {
                    sw.WriteLine("0");
                }

                if (this.m_ShowName)
                {
                    sw.WriteLine("1");
                }
                else
                {
                    sw.WriteLine("0");
                }

                if (this.m_ShowDamage)
                {
                    sw.WriteLine("1");
                }
                else
                {
                    sw.WriteLine("0");
                }

                if (this.m_ShowEquipmentRedDot)
                {
                    sw.WriteLine("1");
                }
                else
                {
                    sw.WriteLine("0");
                }

                // The server id goes last, matching the final ReadLine in LoadConfig.
                sw.WriteLine(m_currentlyServerId.ToString());

                sw.Close();
            }
            catch (System.Exception Ex)
            {
                Game.GameLogException(Ex);
            }
        }
    }
}

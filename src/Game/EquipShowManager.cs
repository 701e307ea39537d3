/*
 * Loads t_equip_show, where each row maps an icon index string to per-profession show ids for the
 * body, the right weapon and the left weapon, giving twelve tables keyed by that string. The load
 * callback fills all twelve tables from each row, then copies the keys of the barbarian body table
 * into m_iconIndexSet. That array and CheckIconIndex treat the barbarian table as the full key
 * list. GetShowId looks up by key or by position, and GetRWeaponShowId and GetLWeaponShowId look
 * up by key. Each picks a table by the Class value and returns -1 when nothing matches or the
 * class is not one of the four handled.
 */
using System.Collections.Generic;
using Beltefen;
using System;

namespace Game
{
    public class EquipShowManager : IManager
    {
        /// <summary>
        /// Body show ids per profession, keyed by the row's id column. m_barShow also serves as the
        /// master set of icon indices.
        /// </summary>
        private Dictionary<string, int> m_barShow;
        private Dictionary<string, int> m_sorShow;
        private Dictionary<string, int> m_hunShow;
        private Dictionary<string, int> m_monShow;

        /// <summary>
        /// Right-weapon and left-weapon show ids per profession, keyed the same way as the body
        /// tables.
        /// </summary>
        private Dictionary<string, int> m_barRWeaponShow;
        private Dictionary<string, int> m_sorRWeaponShow;
        private Dictionary<string, int> m_hunRWeaponShow;
        private Dictionary<string, int> m_monRWeaponShow;
        private Dictionary<string, int> m_barLWeaponShow;
        private Dictionary<string, int> m_sorLWeaponShow;
        private Dictionary<string, int> m_hunLWeaponShow;
        private Dictionary<string, int> m_monLWeaponShow;

        /// <summary>
        /// Keys of m_barShow, filled after loading; the array is empty if no rows loaded.
        /// </summary>
        private string[] m_iconIndexSet;

        public EquipShowManager()
        {

        }

        public void PostInit()
        {

        }
        public void Reset()
        {

        }

        public void Init()
        {
            Global.GetLoadAssetsSync().LoadCsvFromAssetBundle("t_equip_show",
                            new LoadAssetsSync.LoadCsvCallback(CallbackForLoadCsv_t_equip_show));
        }

        /// <summary>
        /// Only the barbarian table is checked. Each row is offered to all twelve tables, so a key
        /// found here normally exists in the others too, unless loading stopped partway through a
        /// row.
        /// </summary>
        public bool CheckIconIndex(String iconIndex)
        {
            return m_barShow.ContainsKey(iconIndex);
        }

        /// <summary>
        /// Returns the field's array itself, so a caller that writes into it changes what later
        /// callers see.
        /// </summary>
        public String[] GetIconIndexSet()
        {
            return m_iconIndexSet;
        }

        /// <summary>
        /// Looks up by position: it walks the profession's table counting entries and returns the
        /// value at position index, so index 2 gives the third entry enumerated. A negative or
        /// too-large index falls through to the error log and returns -1.
        /// </summary>
        public int GetShowId(int index, Class profession)
        {
            int count = 0;
            // The class picks which of the four body tables is walked; count starts at 0 on every
            // call.
            switch (profession)
            {
                case Class.Barbarian:
                    foreach (KeyValuePair<string, int> keyValue in m_barShow)
                    {
                        if (count == index)
                        {
                            // Indexing by the current key yields the same value as keyValue.Value.
                            return m_barShow[keyValue.Key];
                        }
                        count++;
                    }
                    
                    break;
                case Class.Sorceress:
                    foreach (KeyValuePair<string, int> keyValue in m_sorShow)
                    {
                        if (count == index)
                        {
                            return m_sorShow[keyValue.Key];
                        }
                        count++;
                    }

                    break;
                case Class.Hunter:
                    foreach (KeyValuePair<string, int> keyValue in m_hunShow)
                    {
                        if (count == index)
                        {
                            return m_hunShow[keyValue.Key];
                        }
                        count++;
                    }

                    break;
                case Class.Monk:
                    foreach (KeyValuePair<string, int> keyValue in m_monShow)
                    {
                        if (count == index)
                        {
                            return m_monShow[keyValue.Key];
                        }
                        count++;
                    }

                    break;
                // Any class other than the four handled logs and returns -1 at once.
                default:
                    Game.GameLogError("invalid profession!");
                    return -1;
            }

            // Reached only when the walk ends without reaching index, for example index 5 on a
            // table of 5 entries, or any negative index.
            Game.GameLogError("invalid index,can not find the matched show id!");
            return -1;
        }

        /// <summary>
        /// Looks up a body show id by key. Unlike the weapon lookups, it returns -1 without logging
        /// when the key is missing, so -1 is the only sign of a miss.
        /// </summary>
        public int GetShowId(String iconIndex, Class profession)
        {
            switch (profession)
            {
                case Class.Barbarian:
                    if (m_barShow.ContainsKey(iconIndex))
                    {
                        return m_barShow[iconIndex];
                    }
                    break;
                case Class.Sorceress:
                    if (m_sorShow.ContainsKey(iconIndex))
                    {
                        return m_sorShow[iconIndex];
                    }
                    break;
                case Class.Hunter:
                    if (m_hunShow.ContainsKey(iconIndex))
                    {
                        return m_hunShow[iconIndex];
                    }
                    break;
                case Class.Monk:
                    if (m_monShow.ContainsKey(iconIndex))
                    {
                        return m_monShow[iconIndex];
                    }
                    break;
                default:
                    Game.GameLogError("invalid profession!");
                    return -1;
            }
            // A missing key for a handled class falls out of the switch to here.
            return -1;
        }

        /// <summary>
        /// Looks up a right-weapon show id by key. A missing key and an unknown class both log an
        /// error and return -1.
        /// </summary>
        public int GetRWeaponShowId(String iconIndex, Class profession)
        {
            switch (profession)
            {
                case Class.Barbarian:
                    if (m_barRWeaponShow.ContainsKey(iconIndex))
                    {
                        return m_barRWeaponShow[iconIndex];
                    }
                    break;
                case Class.Sorceress:
                    if (m_sorRWeaponShow.ContainsKey(iconIndex))
                    {
                        return m_sorRWeaponShow[iconIndex];
                    }
                    break;
                case Class.Hunter:
                    if (m_hunRWeaponShow.ContainsKey(iconIndex))
                    {
                        return m_hunRWeaponShow[iconIndex];
                    }
                    break;
                case Class.Monk:
                    if (m_monRWeaponShow.ContainsKey(iconIndex))
                    {
                        return m_monRWeaponShow[iconIndex];
                    }
                    break;
                default:
                    Game.GameLogError("invalid profession!");
                    return -1;
            }
            Game.GameLogError("invalid icon index,can not find the matched RWeaponShow show id!");
            return -1;
        }

        /// <summary>
        /// Works like GetRWeaponShowId but reads the left-weapon tables.
        /// </summary>
        public int GetLWeaponShowId(String iconIndex, Class profession)
        {
            switch (profession)
            {
                case Class.Barbarian:
                    if (m_barLWeaponShow.ContainsKey(iconIndex))
                    {
                        return m_barLWeaponShow[iconIndex];
                    }
                    break;
                case Class.Sorceress:
                    if (m_sorLWeaponShow.ContainsKey(iconIndex))
                    {
                        return m_sorLWeaponShow[iconIndex];
                    }
                    break;
                case Class.Hunter:
                    if (m_hunLWeaponShow.ContainsKey(iconIndex))
                    {
                        return m_hunLWeaponShow[iconIndex];
                    }
                    break;
                case Class.Monk:
                    if (m_monLWeaponShow.ContainsKey(iconIndex))
                    {
                        return m_monLWeaponShow[iconIndex];
                    }
                    break;
                default:
                    Game.GameLogError("invalid profession!");
                    return -1;
            }
            Game.GameLogError("invalid icon index,can not find the matched LWeaponShow show id!");
            return -1;
        }

        void CallbackForLoadCsv_t_equip_show(List<Dictionary<string, string>> ShowDataDB)
        {
            // All twelve tables are recreated on each load, so a reload discards earlier entries.
            m_barShow = new Dictionary<string, int>();
            m_sorShow = new Dictionary<string, int>();
            m_hunShow = new Dictionary<string, int>();
            m_monShow = new Dictionary<string, int>();

            m_barRWeaponShow = new Dictionary<string, int>();
            m_sorRWeaponShow = new Dictionary<string, int>();
            m_hunRWeaponShow = new Dictionary<string, int>();
            m_monRWeaponShow = new Dictionary<string, int>();
            m_barLWeaponShow = new Dictionary<string, int>();
            m_sorLWeaponShow = new Dictionary<string, int>();
            m_hunLWeaponShow = new Dictionary<string, int>();
            m_monLWeaponShow = new Dictionary<string, int>();

            // An exception ends the loop. Entries added before it remain, and the code after the
            // catch still builds m_iconIndexSet from whatever m_barShow holds.
            try
            {
                foreach (Dictionary<string, string> row in ShowDataDB)
                {
                    // The id cell is used as a string key without parsing, so "01" and "1" are
                    // different keys.
                    String iconIndex = row["id"];
                    // Each table checks the key on its own. A repeated id keeps the first row's
                    // values and logs the same message once per table, twelve times in all.
                    if (!m_barShow.ContainsKey(iconIndex))
                    {
                        // Parsing happens only when the key is new, so a duplicate row's bad
                        // number is never read. A bad number in a new row throws and ends the
                        // load.
                        int showId = System.Convert.ToInt32(row["bar_show"]);
                        m_barShow.Add(iconIndex, showId);
                    }
                    else
                    {
                        Game.GameLogError("load t_equip_show " + iconIndex + " already exist");
                    }

                    if (!m_sorShow.ContainsKey(iconIndex))
                    {
                        int showId = System.Convert.ToInt32(row["sor_show"]);
                        m_sorShow.Add(iconIndex, showId);
                    }
                    else
                    {
                        Game.GameLogError("load t_equip_show " + iconIndex + " already exist");
                    }

                    if (!m_hunShow.ContainsKey(iconIndex))
                    {
                        int showId = System.Convert.ToInt32(row["hun_show"]);
                        m_hunShow.Add(iconIndex, showId);
                    }
                    else
                    {
                        Game.GameLogError("load t_equip_show " + iconIndex + " already exist");
                    }

                    if (!m_monShow.ContainsKey(iconIndex))
                    {
                        int showId = System.Convert.ToInt32(row["mon_show"]);
                        m_monShow.Add(iconIndex, showId);
                    }
                    else
                    {
                        Game.GameLogError("load t_equip_show " + iconIndex + " already exist");
                    }

                    // Right-weapon columns use the rweapon suffix after each profession prefix.
                    if (!m_barRWeaponShow.ContainsKey(iconIndex))
                    {
                        int showId = System.Convert.ToInt32(row["bar_rweapon"]);
                        m_barRWeaponShow.Add(iconIndex, showId);
                    }
                    else
                    {
                        Game.GameLogError("load t_equip_show " + iconIndex + " already exist");
                    }

                    if (!m_sorRWeaponShow.ContainsKey(iconIndex))
                    {
                        int showId = System.Convert.ToInt32(row["sor_rweapon"]);
                        m_sorRWeaponShow.Add(iconIndex, showId);
                    }
                    else
                    {
                        Game.GameLogError("load t_equip_show " + iconIndex + " already exist");
                    }

                    if (!m_hunRWeaponShow.ContainsKey(iconIndex))
                    {
                        int showId = System.Convert.ToInt32(row["hun_rweapon"]);
                        m_hunRWeaponShow.Add(iconIndex, showId);
                    }
                    else
                    {
                        Game.GameLogError("load t_equip_show " + iconIndex + " already exist");
                    }

                    if (!m_monRWeaponShow.ContainsKey(iconIndex))
                    {
                        int showId = System.Convert.ToInt32(row["mon_rweapon"]);
                        m_monRWeaponShow.Add(iconIndex, showId);
                    }
                    else
                    {
                        Game.GameLogError("load t_equip_show " + iconIndex + " already exist");
                    }


                    // Left-weapon columns use the lweapon suffix after each profession prefix.
                    if (!m_barLWeaponShow.ContainsKey(iconIndex))
                    {
                        int showId = System.Convert.ToInt32(row["bar_lweapon"]);
                        m_barLWeaponShow.Add(iconIndex, showId);
                    }
                    else
                    {
                        Game.GameLogError("load t_equip_show " + iconIndex + " already exist");
                    }

                    if (!m_sorLWeaponShow.ContainsKey(iconIndex))
                    {
                        int showId = System.Convert.ToInt32(row["sor_lweapon"]);
                        m_sorLWeaponShow.Add(iconIndex, showId);
                    }
                    else
                    {
                        Game.GameLogError("load t_equip_show " + iconIndex + " already exist");
                    }

                    if (!m_hunLWeaponShow.ContainsKey(iconIndex))
                    {
                        int showId = System.Convert.ToInt32(row["hun_lweapon"]);
                        m_hunLWeaponShow.Add(iconIndex, showId);
                    }
                    else
                    {
                        Game.GameLogError("load t_equip_show " + iconIndex + " already exist");
                    }

                    if (!m_monLWeaponShow.ContainsKey(iconIndex))
                    {
                        int showId = System.Convert.ToInt32(row["mon_lweapon"]);
                        m_monLWeaponShow.Add(iconIndex, showId);
                    }
                    else
                    {
                        Game.GameLogError("load t_equip_show " + iconIndex + " already exist");
                    }
                }
            }
            catch (Exception ex)
            {
                // The full exception text is logged, including its stack trace.
                Game.GameLogError("t_equip_show data load failed:" + ex.ToString());
            }

           

            // Sized from the barbarian table's count, so the array holds exactly that table's
            // keys.
            m_iconIndexSet = new String[m_barShow.Count];

            int index = 0;
            // Keys are copied in the table's enumeration order.
            foreach (KeyValuePair<string, int> keyValue in m_barShow)
            {
                m_iconIndexSet[index] = keyValue.Key;
                index++;
            }

            // This is logged even when the catch above ran.
            Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "load t_equip_show ok");
        }
    }
}

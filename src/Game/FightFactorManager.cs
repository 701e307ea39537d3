/*
 * Holds combat tuning tables read from two CSV tables: per-level crit rate, crit damage, dodge and
 * block values, and 66 fight value factors indexed by id. Init asks the asset loader for both
 * tables. Each callback writes straight into the preallocated arrays, which stay zero until their
 * callback has run.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

namespace Game
{
    public class FightFactorManager
    {
        /// <summary>
        /// The four per-level arrays are indexed by level minus 1, so level 1 lands in slot 0 and
        /// the arrays hold levels 1 to 100.
        /// </summary>
        public double[] m_CritRate = new double[100];    //暴击率
        public double[] m_CritValue = new double[100];   //暴击伤害
        public double[] m_DodgeRate = new double[100];    //闪避
        public double[] m_BlockRate = new double[100];    //格挡
        public float[] m_FightValueFactor = new float[66];  //战力影响因子

        public static int MAX_ACTOR_LEVEL = 80;

        public FightFactorManager()
        {

        }

        public void Init()
        {
            // load data
            Global.GetLoadAssetsSync().LoadCsvFromAssetBundle("t_fight_factor",
                                                              CallbackForLoadCsv_t_fight_factor);

            Global.GetLoadAssetsSync().LoadCsvFromAssetBundle("t_attribute", 
                                                              CallbackForLoadCsv_t_attribute);
        }

        private void CallbackForLoadCsv_t_fight_factor(
            List<Dictionary<string, string>> FightFactorDataDB)
        {
            foreach( Dictionary<string, string> DR in FightFactorDataDB )
            {
                int level = Convert.ToInt32(DR["level"]);
                double CriticalRate = Convert.ToDouble(DR["CriticalRate"]);
                double CriticalDamageRate = Convert.ToDouble(DR["CriticalDamageRate"]);
                double DodgeRate = Convert.ToDouble(DR["DodgeRate"]);
                double BlockRate = Convert.ToDouble(DR["BlockRate"]);

                // A value within 0.000001 of zero only logs an error; the row is still stored.
                if(Math.Abs(CriticalRate)<=0.000001 || Math.Abs(CriticalDamageRate)<=0.000001 
                    || Math.Abs(DodgeRate)<=0.000001 || Math.Abs(BlockRate)<=0.000001)
                {
                    Game.GameLogError("FightFactorDataDB data parse failed:"+ level + "zero devide number!");
                }

                m_CritRate[level-1] = CriticalRate;
                m_CritValue[level-1] = CriticalDamageRate;
                m_DodgeRate[level-1] = DodgeRate;
                m_BlockRate[level-1] = BlockRate;
            }
        }

        private void CallbackForLoadCsv_t_attribute(
            List<Dictionary<string, string>> FightValueFactorDataDB)
        {
            // A row count other than 66 is only logged. Rows are still written by their id column,
            // which must lie in 0 to 65 to fit the array.
            if (FightValueFactorDataDB.Count != 66)
            {
                Game.GameLogError("fight value factor number malf!!!");
            }
            foreach (Dictionary<string, string> DR in FightValueFactorDataDB)
            {
                int id = Convert.ToInt32(DR["id"]);
                float fightvalue = Convert.ToSingle(DR["fightvaluefactor"]);
                m_FightValueFactor[id] = fightvalue;
            }
        }
    }
	
}

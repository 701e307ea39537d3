/*
 * Holds the actor configuration tables and a cache of particle and hero model prefabs. Init
 * requests three CSV tables, and their callbacks build the actor dictionary, the four
 * per-profession level dictionaries and the defence-fix dictionary. Every lookup reads those
 * dictionaries, so lookups are only valid after the matching callback has run. Particle prefabs
 * enter m_ParticlePrefabs by three routes: a batch async preload, per-skill async loads, or a
 * synchronous load on a cache miss in GetParticleByName; each route first skips names already
 * cached. Prefab getters return a fresh instance, not the cached template, and profession helpers
 * map Class values to names, colors and model prefab names.
 */
using UnityEngine;
using Beltefen;
using System;
using System.Collections.Generic;

namespace Game
{
    public class StaticActorManager : IManager
    {
        /// <summary>
        /// 角色静态数据
        /// </summary>
		private Dictionary<int, StaticActorData> m_Actors = null;

        /// <summary>
        /// 角色等级数据
        /// </summary>
        private Dictionary<int, ActorLevelData> m_BarLevelData = null;
        /// <summary>
        /// Like m_BarLevelData, these stay null until CallbackForLoadCsv_t_actor_attribute runs;
        /// rows with profession 1 go to Sor, 2 to Mon and 3 to Hun, each keyed by level.
        /// </summary>
        private Dictionary<int, ActorLevelData> m_SorLevelData = null;
        private Dictionary<int, ActorLevelData> m_MonLevelData = null;
        private Dictionary<int, ActorLevelData> m_HunLevelData = null;

		/// <summary>
		/// Keyed by the level column of t_defence_level_fix; null until that table's callback runs.
		/// </summary>
		private Dictionary<int, Defence_level_fix> m_DefenceLevelFixData = null;

        /// <summary>
        /// 职业对应的模型文件表
        /// </summary>
        public Dictionary<Class, GameObject> m_ProfessionModelPrefabs = new Dictionary<Class, GameObject>();

        /// <summary>
        /// 粒子
        /// </summary>
        public Dictionary<string, GameObject> m_ParticlePrefabs = new Dictionary<string, GameObject>();


        public StaticActorManager()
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
            // Each callback creates its dictionary anew, and the getters below dereference these
            // fields without a null check, so they must not be called before the callbacks have
            // fired.
            Global.GetLoadAssetsSync().LoadCsvFromAssetBundle("t_actor", CallbackForLoadCsv_t_actor);
            Global.GetLoadAssetsSync().LoadCsvFromAssetBundle("t_actor_attribute", CallbackForLoadCsv_t_actor_attribute);
            Global.GetLoadAssetsSync().LoadCsvFromAssetBundle("t_defence_level_fix", CallbackForLoadCsv_t_defence_level_fix);
			// Warms the particle cache with one prefab asynchronously; ParticleLoaderCallback
			// stores it under the name carried in the LoadAssetParam.
			Global.GetLoadAssets().ResourcesLoadAsync("particle", "DefaultBulletIt", ParticleLoaderCallback, new LoadAssetParam("DefaultBulletIt"));
        }

		public StaticActorData GetActorData(int id)
		{
			// Unknown ids give null rather than throwing.
			if(!m_Actors.ContainsKey(id))
			{
				return null;
			}
			else
			{
				return m_Actors[id];
			}
		}

        /// <summary>
        /// 改变职业的默认装备
        /// </summary>
        /// <param name="profession"></param>
        /// <param name="slot"></param>
        /// <param name="configId"></param>
        public void SetActorDefaultEquipment(int profession, EquipmentSlot slot, int configId)
        {
            // Unknown ids are ignored silently. The change is made on the stored StaticActorData
            // object, so every later GetActorData for that id returns the changed data.
            if (!m_Actors.ContainsKey(profession))
            {
                return;
            }
            m_Actors[profession].ChangeDefaultEquipment(slot, configId);
        }

        /// <summary>
        /// 预加载特效 
        /// </summary>
        /// <param name="monsterList"></param>
        /// <param name="cb"></param>
        public void PreLoadParticle(List<string> monsterList, LACallBack cb)
        {
            List<string> implList = new List<string>();
            // Only names not already cached are requested. A missing name listed twice is
            // requested twice, and LoaderCallbackList then caches the first copy and logs the
            // second as a duplicate.
            for (int i = 0; i < monsterList.Count; i++)
            {
                if (!m_ParticlePrefabs.ContainsKey(monsterList[i]))
                {
                    implList.Add(monsterList[i]);
                }
            }
            // When everything is already cached, the callback runs synchronously before this
            // method returns, not through the loader.
            if (implList.Count == 0)
            {
                if (null != cb)
                {
                    cb();
                }
                return;
            }
            // The callback stays inside the param object, so it runs only after the whole batch
            // returns, on success or failure, as shown in LoaderCallbackList.
            Global.GetLoadAssets().ResourcesLoadAsyncList("particle", implList, LoaderCallbackList, new LoadAssetParamNameList( cb));
        }
        private void LoaderCallbackList(bool success, LoadAssetParamBase param,
					List<UnityEngine.Object> asset, List<string> nameList)
        {
            if (success)
            {
                // pa carries the caller's callback. If param is not a LoadAssetParamNameList, the
                // as-cast leaves pa null, and only an error is logged at the end.
                LoadAssetParamNameList pa = param as LoadAssetParamNameList;
                try
                {
                    // Assets and names are paired by index, so on a count mismatch nothing is
                    // cached. For example, 3 names with 2 assets logs an error, and the callback
                    // still fires below.
                    if (asset.Count != nameList.Count)
                    {
                        Game.GameLogError("asset.Count != pa.nameList.Count");
                    }
                    else
                    {
                        for (int i = 0; i < asset.Count; i++)
                        {
                            // A name cached in the meantime by another load route keeps its
                            // existing prefab.
                            if (m_ParticlePrefabs.ContainsKey(nameList[i]))
                            {
                                Game.GameLogWarning("dup particle load " + nameList[i]);
                                continue;
                            }
                            m_ParticlePrefabs.Add(nameList[i], asset[i] as GameObject);
                        }
                    }
                }
                catch (Exception e)
                {
                    Game.GameLogException(e);
                }
                // On failure nothing is cached, but the caller's callback still fires from the
                // else branch below.
                if (null != pa && null != pa.cb)
                {
                    pa.cb();
                }
                else 
                {
                    Game.GameLogError("error to call call back");
                }
            }
            else
            {
                // The load failed: nothing is cached and no error is logged, but the caller's
                // callback still runs, so a caller waiting on it proceeds either way.
                LoadAssetParamNameList pa = param as LoadAssetParamNameList;
                if (null != pa && null != pa.cb)
                {
                    pa.cb();
                }
            }
        }
		/// <summary>
		/// 根据技能预加载特效
		/// </summary>
		/// <param name="skillId"></param>
		public void PreLoadParticleForSkill(int skillId)
		{
			// Fires one independent async load per uncached name with no completion notification.
			// Callers cannot tell when these are ready, and GetParticleByName falls back to a
			// synchronous load if it is asked first.
			List<string> Particle = Game.scenemgr.GetSkillRelatedParticle(skillId);
			for (int i = 0; i < Particle.Count; i++)
			{
				if (m_ParticlePrefabs.ContainsKey(Particle[i]))
				{
					continue;
				}

				Global.GetLoadAssets().ResourcesLoadAsync("particle", Particle[i], ParticleLoaderCallback, new LoadAssetParam(Particle[i]));
			}
		}

        /// <summary>
        /// A failed load stores nothing, so the name is requested again by the next preload or
        /// loaded synchronously by GetParticleByName.
        /// </summary>
        private void ParticleLoaderCallback(bool success, LoadAssetParamBase param, UnityEngine.Object asset)
		{
			if(success)
			{
				LoadAssetParam pa = param as LoadAssetParam;
				// Makes overlapping requests for one name harmless, because the first completion
				// wins and later ones are ignored.
				if(!m_ParticlePrefabs.ContainsKey(pa.particleName))
				{
					m_ParticlePrefabs.Add(pa.particleName, asset as GameObject);
				}
			}
		}

        /// <summary>
        /// 根据特效名称实例化一个特效
        /// </summary>
        /// <param name="particleName"></param>
        /// <returns></returns>
		public GameObject GetParticleByName(string particleName)
		{
            // On a cache miss, the prefab is loaded synchronously from the particle group and
            // cached before instancing. A name with no asset returns null and is not cached, so it
            // is retried on the next call.
            if (!m_ParticlePrefabs.ContainsKey(particleName))
            {
                string tempKey;
                GameObject obj = Global.GetLoadAssetsSync().LoadAsset<GameObject>(particleName, "particle", out tempKey);
                if (null == obj)
                {
                    Game.GameLogError("can not find particle data Resources for " + particleName);
                    return null;
                }
                m_ParticlePrefabs.Add(particleName, obj);
            }
            try
            {
                // Each call returns a new clone of the cached template, and the caller owns the
                // returned instance. Any instantiate exception is logged and turned into null.
                return GameObject.Instantiate(m_ParticlePrefabs[particleName]) as GameObject;
            }
            catch (Exception e)
            {
                Game.GameLogError(e + " error while instantiate " + particleName);
                return null;
            }
		}

        public string GetNameByProfession(Class profession)
        {
            switch (profession)
            {
                case Class.Barbarian:
                    return "野蛮人";
                case Class.Sorceress:
                    return "法师";
                case Class.Monk:
                    return "武僧";
                case Class.Hunter:
                    return "猎魔人";
                default:
                    return "未知";
            }
        }
        /// <summary>
        /// 根据职业型获取角色模型
        /// </summary>
        /// <param name="profession"></param>
        /// <returns></returns>
        public GameObject GetActorModelByProfession(Class profession)
        {
            // Model templates are loaded synchronously from the hero group once per profession and
            // cached; every call returns a fresh instance.
            if (!m_ProfessionModelPrefabs.ContainsKey(profession))
            {
                string prefab = string.Empty;
                switch (profession)
                {
                    case Class.Barbarian:
                        prefab = "barbarian";
                        break;
                    case Class.Sorceress:
                        prefab = "sorceress";
                        break;
                    case Class.Monk:
                        prefab = "monk";
                        break;
                    case Class.Hunter:
                        prefab = "hunter";
                        break;
                }

                string tempKey;
                GameObject template = Global.GetLoadAssetsSync().LoadAsset<GameObject>(prefab, "hero", out tempKey);
                m_ProfessionModelPrefabs.Add(profession, template);
            }
            return (GameObject)GameObject.Instantiate(m_ProfessionModelPrefabs[profession]);
        }

        public string GetProfessionNameShort(Class profession)
        {
            switch (profession)
            {
                case Class.Barbarian:
                    return "Bar";
                case Class.Sorceress:
                    return "Sor";
                case Class.Monk:
                    return "Mon";
                case Class.Hunter:
                    return "Hun";
                default:
                    return string.Empty;

            }

        }

        public int GetLevelExp(int level)
        {
            // Experience is always read from the Barbarian table, whatever the profession. The
            // guard compares against the row count, so with 60 Barbarian rows any level of 60 or
            // more returns -1; below that, the level is used as a dictionary key.
            if (level >= m_BarLevelData.Count)
            {
                return -1;
            }
            return m_BarLevelData[level].m_exp;
        }

        public ActorLevelData GetLevelDataByProfession(int level, Class profession)
        {
            // Returns null for InvalidProfession, for any profession without a table, or for a
            // level missing from that profession's table.
            if (profession == Class.InvalidProfession)
            {
                return null;
            }
            if (profession == Class.Barbarian && m_BarLevelData.ContainsKey(level))
            {
                return m_BarLevelData[level];
            }
            if (profession == Class.Sorceress && m_SorLevelData.ContainsKey(level))
            {
                return m_SorLevelData[level];
            }
            if (profession == Class.Monk && m_MonLevelData.ContainsKey(level))
            {
                return m_MonLevelData[level];
            }
            if (profession == Class.Hunter && m_HunLevelData.ContainsKey(level))
            {
                return m_HunLevelData[level];
            }
            return null;
        }

        public Color GetProfessionColor(Class profession)
        {
            switch (profession)
            {
                case Class.Barbarian:
                    return new Color32(0x00, 0xAB, 0xFF, 0xFF);
                case Class.Sorceress:
                    return new Color32(0xDF, 0x47, 0xF8, 0xFF);
                case Class.Monk:
                    return new Color32(0xFF, 0xDC, 0x1F, 0xFF);
                case Class.Hunter:
                    return new Color32(0x0B, 0xCE, 0x24, 0xFF);
                default:
                    return Color.white;
            }
        }

        /// <summary>
        /// Uses the same RGB values as GetProfessionColor, written as a bracketed hex tag
        /// (Sorceress gives [DF47F8]). Keep the two switches in step when changing a color.
        /// </summary>
        public string GetProfessionColorBBCode(Class profession)
        {
            switch (profession)
            {
                case Class.Barbarian:
                    return "[00ABFF]";
                case Class.Sorceress:
                    return "[DF47F8]";
                case Class.Monk:
                    return "[FFDC1F]";
                case Class.Hunter:
                    return "[0BCE24]";
                default:
                    return "[FFFFFF]";
            }
        }
		
		/// <summary>
		/// 获取防御数值修正特定等级表
		/// </summary>
		/// <param name="level"></param>
		/// <returns></returns>
		public Defence_level_fix GetActorDefenceFixByLevel(int level)
		{
			// A missing level gives null.
			if (m_DefenceLevelFixData.ContainsKey(level))
			{
				return m_DefenceLevelFixData[level];
			}
			return null;
		}

		/// <summary>
		/// 加载角色配置回调
		/// </summary>
		/// <param name="ActorDataDB"></param>
		private void CallbackForLoadCsv_t_actor(List<Dictionary<string, string>> ActorDataDB)
		{
			// The dictionary is rebuilt on every call. Duplicate ids keep the first row and log
			// the rest, and an exception from StaticActorData ends the loop while keeping the rows
			// added so far.
			m_Actors = new Dictionary<int, StaticActorData>();
			try
			{
				foreach (Dictionary<string, string> data in ActorDataDB)
				{
					// Rows with no fields are skipped before any column is read.
					if (data.Count == 0)
						continue;

					StaticActorData dataItem = new StaticActorData(data);
					if (!m_Actors.ContainsKey(dataItem.id))
					{
						m_Actors.Add(dataItem.id, dataItem);
					}
					else
					{
						Game.GameLogError("load actor " + dataItem.id + " already exist");
					}
				}
			}
			catch (System.Exception e)
			{
				Game.GameLogError("actor data load failed:" + e.ToString());
			}
			Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "load actor ok");
		}

		/// <summary>
		/// 加载角色属性配置回调
		/// </summary>
		/// <param name="ActorDataDB"></param>
		private void CallbackForLoadCsv_t_actor_attribute(List<Dictionary<string, string>> ActorDataDB)
		{
			// All four tables are recreated before parsing, so they exist even if a row fails
			// partway.
			m_BarLevelData = new Dictionary<int, ActorLevelData>();
			m_SorLevelData = new Dictionary<int, ActorLevelData>();
			m_MonLevelData = new Dictionary<int, ActorLevelData>();
			m_HunLevelData = new Dictionary<int, ActorLevelData>();
			try
			{
				foreach (Dictionary<string, string> data in ActorDataDB)
				{
					if (data.Count == 0)
						continue;

					// The profession column selects the table: 0 Barbarian, 1 Sorceress, 2 Monk, 3
					// Hunter; other values log an error and drop the row. Dictionary.Add throws on
					// a repeated level within one profession, and the catch below then ends the
					// load.
					int profession = System.Convert.ToInt32(data["profession"]);
					if(profession == 0)
					{
						ActorLevelData dataItem = new ActorLevelData(data);
						m_BarLevelData.Add(dataItem.level, dataItem);
					}
					else if (profession == 1)
					{
						ActorLevelData dataItem = new ActorLevelData(data);
						m_SorLevelData.Add(dataItem.level, dataItem);
					}
					else if (profession == 2)
					{
						ActorLevelData dataItem = new ActorLevelData(data);
						m_MonLevelData.Add(dataItem.level, dataItem);
					}
					else if (profession == 3)
					{
						ActorLevelData dataItem = new ActorLevelData(data);
						m_HunLevelData.Add(dataItem.level, dataItem);
					}
					else
					{
						Game.GameLogError("invalid profession id!");
					}
				}
			}
			catch (System.Exception e)
			{
				Game.GameLogError("actor data load failed:" + e.ToString());
			}
		}

		/// <summary>
		/// 防御数值修正配置表回调
		/// </summary>
		/// <param name="DefenceLevelDataDB"></param>
		private void CallbackForLoadCsv_t_defence_level_fix(List<Dictionary<string, string>> DefenceLevelDataDB)
		{
			// The level is read before constructing the row, so a duplicate level is only logged,
			// and the first row for that level is kept.
			m_DefenceLevelFixData = new Dictionary<int, Defence_level_fix>();
			try
			{
				foreach (Dictionary<string, string> data in DefenceLevelDataDB)
				{
					if (data.Count == 0)
						continue;

					int level = System.Convert.ToInt32(data["level"]);
					if (!m_DefenceLevelFixData.ContainsKey(level))
					{
						Defence_level_fix dataItem = new Defence_level_fix(data);
						m_DefenceLevelFixData.Add(level, dataItem);
					}
					else
					{
						Game.GameLogError("t_actor_attribute have level :" + level);
					}
				}
			}
			catch (System.Exception e)
			{
				Game.GameLogError("t_actor_attribute load failed:" + e.ToString());
			}
		}
    }
}

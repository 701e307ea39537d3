/*
 * Keeps the monsters reported by the server, keyed by guid, and serves their model prefabs and
 * reusable instances. MonsterList messages add or replace the MonsterData entries that FindActor
 * and SetHpNow read and update. Prefabs are cached by show name in m_MonsterModels, filled either
 * by PreLoadMonster's asynchronous batch load or by GetMonsterModelPrefab's synchronous load.
 * GetMonsterModelInstance takes deactivated instances from a per-name pool that
 * PutMonsterModelInstance refills. Reset clears only the monster records, so prefabs and pooled
 * instances stay across resets.
 */
using System.Collections.Generic;

using UnityEngine;
using Network;
using dorvaVik.Network;
using Beltefen;
using Game;


namespace Game
{
    public class MonsterManager : IManager
    {
        private Dictionary<System.UInt64, MonsterData> m_MonsterActors;
        /// <summary>
        /// Cache of attribute display names, filled lazily by GetPropertyName.
        /// </summary>
        private Dictionary<PropertyType, string> m_PropertyName;

        public Dictionary<string, GameObject> m_MonsterModels;
        /// <summary>
        /// Per-show-name lists of inactive instances ready for reuse.
        /// </summary>
        private Dictionary<string, List<GameObject>> m_MonsterModelsPool;



        public MonsterManager()
        {
            m_MonsterActors = new Dictionary<System.UInt64, MonsterData>();

            m_PropertyName = new Dictionary<PropertyType, string>();

            m_MonsterModels = new Dictionary<string, GameObject>();
            m_MonsterModelsPool = new Dictionary<string, List<GameObject>>();
        }

        public MonsterData FindActor(System.UInt64 guid)
        {
            if (m_MonsterActors.ContainsKey(guid))
                return m_MonsterActors[guid];
            return null;
        }

        public void PostInit()
        {
        }

        public void Reset()
        {
            m_MonsterActors.Clear();
        }

        public void Init()
        {
            RegisterPacket(Game.realNetwork);
        }

        public void RegisterPacket(INetwork network)
        {
            network.Register<Beltefen.MonsterList>(OnMonsterActors);
        }

        private void OnMonsterActors(Connection conn, Beltefen.MonsterList ActorsList)
        {
            Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "=================OnNonePlayerActors");
            // Each incoming monster gets a fresh MonsterData, so an hp set earlier through
            // SetHpNow is replaced by the message's hp_now. Both branches leave the same
            // dictionary entry.
            foreach (var actor in ActorsList.monsters)
            {
                if (false == m_MonsterActors.ContainsKey(actor.guid))
                {
                    MonsterData data = new MonsterData(actor);
                    m_MonsterActors.Add(data.guid, data);
                }
                else
                {
                    m_MonsterActors[actor.guid] = new MonsterData(actor);
                }

                Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "add none player actor: guid: " + actor.guid + " configid: " + actor.cfgindex + " HpNow: " + actor.hp_now);
            }
        }

        public void ClearMonsterActors()
        {
            Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "=================clear MonsterActors");
            m_MonsterActors.Clear();
        }

        public string GetPropertyName(PropertyType property)
        {
            // Filled on first use with the attribute table's name for the property.
            if (!m_PropertyName.ContainsKey(property))
                m_PropertyName[property] = Game.attributemng.GetAttributeCName((int)property);
            return m_PropertyName[property];
        }

        /// <summary>
        /// 预加载怪物型
        /// </summary>
        /// <param name="monsterList">怪物列表</param>
        /// <param name="cb">预加载完成回调</param>
        public void PreLoadMonster(List<string> monsterList, LACallBack cb)
        {
            // Names whose prefab is already cached are skipped. A name listed twice is requested
            // twice, and LoaderCallbackList reports the second arrival as a duplicate.
            List<string> needLoadMonsterList = new List<string>();
            for (int i = 0; i < monsterList.Count; i++)
            {
                if (!m_MonsterModels.ContainsKey(monsterList[i]))
                {
                    needLoadMonsterList.Add(monsterList[i]);
                }
            }
            // With nothing to load, the callback runs at once, synchronously inside this call.
            if (needLoadMonsterList.Count == 0)
            {
                //callback directly
                if (cb != null)
                {
                    cb();
                }
            }
            else
            {
                // The callback travels inside the load parameter and is invoked from
                // LoaderCallbackList.
                LoadAssetParamNameList loadParam = new LoadAssetParamNameList(cb);
                Global.GetLoadAssets().ResourcesLoadAsyncList("monster", needLoadMonsterList, LoaderCallbackList, loadParam);
            }
        }

        public void SetHpNow(System.UInt64 guid, int HpNow)
        {
            // Unknown guids are ignored.
            MonsterData monster = FindActor(guid);
            if (monster != null)
            {
                monster.hp_now = HpNow;
            }
        }

        private void LoaderCallback(bool success, LoadAssetParamBase param, UnityEngine.Object asset)
        {
            if (success)
            {
                LoadAssetParam param1 = param as LoadAssetParam;
                // Dictionary.Add throws if particleName is already cached.
                m_MonsterModels.Add(param1.particleName, asset as GameObject);
            }
        }

        private void LoaderCallbackList(bool success, LoadAssetParamBase param, List<UnityEngine.Object> asset, List<string> assetName)
        {
            if (success)
            {
                LoadAssetParamNameList param1 = param as LoadAssetParamNameList;
                try
                {
                    // A count mismatch stores no models, but the callback below still runs.
                    if (asset.Count != assetName.Count)
                    {
                        Game.GameLogError("asset.Count != assetName.Count");
                    }
                    else
                    {
                        for (int i = 0; i < asset.Count; i++)
                        {
                            // Names already cached are skipped with a warning, so Add is never
                            // called with an existing key.
                            if (m_MonsterModels.ContainsKey(assetName[i]))
                            {
                                Game.GameLogWarning("dup monster load " + assetName[i]);
                            }
                            else
                            {
                                m_MonsterModels.Add(assetName[i], asset[i] as GameObject);
                            }
                        }
                    }
                }
                catch (System.Exception e)
                {
                    Game.GameLogException(e);
                }

                // The callback runs even if storing the models threw. When success is false it is
                // still called below, after the failure is logged.
                if (param1 != null && param1.cb != null)
                {
                    param1.cb();
                }
                else
                {
                    Game.GameLogError("error to call call back");
                }
            }
            else
            {
                Game.GameLogError("monster preload failed");
                // On failure the callback still runs, so the caller continues even though no model
                // was stored.
                LoadAssetParamNameList failParam = param as LoadAssetParamNameList;
                if (failParam != null && failParam.cb != null)
                {
                    failParam.cb();
                }
            }
        }



        /// <summary>
        /// 获取模型预制
        /// </summary>
        /// <param name="show">模型名</param>
        public GameObject GetMonsterModelPrefab(string show, bool buffer = true)
        {
            // On a cache miss the prefab is loaded synchronously from the "monster" group; the
            // error string is not used.
            if (!m_MonsterModels.ContainsKey(show))
            {
                string errstring;
                GameObject go = Global.GetLoadAssetsSync().LoadAsset<GameObject>(show, "monster", out errstring);
                if (go != null)
                {
                    // With buffer false the prefab is returned but not cached, so every such call
                    // loads it again.
                    if (buffer)
                    {
                        m_MonsterModels.Add(show, go);
                    }
                    return go;
                }
                else
                {
                    return null;
                }
            }

            return m_MonsterModels[show];
        }

        public GameObject GetMonsterModelInstance(string show)
        {
            // The pool list is created on the first request for a name; that is the list
            // PutMonsterModelInstance later finds.
            if (m_MonsterModelsPool.ContainsKey(show))
            {
            }
            else
            {
                List<GameObject> cacheGO = new List<GameObject>();
                m_MonsterModelsPool.Add(show, cacheGO);
            }
            //get monster from pool
            if (m_MonsterModelsPool[show].Count > 0)
            {
                // Takes the oldest pooled instance first. A pooled object that has since been
                // destroyed compares equal to null in Unity, so it is dropped and a new instance
                // is made below.
                GameObject returnGo = m_MonsterModelsPool[show][0];
                m_MonsterModelsPool[show].RemoveAt(0);
                if (returnGo != null)
                {
                    returnGo.SetActive(true);
                    return returnGo;
                }
                else
                {
                    Game.GameLogError("got null object for monster " + show);
                }
            }


            // New instances come straight from the prefab and join the pool only when handed back
            // through PutMonsterModelInstance.
            GameObject prefab = GetMonsterModelPrefab(show);
            if (prefab != null)
            {
                GameObject actorGO = (GameObject)UnityEngine.GameObject.Instantiate(prefab);
                return actorGO;
            }

            return null;
        }

        public void PutMonsterModelInstance(string show, GameObject go)
        {
            List<GameObject> cache;
            // A missing list means GetMonsterModelInstance was never called for this name; the
            // list is created anyway and the instance is pooled.
            if (!m_MonsterModelsPool.ContainsKey(show))
            {
                cache = new List<GameObject>();
                m_MonsterModelsPool.Add(show, cache);
                Game.GameLogError("? PutMonsterModelInstance no list for " + show);
            }
            else
                cache = m_MonsterModelsPool[show];

            // Instances are deactivated when pooled and reactivated when taken out.
            go.SetActive(false);
            cache.Add(go);
        }


        /// <summary>
        /// Always instantiates from the prefab without using the pool, and places the copy under
        /// the same parent as action_ at half the prefab's scale. Expects the prefab to carry
        /// ActorAction, ActorName and ActorMove components. The new actor shares action_'s
        /// battleground and starts with its health bar and name hidden.
        /// </summary>
        public GameObject AddMonster(string show, ActorAction action_, Vector3 position, bool faceRight)
        {
            GameObject go = GetMonsterModelPrefab(show);
            if (go != null)
            {
                GameObject newGo = (GameObject)UnityEngine.GameObject.Instantiate(go);
                newGo.transform.parent = action_.gameObject.transform.parent;
                newGo.transform.localPosition = position;
                newGo.transform.localScale = newGo.transform.localScale * 0.5f;

                newGo.gameObject.SetActive(true);
                ActorAction MonsterAction = newGo.GetComponent<ActorAction>();
                MonsterAction.m_BattleGround = action_.m_BattleGround;
                MonsterAction.ShowHealthBar(false);
                ActorName actorName = newGo.GetComponent<ActorName>();
                actorName.ShowName(false);

                ActorMove move = newGo.GetComponent<ActorMove>();

                if (faceRight)
                {
                    move.SetDirection(ActorMove.Direction.Right);
                }
                else
                {
                    move.SetDirection(ActorMove.Direction.Left);
                }


                return newGo;
            }
            return null;
        }
    }
}

/*
 * Loads the scene table into lookups by scene id and by group id, answers queries over those
 * scenes, and gathers the monster and particle resource names a battle needs before it starts.
 * PreLoadSceneRelatedResources picks a source for those names from the battle type, hands
 * non-empty lists to the monster and particle preloaders, and waits for both completion callbacks
 * before closing the waiting panel and calling the caller's callback. The loading flags and the
 * stored callback are shared across that sequence, so only one preload runs at a time.
 */
using System.Collections.Generic;
using System;
using Beltefen;

namespace Game
{
    public class SceneManager : IManager
    {
        public SceneManager()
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
            Global.GetLoadAssetsSync().LoadCsvFromAssetBundle("t_scene",new LoadAssetsSync.LoadCsvCallback(CallbackForLoadCsv_t_scene));
            
        }

        /// <summary>
        /// Keyed by scene id and filled only by the t_scene callback, so queries find nothing until
        /// that callback has run.
        /// </summary>
        private Dictionary<int, Scene> m_Scenes = new Dictionary<int, Scene>();
        /// <summary>
        /// Holds one scene per group id: the last row of each group in table order wins, because
        /// later rows overwrite earlier ones.
        /// </summary>
        private Dictionary<int, Scene> m_GroupScenes = new Dictionary<int, Scene>();

        public Scene GetScene(int sid)
        {
            if (null != m_Scenes)
            {
                if (m_Scenes.ContainsKey(sid))
                    return m_Scenes[sid];
            }
            return null;
        }

        /// <summary>
        /// Iterates the per-group map, so at most one scene per group is returned (the last one
        /// loaded), not every scene of the chapter.
        /// </summary>
        public List<Scene> GetScenesByChapter(int chapter)
        {
            List<Scene> scenes = new List<Scene>();
            if (null != m_Scenes)
            {
                foreach (KeyValuePair<int, Scene> pair in m_GroupScenes)
                {
                    if (pair.Value.m_Chapter == chapter)
                        scenes.Add(pair.Value);
                }

                return scenes;
            }

            return null;
        }

        /// <summary>
        /// Counts every scene of the group by scanning all entries; an unknown group gives 0.
        /// </summary>
        public int GetGroupPartCountByGroupId(int group)
        {
            int count = 0;
            if (null != m_Scenes)
            {
                foreach (KeyValuePair<int, Scene> pair in m_Scenes)
                {
                    if (pair.Value.m_GroupId == group)
                        count++;
                }
            }

            return count;
        }

        /// <summary>
        /// Returns every scene in the group in dictionary iteration order, or an empty list when
        /// none match.
        /// </summary>
        public List<Scene> GetGroupPartByGroupId(int group)
        {
            List<Scene> scenes = new List<Scene>();
            if (null != m_Scenes)
            {
                foreach (KeyValuePair<int, Scene> pair in m_Scenes)
                {
                    if (pair.Value.m_GroupId == group)
                        scenes.Add(pair.Value);
                }

                return scenes;
            }

            return null;
        }

        public int GetSceneCount() { return m_Scenes.Count; }

        /// <summary>
        /// Splits the id into blocks of five: sid 7 gives 7/5+1 = 2 and 7%5+1 = 3, so "2-3"; sid 0
        /// gives "1-1".
        /// </summary>
        public string GetShorIdBySceneId(int sid)
        {
            string shortId = (sid / 5 + 1).ToString() + "-" + (sid % 5 + 1).ToString();
            return shortId;
        }

        /// <summary>
        /// Returns null only when the scene id is unknown; otherwise a list, possibly empty, of
        /// show ids for the group's monsters followed by the boss pool. Ids whose monster type is
        /// not found are skipped, and duplicates are kept.
        /// </summary>
        public List<string> GetSceneRelatedMonster(int sceneId)
        {
            Scene scene = GetScene(sceneId);
            List<string> monsterResource = null;
            if (scene != null)
            {
                MonsterGroup monsterGroup = Game.MonsterGroupmgr.GetMonsterGroup(scene.m_MonsterGroupID);
                if (monsterGroup != null)
                {
                    monsterResource = new List<string>();
                    foreach (int monsterType in monsterGroup.m_MonstersIdList)
                    {
                        MonsterType mType = Game.MonsterTypemgr.GetMonsterType(monsterType);
                        if (mType != null)
                            monsterResource.Add(mType.m_ShowId);
                    }
                }

                // A scene with no matching monster group still gets a list so that its bosses can
                // be added.
                if (monsterResource == null)
                    monsterResource = new List<string>();

                foreach (int bossId in scene.m_BossIdPool)
                {
                    MonsterType mType = Game.MonsterTypemgr.GetMonsterType(bossId);
                    if (mType != null)
                        monsterResource.Add(mType.m_ShowId);
                }
            }

            return monsterResource;
        }

        /// <summary>
        /// Walks the same monsters and bosses as GetSceneRelatedMonster, but each one contributes
        /// the particle names of its skill through GetMonsterTypeRelatedParticle; names are
        /// appended as found and never deduplicated.
        /// </summary>
        public List<string> GetSceneRelatedParticle(int sceneId)
        {
            Scene scene = GetScene(sceneId);
            List<string> monsterResource = null;
            if (scene != null)
            {
                MonsterGroup monsterGroup = Game.MonsterGroupmgr.GetMonsterGroup(scene.m_MonsterGroupID);
                if (monsterGroup != null)
                {
                    monsterResource = new List<string>();
                    foreach (int monsterType in monsterGroup.m_MonstersIdList)
                    {
                        List<string> list = GetMonsterTypeRelatedParticle(monsterType);
                        if (list == null)
                            continue;
                        foreach (string str in list)
                        {
                            monsterResource.Add(str);
                        }
                    }
                }

                if (monsterResource == null)
                    monsterResource = new List<string>();

                foreach (int bossId in scene.m_BossIdPool)
                {
                    MonsterType mType = Game.MonsterTypemgr.GetMonsterType(bossId);
                    // Bosses whose type is unknown are skipped before their particles are
                    // requested.
                    if (mType != null)
                    {
                        List<string> list = GetMonsterTypeRelatedParticle(bossId);
                        if (list == null)
                            continue;
                        foreach (string str in list)
                        {
                            monsterResource.Add(str);
                        }
                    }
                }
            }

            return monsterResource;
        }

        /// <summary>
        /// Returns the particle list of the first entry in the type's skill list that is neither 0
        /// nor -1 and stops there; returns null when the type is unknown or has no such skill.
        /// </summary>
        public List<string> GetMonsterTypeRelatedParticle(int monsterid)
        {
            MonsterType mType = Game.MonsterTypemgr.GetMonsterType(monsterid);
            if (mType != null)
            {
                foreach (int s in mType.m_SkillList)
                {
                    if (s == 0 || s == -1)
                        continue;
                    List<string> list = GetSkillRelatedParticle(s);
                    return list;
                }
            }
            return null;
        }

        /// <summary>
        /// Collects, in order, the bullet effect, the blast effect, the client preload names and
        /// each impact's effect. The literal "Null" marks an empty cell and is left out. An unknown
        /// skill gives an empty list, never null.
        /// </summary>
        public List<string> GetSkillRelatedParticle(int skillid)
        {
            List<string> skillParticles = new List<string>();
            Skill skill = Game.skillmgr.GetSkill(skillid);
            if (skill != null)
            {
                if (string.IsNullOrEmpty(skill.m_buttleID) || skill.m_buttleID == "Null")
                { }
                else
                    skillParticles.Add(skill.m_buttleID);

                if (string.IsNullOrEmpty(skill.m_buttle_blast_effect) || skill.m_buttle_blast_effect == "Null")
                { }
                else
                    skillParticles.Add(skill.m_buttle_blast_effect);
               
                for (int i = 0; i < skill.m_client_resources_preloads.Count; i++)
                {
                    if (skill.m_client_resources_preloads[i] == "Null")
                        continue;

                    skillParticles.Add( skill.m_client_resources_preloads[i]);
                }


                for (int index = 0; index < skill.m_impactids.Count; index++)
                {
                    int d = skill.m_impactids[index];
                    // Impact ids that don't resolve are skipped.
                    ImpactData impact = Game.skillmgr.GetImpact(d);
                    if(impact!=null&&impact.m_Effect != "Null")
                        skillParticles.Add(impact.m_Effect);
                }
            }

            return skillParticles;
        }
        /// <summary>
        /// An exception from any row ends the loop, but rows added before it stay in both maps and
        /// the error is logged. A repeated scene id is logged and the later row is ignored, so it
        /// does not update the group map either.
        /// </summary>
        private void CallbackForLoadCsv_t_scene(List<Dictionary<string, string>> SceneDataDB)
        {
            try
            {
                foreach (Dictionary<string, string> data in SceneDataDB)
                {
                    Scene scene = new Scene(data);
                    if (!m_Scenes.ContainsKey(scene.m_Id))
                    {
                        m_Scenes.Add(scene.m_Id, scene);

                        if (m_GroupScenes.ContainsKey(scene.m_GroupId))
                        {
                            m_GroupScenes[scene.m_GroupId] = scene;
                        }
                        else
                        {
                            m_GroupScenes.Add(scene.m_GroupId, scene);
                        }
                    }
                    else
                    {
                        Game.GameLogError("load scene " + scene.m_Id + " already exist");
                    }
                }
            }
            catch (System.Exception e)
            {
                Game.GameLogError("scene data load failed:" + e.ToString());
            }
            Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "load scene ok");
        }

        /// <summary>
        /// Stays set for the whole span of one preload, from its start until TryCallBack fires.
        /// </summary>
        private bool m_SceneIsLoading = false;
        private bool m_MonsterLoaded = false;
        private bool m_ParticleLoaded = false;
        /// <summary>
        /// The caller's completion callback for the current preload, replaced each time a new
        /// preload starts.
        /// </summary>
        private LACallBack m_CallBack;

        /// <summary>
        /// Fires only after both halves report done; flags are cleared before the callback, so a
        /// callback that starts a new preload keeps that preload's flags.
        /// </summary>
        void TryCallBack()
        {
            if (m_ParticleLoaded && m_MonsterLoaded)
            {
                m_SceneIsLoading = false;
                Global.GetUiManager().ClosePanel(UI_NAME.WAITING_PANEL);

                m_ParticleLoaded = false;
                m_MonsterLoaded = false;

                m_CallBack();
            }
        }
        
        void MonsterLoadCallBack()
        {
            m_MonsterLoaded = true;
            TryCallBack();
        }

        void ParticleLoadCallBack()
        {
            m_ParticleLoaded = true;
            TryCallBack();
        }

        /// <summary>
        /// While a preload is running, a new request is logged and dropped, and its callback is
        /// never called. The id is read as a scene id, an activity sub type or a tower id,
        /// depending on the battle type.
        /// </summary>
        public void PreLoadSceneRelatedResources(BattleType battleType, ulong id, LACallBack cb)
        {
            if (m_SceneIsLoading == true)
            {
                Game.GameLogError("dup loading scene resources");
                return;
            }

            m_SceneIsLoading = true;
            m_CallBack = cb;
           

            // Both halves start unfinished; each flag is set either by its loader's callback or
            // below when there is nothing to load.
            m_MonsterLoaded = false;
            m_ParticleLoaded = false;
            Global.GetUiManager().OpenPanel(UI_NAME.WAITING_PANEL, true);

            List<string> monsters = null;
            List<string> particles = null;
            // Battle types not listed here leave both lists null, so nothing is loaded and the
            // callback fires at once.
            switch (battleType)
            {
                case BattleType.MAP_INVADE:
                case BattleType.MAP_FIGHT:
                case BattleType.BOSS_CHALLENGE:
                case BattleType.MAP_FIGHTWORLDBOSS:
                    int sceneId = (int)id;
                   monsters = Game.scenemgr.GetSceneRelatedMonster(sceneId);
                   particles = Game.scenemgr.GetSceneRelatedParticle(sceneId);
                   break;

                case BattleType.COW_FARM:
                case BattleType.RAIN_BOW_FARM:
                    int subType = (int)id;
                    monsters = Game.ActivityDatamgr.GetSceneRelatedMonster(battleType, subType);
                    particles = Game.ActivityDatamgr.GetSceneRelatedParticle(battleType, subType);
                    break;

                case BattleType.BABEL_FIGHT:
                    int towerId = (int)id;
                    monsters = Game.BabelDatamgr.GetSceneRelatedMonster(towerId);
                    particles = Game.BabelDatamgr.GetSceneRelatedParticle(towerId);
                    break;
               
            }

            // An empty or missing list counts as already loaded, since no loader callback would
            // ever set the flag.
            if (monsters == null || monsters.Count == 0)
            {
                m_MonsterLoaded = true;
            }
            else
            {
                Game.monsters.PreLoadMonster(monsters, new LACallBack(MonsterLoadCallBack));
            }
            
            if(particles == null || particles.Count == 0)
            {
                m_ParticleLoaded = true;
            }
            else
            {
                Game.staticactormgr.PreLoadParticle(particles, new LACallBack(ParticleLoadCallBack));
            }

            // Covers the case where neither half needed loading. If both loaders already reported
            // done inside their own calls, TryCallBack has fired and cleared the flags, so this
            // call does nothing and the callback runs only once.
            TryCallBack();
        }

        /// <summary>
        /// Loads a shared sprite bundle, then, for map fight, map invade and boss challenge only,
        /// the current scene's near layer. That layer is named from the scene sprite plus
        /// "_near_1", so sprite "forest" gives "forest_near_1".
        /// </summary>
        public void PreLoadBaseSceneResources()
        {
            Global.GetLoadAssetsSync().LoadAssetBundleSync("sprite_scenes_white_notresources.unity3d");

            if (Game.player.m_cur_battletype == BattleType.MAP_FIGHT || Game.player.m_cur_battletype == BattleType.MAP_INVADE || Game.player.m_cur_battletype == BattleType.BOSS_CHALLENGE)
            {
                Scene scene = GetScene((int)Game.player.m_cur_battleid);
                if (scene != null)
                {
                    string assetName = scene.m_Sprite + "_near_1";
                    Global.GetLoadAssetsSync().LoadAssetBundleByAssetNameSync("sprite", assetName);
                }
            }
        }
    }
}

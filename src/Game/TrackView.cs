/*
 * Runs scripted in-battle cutscenes. Each cutscene is a step function that Update calls once per
 * frame until it returns true. PlayTrack picks the function, and an optional stop callback, by
 * name from two dictionaries filled in Awake. It also resets m_Step, which every scene uses as the
 * index of its switch, and m_LastPlayTime, from which each step measures its delay. Scenes address
 * actors through short keys in m_ActorMap, which mixes battleground-owned actors with objects made
 * by AddActor, AddMonster and AddSomeThing; those made objects are also listed in m_SpawnedActors.
 * ClearTrack ends any scene, whether it finished, was stopped or failed, and raises
 * onTrackViewEnd.
 */
using UnityEngine;
using Spine;
using System.Collections.Generic;
using Beltefen;

namespace Game
{
    public class TrackView : MonoBehaviour
    {
        public delegate void TrackViewEndNotify();
        /// <summary>
        /// Raised by ClearTrack, so it fires when a scene completes, when StopTrack is called and
        /// when a step throws. It does not fire when PlayTrack replaces a running scene.
        /// </summary>
        public event TrackViewEndNotify onTrackViewEnd;

        /// <summary>
        /// A scene's step function. It does at most one step's work per call and returns true once
        /// the scene is over. Stop callbacks share this type, but their result is discarded.
        /// </summary>
        delegate bool Track();

        /// <summary>
        /// Maps a scene name to its step function. It is filled once in Awake, and PlayTrack
        /// ignores names missing from it.
        /// </summary>
        private Dictionary<string, Track> m_TrackMap = new Dictionary<string, Track>();
        /// <summary>
        /// Stop callbacks, keyed by the same names as m_TrackMap. ClearTrack runs the current one
        /// before it resets any state.
        /// </summary>
        private Dictionary<string, Track> m_TrackStopMap = new Dictionary<string, Track>();

        /// <summary>
        /// The scene that Update polls; null means nothing is playing.
        /// </summary>
        private Track m_TrackNow;
        /// <summary>
        /// Stop callback of the current scene, or null when the scene has none.
        /// </summary>
        private Track m_TrackStopNow;

        /// <summary>
        /// Maps short names such as "a1" or "m1" to the current scene's actors. ClearTrack does not
        /// empty it, so scenes clear it themselves when they start. Entries may be actors owned by
        /// the battleground, so DeleteActor or ClearActors on such a key destroys that actor too.
        /// Null values are allowed, and the per-actor helpers skip them.
        /// </summary>
        private Dictionary<string, GameObject> m_ActorMap = new Dictionary<string, GameObject>();
        /// <summary>
        /// Objects created by the Add helpers. ClearTrack destroys whatever is left here. Update
        /// empties the list first when a scene finishes normally, so only stopped or failed scenes
        /// have their spawned objects removed this way.
        /// </summary>
        private List<GameObject> m_SpawnedActors = new List<GameObject>();
        /// <summary>
        /// Set by TakeCamera and cleared by ReleaseCamrea, so ClearTrack hands the camera back only
        /// when the current scene still holds it.
        /// </summary>
        private bool m_CameraTaken;

        /// <summary>
        /// Start of the current wait. Each step that advances stores Time.time here, and the next
        /// step compares Time.time minus this value against its delay. For example, if it is set at
        /// 10.0, a step testing delta &gt; 2 acts on the first frame after 12.0.
        /// </summary>
        private float m_LastPlayTime;
        /// <summary>
        /// Time PlayTrack was called. Unlike m_LastPlayTime, steps never move it, and StartOnHook
        /// uses it as a timeout for its whole first wait.
        /// </summary>
        private float m_PlayedTime;
        /// <summary>
        /// Running serial for skill uses. Each ActorUseSkill call bumps it and hands the new value
        /// to both SkillAction and OnDamage for that use.
        /// </summary>
        private int m_SkillSn;
        /// <summary>
        /// StartOnHook stores the first home actor's local position here so later steps can place
        /// monsters relative to it.
        /// </summary>
        private Vector3 positionBase;
        /// <summary>
        /// Parent of every spawned object and owner of camera control; the helpers and scenes
        /// dereference it without a null check.
        /// </summary>
        private BattleGround m_BattleGround;

        /// <summary>
        /// Registers every playable scene. Dictionary.Add throws on a repeated name, so each name
        /// can be registered only once.
        /// </summary>
        void Awake()
        {
            m_TrackMap.Add("meet1stMate", new Track(MeetMateAfterBossChallenge));
            m_TrackMap.Add("meet2ndMate", new Track(MeetFightingMate));
            m_TrackMap.Add("meet3rdMate", new Track(MeetThirdMate));
            m_TrackMap.Add("nbFight", new Track(NbFight));
            m_TrackMap.Add("nextBabel", new Track(NextBabel));
            m_TrackMap.Add("startOnHook", new Track(StartOnHook));
            m_TrackMap.Add("foundAndariel", new Track(FoundAndariel));

            // The only name with a stop callback. PlayTrack reads this map only after finding the
            // same name in m_TrackMap.
            m_TrackStopMap.Add("nbFight", new Track(NbFightStop));

            // BattleGround must be a component on this same GameObject; every spawn, camera and
            // lookup call goes through it.
            m_BattleGround = GetComponent<BattleGround>();
        }

        void Start()
        {
        }

        /// <summary>
        /// Ends the current scene. The stop callback runs first, while m_TrackNow is still set, and
        /// the end event fires last, so listeners see the scene already cleared. Actors spawned by
        /// a scene that did not finish are destroyed; borrowed actors are left in place.
        /// </summary>
        void ClearTrack()
        {
            if (m_TrackStopNow != null)
            {
                m_TrackStopNow();
            }
            m_TrackNow = null;
            m_TrackStopNow = null;
            // m_Step is not reset here; PlayTrack sets it to 0 when the next scene starts.
            m_LastPlayTime = 0;
            // A scene that reached its own default branch has normally released the camera
            // already, so the flag is false and this is skipped.
            if (m_CameraTaken)
            {
                ReleaseCamrea();
            }
            foreach (GameObject spawned in m_SpawnedActors)
            {
                // Entries already destroyed through DeleteActor stay in this list. Unity's
                // overloaded equality makes them compare equal to null, so they are skipped.
                if (spawned != null)
                {
                    Destroy(spawned);
                }
            }
            m_SpawnedActors.Clear();

            // Fires after all state is reset, so a listener may call PlayTrack again from inside
            // the handler and the new scene starts on the next Update.
            if (onTrackViewEnd != null)
            {
                onTrackViewEnd();
            }
        }

        /// <summary>
        /// Drives the current scene by calling its step function once per frame.
        /// </summary>
        void Update()
        {
            if (m_TrackNow != null)
            {
                bool bEnd = false;
                // When a step throws, the error is logged with the scene delegate and step number.
                // ClearTrack then ends the scene, running the stop callback, releasing the camera,
                // destroying spawned objects and raising the end event. Finally the exception is
                // rethrown to Unity; m_TrackNow is null by then, so the failing scene is not
                // called again.
                try
                {
                    bEnd = m_TrackNow();
                }
                catch (System.Exception ex)
                {
                    Debug.LogError("error for track " + m_TrackNow + " step: " + m_Step + " ex:" + ex);
                    ClearTrack();
                    throw ex;
                }
                // On normal completion the spawned list is emptied before ClearTrack runs, so any
                // object the scene did not delete itself stays on the battleground after it ends.
                if (bEnd)
                {
                    m_SpawnedActors.Clear();
                    ClearTrack();
                }
            }
        }

        /// <summary>
        /// Starts the named scene from step 0, and an unknown name returns without touching the
        /// current scene. A scene already playing is replaced without ClearTrack, so its stop
        /// callback and onTrackViewEnd do not run. Its camera hold, spawned objects and m_ActorMap
        /// entries carry over to the new scene.
        /// </summary>
        public void PlayTrack(string trackName)
        {
            if (!m_TrackMap.ContainsKey(trackName))
            {
                return;
            }
            m_TrackNow = m_TrackMap[trackName];

            if (m_TrackStopMap.ContainsKey(trackName))
            {
                m_TrackStopNow = m_TrackStopMap[trackName];
            }
            else
            {
                m_TrackStopNow = null;
            }
            // Both timers start now, so a first step that waits on delta measures from this call.
            m_LastPlayTime = Time.time;
            m_PlayedTime = Time.time;
            m_Step = 0;
        }

        /// <summary>
        /// Ends the current scene through ClearTrack. With nothing playing, this still raises
        /// onTrackViewEnd.
        /// </summary>
        public void StopTrack()
        {
            ClearTrack();
        }

        /// <summary>
        /// Makes a monster model ready for a cutscene by show name and places it. It resets the
        /// model's ActorAction and parents it under the battleground at the given local position.
        /// It then halves its scale, activates it, hides the health bar and name, sets facing, and
        /// records it in m_SpawnedActors. Returns null when no instance is available; callers still
        /// store that null in m_ActorMap, where the helpers skip it.
        /// </summary>
        GameObject AddMonster(string show, Vector3 position, bool faceRight)
        {
            GameObject goActor = Game.monsters.GetMonsterModelInstance(show);
            if (goActor == null) 
            {
                return null;
            }
            ActorAction action = goActor.GetComponent<ActorAction>();
            action.Reset();
            goActor.transform.parent = m_BattleGround.gameObject.transform;
            goActor.transform.localPosition = position;
            // Halves whatever scale the instance arrives with, so (1,1,1) becomes (0.5,0.5,0.5).
            // NbFight overwrites this for its "diablo_boss" model.
            goActor.transform.localScale /= 2;
            goActor.gameObject.SetActive(true);
            action.m_BattleGround = m_BattleGround;
            action.ShowHealthBar(false);
            ActorName actorName = goActor.GetComponent<ActorName>();
            actorName.ShowName(false);
            ActorMove actorMove = goActor.GetComponent<ActorMove>();
            if (faceRight)
            {
                actorMove.SetDirection(ActorMove.Direction.Right);
            }
            else
            {
                actorMove.SetDirection(ActorMove.Direction.Left);
            }
            m_SpawnedActors.Add(goActor);
            return goActor;
        }

        /// <summary>
        /// Same preparation as AddMonster, but for a model chosen by profession, and without the
        /// null check or the ActorAction reset. The returned object must carry ActorAction,
        /// ActorName and ActorMove components.
        /// </summary>
        GameObject AddActor(Class profession, Vector3 position, bool faceRight)
        {
            GameObject goActor = Game.staticactormgr.GetActorModelByProfession(profession);
            goActor.transform.parent = m_BattleGround.gameObject.transform;
            goActor.transform.localPosition = position;
            goActor.transform.localScale /= 2;
            goActor.gameObject.SetActive(true);
            ActorAction action = goActor.GetComponent<ActorAction>();
            action.m_BattleGround = m_BattleGround;
            action.ShowHealthBar(false);
            ActorName actorName = goActor.GetComponent<ActorName>();
            actorName.ShowName(false);
            ActorMove actorMove = goActor.GetComponent<ActorMove>();
            if (faceRight)
            {
                actorMove.SetDirection(ActorMove.Direction.Right);
            }
            else
            {
                actorMove.SetDirection(ActorMove.Direction.Left);
            }
            m_SpawnedActors.Add(goActor);
            return goActor;
        }

        /// <summary>
        /// Places a prop. It looks up a model by name, instantiates a copy of it, and parents,
        /// positions, activates and records only that copy; the copy's scale is left unchanged.
        /// </summary>
        GameObject AddSomeThing(string resourcesName, Vector3 position)
        {
            GameObject go = Game.monsters.GetMonsterModelInstance(resourcesName);
            GameObject instance = GameObject.Instantiate(go) as GameObject;
            instance.transform.parent = m_BattleGround.gameObject.transform;
            instance.transform.localPosition = position;
            instance.gameObject.SetActive(true);
            m_SpawnedActors.Add(instance);
            return instance;
        }

        /// <summary>
        /// Dresses a model slot by slot from ten equipment config ids. Slot index i is cast to
        /// EquipmentSlot and gets the icon of equipments[i], or an empty icon when that id has no
        /// EquipmentData. The array must hold at least ten entries.
        /// </summary>
        void WearEquipmentByConfigId(GameObject go, Class profession, int[] equipments)
        {
            ActorAppearance appearance = go.GetComponent<ActorAppearance>();
            for (int index = 0; index < 10; index++)
            {
                // Each slot has its own try, so one failing lookup is logged and the remaining
                // slots are still dressed.
                try
                {
                    EquipmentData eqptData = Game.equipmentmgr.GetEquipmentData(equipments[index]);
                    if (eqptData == null)
                    {
                        appearance.SetEquipemt((EquipmentSlot)index, string.Empty, profession);
                    }
                    else
                    {
                        appearance.SetEquipemt((EquipmentSlot)index, eqptData.icon_index, profession);
                    }
                }
                catch (System.Exception ex)
                {
                    Game.GameLogException(ex);
                }
            }
        }

        /// <summary>
        /// Gives all ten slots the same icon string; NbFight dresses each of its models this way.
        /// </summary>
        void WearEquipmentByIconId(GameObject go, Class profession, string icon_index)
        {
            ActorAppearance appearance = go.GetComponent<ActorAppearance>();
            for (int index = 0; index < 10; index++)
            {
                try
                {
                    appearance.SetEquipemt((EquipmentSlot)index, icon_index, profession);
                }
                catch (System.Exception ex)
                {
                    Game.GameLogException(ex);
                }
            }
        }

        /// <summary>
        /// Does nothing for objects without ActorAppearance.
        /// </summary>
        void ActorShowWing(GameObject go, bool show)
        {
            ActorAppearance appearance = go.GetComponent<ActorAppearance>();
            if (appearance != null)
            {
                appearance.ShowWing(show);
            }
        }

        /// <summary>
        /// Pops a speech bubble on a mapped actor. Unknown names and null entries are ignored
        /// silently, so scenes can address actors that may be absent, such as "a2". The delay lets
        /// one step queue a short exchange, for example a line at once and a reply with delay 1.
        /// </summary>
        void ActorSayBubble(string actorName, string word, float duration, float delay = 0)
        {
            if (!m_ActorMap.ContainsKey(actorName))
            {
                return;
            }
            GameObject go = m_ActorMap[actorName];
            if (go == null)
            {
                return;
            }
            ActorBubble bubble = go.GetComponent<ActorBubble>();
            if (bubble != null)
            {
                bubble.PopBubble(word, duration, delay);
            }
        }

        /// <summary>
        /// Clears any bubble on a mapped actor, with the same silent handling of unknown or null
        /// names.
        /// </summary>
        void ActorNoBubble(string actorName)
        {
            if (!m_ActorMap.ContainsKey(actorName))
            {
                return;
            }
            GameObject go = m_ActorMap[actorName];
            if (go == null)
            {
                return;
            }
            ActorBubble bubble = go.GetComponent<ActorBubble>();
            if (bubble != null)
            {
                bubble.ClearBubble();
            }
        }

        /// <summary>
        /// Plays a Spine animation on track 3 of the SkeletonAnimation found under
        /// ActorAction.m_ObjectHierarcyRoot. startTime and endTime go into the entry's StartTime
        /// and StopTime as given (default -1). beginTime sets its current Time, so the clip can
        /// start part-way in. The actor must carry ActorAction and ActorSound.
        /// </summary>
        void ActorAnimation(string actorName, string animationName, int layer, bool loop, float startTime = -1, float endTime = -1, float beginTime = 0)
        {
            if (!m_ActorMap.ContainsKey(actorName))
            {
                return;
            }
            GameObject go = m_ActorMap[actorName];
            if (go == null)
            {
                return;
            }
            ActorAction action = go.GetComponent<ActorAction>();
            SkeletonAnimation skeletonAnim = action.m_ObjectHierarcyRoot.GetComponent<SkeletonAnimation>();
            TrackEntry trackEntry = skeletonAnim.state.SetAnimation(3, animationName, loop, string.Empty);
            trackEntry.StartTime = startTime;
            trackEntry.Time = beginTime;
            trackEntry.StopTime = endTime;
            ActorSound actSound = go.GetComponent<ActorSound>();
            // Every animation started through this helper also plays a yell.
            actSound.playYell(1f);
        }

        /// <summary>
        /// Plays a named sound on a mapped actor. "yell" is the only name acted on; any other name
        /// does nothing.
        /// </summary>
        void ActorSound(string actorName, string soundName)
        {
            if (!m_ActorMap.ContainsKey(actorName))
            {
                return;
            }
            GameObject go = m_ActorMap[actorName];
            if (go == null)
            {
                return;
            }
            ActorSound actSound = go.GetComponent<ActorSound>();
            if (soundName == "yell")
            {
                actSound.playYell();
            }
        }

        /// <summary>
        /// Runs an actor by an offset from where it stands now. The target is computed in 2D from
        /// localPosition, so z is dropped. For example, an actor at (1.5, -0.8) moved by (2, 0)
        /// runs to (3.5, -0.8) at the given speed.
        /// </summary>
        void ActorMoveDelta(string actorName, Vector2 distance, float speed)
        {
            if (!m_ActorMap.ContainsKey(actorName))
            {
                return;
            }
            GameObject go = m_ActorMap[actorName];
            if (go == null)
            {
                return;
            }
            Vector2 pos = go.transform.localPosition;
            pos += distance;
            ActorMove actorMove = go.GetComponent<ActorMove>();
            if (actorMove != null)
            {
                actorMove.RunTo(pos, speed);
            }
        }

        /// <summary>
        /// Runs an actor to an absolute local 2D position; actors without ActorMove stay where they
        /// are.
        /// </summary>
        void ActorMoveTo(string actorName, Vector2 pos, float speed)
        {
            if (!m_ActorMap.ContainsKey(actorName))
            {
                return;
            }
            GameObject go = m_ActorMap[actorName];
            if (go == null)
            {
                return;
            }
            ActorMove actorMove = go.GetComponent<ActorMove>();
            if (actorMove != null)
            {
                actorMove.RunTo(pos, speed);
            }
        }

        /// <summary>
        /// Takes the battleground camera for the scene and records that so ClearTrack can give it
        /// back.
        /// </summary>
        void TakeCamera()
        {
            m_BattleGround.TakeCameraControl(true);
            m_CameraTaken = true;
        }

        /// <summary>
        /// Returns the camera to the battleground and clears the flag, so ClearTrack does not
        /// release it a second time.
        /// </summary>
        void ReleaseCamrea()
        {
            m_BattleGround.TakeCameraControl(false);
            m_CameraTaken = false;
        }

        /// <summary>
        /// Pans the camera to an actor's x plus delta; an actor at x 9 with delta 1.5 sends the
        /// camera to 10.5. Unlike the other helpers it indexes m_ActorMap directly, so the name
        /// must already be mapped.
        /// </summary>
        void MoveCameraTo(string actorName, float delta, float speed = 1.6f)
        {
            GameObject go = m_ActorMap[actorName];
            if (go == null)
            {
                return;
            }
            float pos = go.transform.localPosition.x;
            pos += delta;
            m_BattleGround.MoveCameraTo(pos, speed);
        }

        /// <summary>
        /// Pans to an absolute x at the battleground's default speed.
        /// </summary>
        void MoveCameraTo(float target)
        {
            m_BattleGround.MoveCameraTo(target);
        }

        /// <summary>
        /// Turns a mapped actor left or right; unknown or null names are ignored.
        /// </summary>
        void ActorDirection(string actorName, bool faceRight)
        {
            if (!m_ActorMap.ContainsKey(actorName))
            {
                return;
            }
            GameObject go = m_ActorMap[actorName];
            if (go == null)
            {
                return;
            }
            ActorMove actorMove = go.GetComponent<ActorMove>();
            if (faceRight)
            {
                actorMove.SetDirection(ActorMove.Direction.Right);
            }
            else
            {
                actorMove.SetDirection(ActorMove.Direction.Left);
            }
        }

        /// <summary>
        /// Makes one mapped actor keep facing another through ActorMove.SetDefaultFaceTarget. Both
        /// names must map to live objects, or nothing happens.
        /// </summary>
        void ActorFaceToActor(string actorName, string targetName)
        {
            if (!m_ActorMap.ContainsKey(actorName) || !m_ActorMap.ContainsKey(targetName))
            {
                return;
            }
            GameObject go = m_ActorMap[actorName];
            if (go == null)
            {
                return;
            }
            GameObject targetGo = m_ActorMap[targetName];
            if (targetGo == null)
            {
                return;
            }
            ActorMove actorMove = go.GetComponent<ActorMove>();
            actorMove.SetDefaultFaceTarget(targetGo);
        }

        /// <summary>
        /// Returns a mapped actor's local position, or the origin for unknown and null names.
        /// Callers usually overwrite x or y of the result.
        /// </summary>
        Vector3 GetLocalPosition(string actorName)
        {
            if (!m_ActorMap.ContainsKey(actorName))
            {
                return new Vector2(0, 0);
            }
            GameObject go = m_ActorMap[actorName];
            if (go == null)
            {
                return new Vector2(0, 0);
            }
            return go.transform.localPosition;
        }

        /// <summary>
        /// Has a mapped actor play skillId against the mapped targets, then applies damagevalue
        /// (default 10) to each target through the attacker's ActorAction.OnDamage. Unknown or null
        /// target names are dropped, and an empty list plays the skill without any damage. kill
        /// sets bit 0x08 in the flag passed to OnDamage. Each call takes a new serial from
        /// m_SkillSn, even when the attacker then turns out to be null.
        /// </summary>
        void ActorUseSkill(string actorName, List<string> targetName, int skillId, bool kill, int damagevalue = 10)
        {
            if (!m_ActorMap.ContainsKey(actorName))
            {
                return;
            }
            ++m_SkillSn;
            GameObject go = m_ActorMap[actorName];
            if (go == null)
            {
                return;
            }
            List<GameObject> targetGos = new List<GameObject>();
            foreach (string target in targetName)
            {
                if (!m_ActorMap.ContainsKey(target))
                {
                    continue;
                }
                GameObject targetGo = m_ActorMap[target];
                if (targetGo != null)
                {
                    targetGos.Add(targetGo);
                }
            }
            ActorAction actorAction = go.GetComponent<ActorAction>();
            if (actorAction != null)
            {
                // SkillAction receives a one-element attack-type list holding 1.
                List<int> attackTypes = new List<int>();
                attackTypes.Add(1);
                actorAction.SkillAction(targetGos, skillId, m_SkillSn, true, attackTypes);
            }
            int flag = 0;
            if (kill)
            {
                flag |= 0x08;
            }
            foreach (GameObject targetGo in targetGos)
            {
                actorAction.OnDamage(targetGo, skillId, damagevalue, m_SkillSn, flag, -1);
            }
        }

        /// <summary>
        /// Destroys every mapped object, battleground-owned ones included, then empties the map.
        /// </summary>
        void ClearActors()
        {
            foreach (KeyValuePair<string, GameObject> pair in m_ActorMap)
            {
                Destroy(pair.Value);
            }
            m_ActorMap.Clear();
        }

        /// <summary>
        /// Unmaps and destroys one actor, while a null entry is left in the map. The object stays
        /// in m_SpawnedActors, where ClearTrack's null check passes over it.
        /// </summary>
        void DeleteActor(string actorName)
        {
            if (!m_ActorMap.ContainsKey(actorName))
            {
                return;
            }
            GameObject go = m_ActorMap[actorName];
            if (go == null)
            {
                return;
            }
            m_ActorMap.Remove(actorName);
            Destroy(go);
        }

        /// <summary>
        /// Index into the current scene's switch. PlayTrack sets it to 0 and scenes advance it;
        /// LoadResourcesCallBack and m_BattleGround_onHomeActorAdded also advance it from outside
        /// the step functions.
        /// </summary>
        int m_Step;
        /// <summary>
        /// Last dialogue window opened by NbFight, kept so a later step or NbFightStop can call
        /// OnSkip on it.
        /// </summary>
        DialogueUI m_dialogue;

        /// <summary>
        /// Scene registered as "meet2ndMate". A mate of profession order 2 appears ahead of the
        /// home actors, uses a profession skill on three "zombie_1" monsters and joins. Afterwards
        /// the mate and the monsters are deleted, while the borrowed home actors stay. Between
        /// steps 0 and 2 it waits for a preload.
        /// </summary>
        bool MeetFightingMate()
        {
            float delta = Time.time - m_LastPlayTime;
            switch (m_Step)
            {
                // The skill id depends on which of four professions the mate has. It is stored in
                // skillId for step 5, and its particles are preloaded together with the monster
                // model.
                case 0:
                    {
                        m_FirstmateClass = Game.player.GetProfessionByOrder(2);
                        Skill skill = null;
                        if (m_FirstmateClass == Class.Barbarian)
                        {
                            skill = Game.skillmgr.GetSkillByInfo(24);
                        }
                        if (m_FirstmateClass == Class.Sorceress)
                        {
                            skill = Game.skillmgr.GetSkillByInfo(56);
                        }
                        if (m_FirstmateClass == Class.Monk)
                        {
                            skill = Game.skillmgr.GetSkillByInfo(86);
                        }
                        if (m_FirstmateClass == Class.Hunter)
                        {
                            skill = Game.skillmgr.GetSkillByInfo(112);
                        }
                        skillId = skill.m_Id;

                        List<string> actors = new List<string>();
                        actors.Add("zombie_1");
                        // The scene lands on step 2 whether the callback runs inside this call or
                        // later. If it runs inside, step 0 becomes 1 in the callback and 2 after
                        // the m_Step++ below. If it runs later, m_Step++ makes it 1 and the
                        // callback makes it 2.
                        Game.monsters.PreLoadMonster(actors, LoadResourcesCallBack);
                        Game.staticactormgr.PreLoadParticleForSkill(skillId);
                        errorTimes = 0;
                        m_Step++;
                    }
                    break;
                // Parked until LoadResourcesCallBack moves the scene to step 2.
                case 1:
                    break;
                case 2:
                    {
                        // If the player has left the battle tab, the scene ends at once.
                        if (Global.GetMainUi().GetTab() != "battle")
                        {
                            return true;
                        }
                        m_ActorMap.Clear();
                        ActorInBattleGround ai1 = m_BattleGround.GetActorInBattleGround(true, 0);
                        ActorInBattleGround ai2 = m_BattleGround.GetActorInBattleGround(true, 1);
                        // Retried on every frame while the battleground has no first home actor;
                        // the 101st failed frame ends the scene. Each try starts from an empty
                        // map.
                        if (ai1 == null)
                        {
                            errorTimes++;
                            if (errorTimes > 100)
                            {
                                return true;
                            }
                        }
                        else
                        {
                            m_ActorMap.Add("a1", ai1.m_Actor);
                            if (ai2 != null)
                            {
                                m_ActorMap.Add("a2", ai2.m_Actor);
                            }

                            StaticActorData staticData = Game.staticactormgr.GetActorData((int)m_FirstmateClass);
                            int[] equipments = new int[10];
                            for (int index = 0; index < 10; index++)
                            {
                                equipments[index] = staticData.equipments[index];
                            }
                            // Positions are chained from the first home actor. With it at x 0, the
                            // mate stands at 4 and "m1" at 8, while "m2" and "m3" stand at 8.5,
                            // 0.3 above and 0.3 below "m1".
                            Vector3 pos = ai1.m_Actor.transform.localPosition;
                            pos.x += 4;
                            GameObject goActor = AddActor(m_FirstmateClass, pos, true);
                            WearEquipmentByConfigId(goActor, m_FirstmateClass, equipments);
                            m_ActorMap.Add("a3", goActor);
                            pos.x += 4;
                            GameObject monster = AddMonster("zombie_1", pos, false);
                            m_ActorMap.Add("m1", monster);
                            pos.x += 0.5f;
                            pos.y += 0.3f;
                            GameObject monster2 = AddMonster("zombie_1", pos, false);
                            m_ActorMap.Add("m2", monster2);
                            pos.y -= 0.6f;
                            GameObject monster3 = AddMonster("zombie_1", pos, false);
                            m_ActorMap.Add("m3", monster3);
                            ActorSayBubble("a1", "咦，前面好像也有人在跟恶魔作战，快去看看", 5, 0);
                            ActorSayBubble("a2", "走", 5, 0);
                            m_LastPlayTime = Time.time;
                            m_Step++;
                        }
                    }
                    break;
                // Each later case waits for its delta, acts, then restarts the timer through
                // m_LastPlayTime.
                case 3:
                    if (delta > 2)
                    {
                        Vector2 delt = new Vector2(2, 0);
                        ActorMoveDelta("a1", delt, 0.75f);
                        ActorMoveDelta("a2", delt, 0.75f);
                        // The camera goes to 1.5 right of the mate while the home actors step in
                        // and turn to face it.
                        TakeCamera();
                        MoveCameraTo("a3", 1.5f, 1.6f);
                        ActorFaceToActor("a1", "a3");
                        ActorFaceToActor("a2", "a3");
                        m_LastPlayTime = Time.time;
                        m_Step++;
                    }
                    break;
                case 4:
                    if (delta > 3)
                    {
                        ActorSayBubble("m1", "Brains...", 5);
                        ActorSayBubble("m2", "呜~~", 5);
                        // The three monsters walk 4 units left at speed 0.5, so "m1" goes from x 8
                        // to x 4.
                        Vector2 move = new Vector2(-4, 0);
                        ActorMoveDelta("m1", move, 0.5f);
                        ActorMoveDelta("m2", move, 0.5f);
                        ActorMoveDelta("m3", move, 0.5f);
                        m_LastPlayTime = Time.time;
                        m_Step++;
                    }
                    break;
                case 5:
                    if (delta > 3)
                    {
                        List<string> target = new List<string>();
                        target.Add("m1");
                        target.Add("m2");
                        target.Add("m3");
                        // Each of the three monsters takes the default damage of 10 with the kill
                        // flag set.
                        ActorUseSkill("a3", target, skillId, true);
                        // The mate's line uses the same four-way profession check as step 0.
                        if (m_FirstmateClass == Class.Barbarian)
                        {
                            ActorSayBubble("a3", "去死吧~~", 5);
                        }
                        if (m_FirstmateClass == Class.Sorceress)
                        {
                            ActorSayBubble("a3", "在元素的力量面前化为齑粉吧~~", 5);
                        }
                        if (m_FirstmateClass == Class.Monk)
                        {
                            ActorSayBubble("a3", "阿弥陀佛，再见~~", 5);
                        }
                        if (m_FirstmateClass == Class.Hunter)
                        {
                            ActorSayBubble("a3", "这只是利息！", 5);
                        }
                        m_LastPlayTime = Time.time;
                        MoveCameraTo("a1", 1f, 1.6f);
                        m_Step++;
                    }
                    break;
                case 6:
                    if (delta > 3)
                    {
                        ActorNoBubble("a3");
                        ActorFaceToActor("a3", "a1");
                        m_LastPlayTime = Time.time;
                        m_Step++;
                    }
                    break;
                case 7:
                    {
                        if (delta > 1)
                        {
                            ActorSayBubble("a1", "加入我们吧", 1);
                            ActorSayBubble("a3", "好哒", 1, 1);
                            m_LastPlayTime = Time.time;
                            m_Step++;
                        }
                    }
                    break;
                case 8:
                    {
                        if (delta > 2)
                        {
                            ActorSayBubble("a2", "么么", 1);
                            m_LastPlayTime = Time.time;
                            m_Step++;
                        }
                    }
                    break;
                case 9:
                    {
                        if (delta > 1)
                        {
                            ActorSayBubble("a3", "么么", 1);
                            m_LastPlayTime = Time.time;
                            m_Step++;
                        }
                    }
                    break;
                // A pure 3-second wait before the default branch ends the scene.
                case 10:
                    {
                        if (delta > 3)
                        {
                            m_Step++;
                        }
                    }
                    break;
                // Reached once step 10 advances to 11. "a1" and "a2" belong to the battleground
                // and are not deleted.
                default:
                    ReleaseCamrea();
                    DeleteActor("a3");
                    DeleteActor("m1");
                    DeleteActor("m2");
                    DeleteActor("m3");
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Retry counter for the waits on battleground actors. MeetFightingMate and
        /// MeetMateAfterBossChallenge reset it in step 0, and FoundAndariel resets it after each
        /// successful lookup. MeetThirdMate does not reset it, so it starts from whatever count the
        /// previous scene left.
        /// </summary>
        int errorTimes;
        /// <summary>
        /// Profession read with order 2 by MeetFightingMate, used to pick its skill and its line.
        /// </summary>
        Class m_FirstmateClass;
        /// <summary>
        /// Profession read with order 1 by MeetMateAfterBossChallenge.
        /// </summary>
        Class m_SecondmateClass;
        /// <summary>
        /// Profession read with order 3 by MeetThirdMate.
        /// </summary>
        Class m_ThirdmateClass;

        /// <summary>
        /// Scene registered as "meet1stMate". The "Cage" model is preloaded and placed over a mate
        /// of profession order 1 standing ahead of the first home actor. That actor walks up and
        /// uses a skill, the cage is removed, and the mate joins. At the end only the mate is
        /// deleted, since the cage went in step 6.
        /// </summary>
        bool MeetMateAfterBossChallenge()
        {
            float delta = Time.time - m_LastPlayTime;
            switch (m_Step)
            {
                case 0:
                    {
                        errorTimes = 0;
                        List<string> actors = new List<string>();
                        actors.Add("Cage");
                        Game.monsters.PreLoadMonster(actors, LoadResourcesCallBack);
                        m_Step++;
                    }
                    break;
                case 1:
                    break;
                case 2:
                    {
                        // Ends at once if the player is not on the battle tab.
                        if (Global.GetMainUi().GetTab() != "battle")
                        {
                            return true;
                        }
                        m_ActorMap.Clear();
                        ActorInBattleGround ai1 = m_BattleGround.GetActorInBattleGround(true, 0);
                        // Logs an error on each failed frame and gives up after 300 of them.
                        if (ai1 == null)
                        {
                            Game.GameLogError("no actor for track view");
                            errorTimes++;
                            if (errorTimes > 300)
                            {
                                return true;
                            }
                        }
                        else
                        {
                            m_ActorMap.Add("a1", ai1.m_Actor);

                            m_SecondmateClass = Game.player.GetProfessionByOrder(1);
                            StaticActorData staticData = Game.staticactormgr.GetActorData((int)m_SecondmateClass);
                            int[] equipments = new int[10];
                            for (int index = 0; index < 10; index++)
                            {
                                equipments[index] = staticData.equipments[index];
                            }
                            // With the first home actor at x 0, the mate stands at x 3 facing
                            // left. The cage stands at the same x, 1.1 higher and 0.1 lower in z.
                            Vector3 pos = ai1.m_Actor.transform.localPosition;
                            pos.x += 3;
                            GameObject goActor = AddActor(m_SecondmateClass, pos, true);
                            WearEquipmentByConfigId(goActor, m_SecondmateClass, equipments);
                            m_ActorMap.Add("a3", goActor);
                            ActorDirection("a3", false);
                            pos.z -= 0.1f;
                            pos.y += 1.1f;
                            GameObject cage = AddSomeThing("Cage", pos);
                            m_ActorMap.Add("m1", cage);
                            ActorSayBubble("a1", "咦，前面有个笼子", 5, 0);
                            m_LastPlayTime = Time.time;
                            m_Step++;
                        }
                    }
                    break;
                case 3:
                    if (delta > 2)
                    {
                        Vector2 delt = new Vector2(2, 0);
                        ActorMoveDelta("a1", delt, 0.75f);
                        TakeCamera();
                        m_LastPlayTime = Time.time;
                        m_Step++;
                    }
                    break;
                case 4:
                    // Runs on every frame of this step, so the camera follows "a1" during its
                    // 2-unit walk until the delay passes.
                    MoveCameraTo("a1", 1, 1.6f);
                    if (delta > 3)
                    {
                        ActorSayBubble("a1", "笼子里面还有个人", 5, 0);
                        ActorSayBubble("a3", "能放我出去吗？我不小心被安达利尔抓住了", 3, 2);
                        // "a1" is sent to 0.83 left of the mate's x.
                        Vector2 pos = (Vector2)GetLocalPosition("a3");
                        pos.x -= 0.83f;
                        ActorMoveTo("a1", pos, 0.75f);
                        m_LastPlayTime = Time.time;
                        m_Step++;
                    }
                    break;
                case 5:
                    {
                        if (delta > 3)
                        {
                            ActorFaceToActor("a1", "a3");
                            List<string> target = new List<string>();
                            // An empty target list plays skill 1 without any damage.
                            ActorUseSkill("a1", target, 1, true);
                            m_LastPlayTime = Time.time;
                            m_Step++;                          
                        }
                    }
                    break;
                case 6:
                    {
                        if (delta > 1)
                        {
                            // The cage is removed one second after the skill.
                            DeleteActor("m1");
                            m_LastPlayTime = Time.time;
                            m_Step++;
                        }
                    }
                    break;
                case 7:
                    {
                        if (delta > 3)
                        {
                            ActorSayBubble("a3", "谢谢你", 5, 0);
                            m_LastPlayTime = Time.time;
                            m_Step++;
                        }
                    }
                    break;
                case 8:
                    if (delta > 1)
                        {
                            ActorSayBubble("a1", "加入我们吧", 1);
                            ActorSayBubble("a3", "好哒", 2, 2);
                            m_LastPlayTime = Time.time;
                            m_Step++;
                        }
                        break;
                case 9:
                    {
                        // This step does not restart the timer, so the default branch runs on the
                        // next frame.
                        if (delta > 3)
                        {
                            ActorSayBubble("a1", "么么", 2, 3);
                            m_Step++;
                        }
                    }
                    break;
                // "a1" belongs to the battleground and is kept.
                default:
                    ReleaseCamrea();
                    DeleteActor("a3");
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Scene registered as "meet3rdMate". Without a preload, it maps up to three home actors as
        /// "a1" to "a3". It places a mate of profession order 3 as "a4", three units ahead of "a1"
        /// and facing left. It then runs a short exchange and deletes "a4" at the end.
        /// </summary>
        bool MeetThirdMate()
        {
            float delta = Time.time - m_LastPlayTime;
            switch (m_Step)
            {
                case 0:
                    {
                        // Ends at once if the player is not on the battle tab.
                        if (Global.GetMainUi().GetTab() != "battle")
                        {
                            return true;
                        }
                        m_ActorMap.Clear();
                        ActorInBattleGround ai1 = m_BattleGround.GetActorInBattleGround(true, 0);
                        // Retries each frame, logging an error, until the first home actor exists
                        // or errorTimes passes 300.
                        if (ai1 == null)
                        {
                            Game.GameLogError("no actor for track view");
                            errorTimes++;
                            if (errorTimes > 300)
                            {
                                return true;
                            }
                        }
                        else
                        {
                            m_ActorMap.Add("a1", ai1.m_Actor);
                            ActorInBattleGround ai2 = m_BattleGround.GetActorInBattleGround(true, 1);
                            if (ai2 != null)
                            {
                                m_ActorMap.Add("a2", ai2.m_Actor);
                            }
                            ActorInBattleGround ai3 = m_BattleGround.GetActorInBattleGround(true, 2);
                            if (ai3 != null)
                            {
                                m_ActorMap.Add("a3", ai3.m_Actor);
                            }
                            m_ThirdmateClass = Game.player.GetProfessionByOrder(3);
                            StaticActorData staticData = Game.staticactormgr.GetActorData((int)m_ThirdmateClass);
                            int[] equipments = new int[10];
                            for (int index = 0; index < 10; index++)
                            {
                                equipments[index] = staticData.equipments[index];
                            }
                            Vector3 pos = ai1.m_Actor.transform.localPosition;
                            pos.x += 3;
                            GameObject goActor = AddActor(m_ThirdmateClass, pos, true);
                            WearEquipmentByConfigId(goActor, m_ThirdmateClass, equipments);
                            m_ActorMap.Add("a4", goActor);
                            ActorDirection("a4", false);
                            ActorSayBubble("a1", "咦，前面有个人", 5, 0);
                            m_LastPlayTime = Time.time;
                            m_Step++;
                        }
                    }
                    break;
                case 1:
                    if (delta > 2)
                    {
                        Vector2 delt = new Vector2(2, 0);
                        ActorMoveDelta("a1", delt, 0.75f);
                        ActorMoveDelta("a2", delt, 0.75f);
                        ActorMoveDelta("a3", delt, 0.75f);
                        TakeCamera();
                        // A zero offset centres the camera on the new mate.
                        MoveCameraTo("a4", 0, 1.6f);
                        m_LastPlayTime = Time.time;
                        m_Step++;
                    }
                    break;
                case 2:
                    if (delta > 3)
                    {
                        // With a delay of 2, the line shows two seconds after this step runs.
                        ActorSayBubble("a4", "你们好，我也是涅法雷姆的英雄", 5, 2);
                        m_LastPlayTime = Time.time;
                        m_Step++;
                    }
                    break;
                case 3:
                    // A silent 3-second pause.
                    if (delta > 3)
                    {
                        m_LastPlayTime = Time.time;
                        m_Step++;
                    }
                    break;
                case 4:
                    if (delta > 3)
                    {
                        ActorSayBubble("a4", "我喜欢你们", 5);
                        m_LastPlayTime = Time.time;
                        m_Step++;
                    }
                    break;
                case 5:
                    {
                        if (delta > 1)
                        {
                            // The camera returns to "a1", and four staggered bubbles (delays 0, 2,
                            // 3 and 4) are queued at once. The next frame runs the default branch,
                            // so the scene ends without waiting for them.
                            MoveCameraTo("a1", 0, 1.6f);
                            ActorSayBubble("a1", "加入我们吧", 1);
                            ActorSayBubble("a4", "好哒", 2, 2);
                            ActorSayBubble("a2", "么么", 2, 3);
                            ActorSayBubble("a4", "么么", 2, 4);
                            m_LastPlayTime = Time.time;
                            m_Step++;
                        }
                    }
                    break;
                default:
                    ReleaseCamrea();
                    DeleteActor("a4");
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Skill id for step 5 of MeetFightingMate, set in its step 0; it stays -1 until then.
        /// </summary>
        private int skillId = -1;

        /// <summary>
        /// Scene registered as "nbFight". It uses no battleground actors: it spawns three winged
        /// models of fixed professions and brings in "diablo_boss" as "m1". It alternates dialogue
        /// windows with skills, adds a fourth model, and ends with "m1" hitting all four. It never
        /// takes the camera or deletes anything, so a normal finish leaves its objects in place.
        /// When it is stopped, NbFightStop skips the open dialogue and ClearTrack destroys them.
        /// </summary>
        bool NbFight()
        {
            float delta = Time.time - m_LastPlayTime;
            // Delays shared by the steps: talkwait before skipping a dialogue, skillwait after a
            // skill, and actionwait before most actions.
            float talkwait = 1.5f;
            float skillwait = 2.5f;
            float actionwait = 0.5f;
            switch (m_Step)
            {
                case 0:
                    {
                        GameObject goActor;
                        Vector3 pos = new Vector3();

                        pos.x = 1.5f;
                        pos.y = -0.8f;
                        pos.z = 0;
                        goActor = AddActor(Class.Barbarian, pos, true);
                        WearEquipmentByIconId(goActor, Class.Barbarian, "7a3");
                        ActorShowWing(goActor, true);
                        // The map is cleared only after the first model is created, then filled
                        // with this scene's own actors.
                        m_ActorMap.Clear();
                        m_ActorMap.Add("a1", goActor);
                        // Each model is created at its start point and then run 2 to 2.5 units
                        // right; "a1" goes from x 1.5 to 3.5 at speed 1.5.
                        pos.x = 3.5f;
                        ActorMoveTo("a1", pos, 1.5f);

                        pos.x = 0.5f;
                        pos.y = -0.5f;
                        pos.z = 0;
                        goActor = AddActor(Class.Sorceress, pos, true);
                        WearEquipmentByIconId(goActor, Class.Sorceress, "7a1");
                        ActorShowWing(goActor, true);
                        m_ActorMap.Add("a2", goActor);
                        pos.x = 2.8f;
                        ActorMoveTo("a2", pos, 1.5f);

                        pos.x = -0.25f;
                        pos.y = -1.5f;
                        pos.z = 0;
                        goActor = AddActor(Class.Hunter, pos, true);
                        WearEquipmentByIconId(goActor, Class.Hunter, "7a3");
                        ActorShowWing(goActor, true);
                        m_ActorMap.Add("a4", goActor);
                        pos.x = 2.25f;
                        ActorMoveTo("a4", pos, 1.5f);
                        
                        m_LastPlayTime = Time.time;
                        m_Step++;
                    }
                    break;
                case 1:
                    if (delta > 3)
                    {
                        // The shake plays only if the main camera carries PerlinShake.
                        PerlinShake cameraShake = Camera.main.GetComponent<PerlinShake>();
                        if (cameraShake != null)
                        {
                            cameraShake.PlayShake();
                        }
                        Vector3 pos = new Vector3();
                        pos.x = 5.5f;
                        pos.y = 0;
                        pos.z = -5;
                        m_BattleGround.GroundSpawnEffect("daboluochukou", pos, 
                        true, true);
                       // Each dialogue is opened through the UI manager and shown by id, and the
                       // following step skips it after talkwait.
                       m_dialogue = Global.GetUiManager().OpenNotify(UI_NAME.DIALOGUE).GetComponent<DialogueUI>(); 
                       m_dialogue.ShowUI(501);
                        m_LastPlayTime = Time.time;
                        m_Step++;
                    }
                    break;
                case 2:
                    if (delta > talkwait)
                    {
                        m_dialogue.OnSkip();
                        m_LastPlayTime = Time.time;
                        m_Step++;
                    }
                    break;
                case 3:
                    {
                        if (delta > actionwait)
                        {
                            GameObject goActor;
                            Vector3 pos = new Vector3();

                            pos.x = 6.5f;
                            pos.y = 0;
                            pos.z = 0;
                            goActor = AddMonster("diablo_boss",pos,false);
                            // Replaces the half scale set by AddMonster with a fixed one.
                            goActor.transform.localScale = new Vector3(0.6f,0.6f,0.5f);
                            m_ActorMap.Add("m1", goActor);
                            pos.x = 5.5f;
                            pos.y = -1;
                            ActorMoveTo("m1", pos, 2.5f);
                            m_LastPlayTime = Time.time;
                            m_Step++;
                        }
                    }
                    break;
                case 4:                                       
                    if (delta > actionwait)
                    {
                        List<string> target = new List<string>();
                        target.Add("a1");
                        target.Add("a2");
                        target.Add("a4");
                        // "m1" uses skill 20600 on the three models with damage 6666 and no kill
                        // flag.
                        ActorUseSkill("m1", target, 20600, false,6666);
                        m_LastPlayTime = Time.time;
                        m_Step++;
                    }
                   break;
                case 5:      
                   if (delta > 3)
                   {
                       m_dialogue = Global.GetUiManager().OpenNotify(UI_NAME.DIALOGUE).GetComponent<DialogueUI>(); 
                       m_dialogue.ShowUI(502);
                       m_LastPlayTime = Time.time;
                       m_Step++;
                   }
                   break;
               case 6:
                   if (delta > talkwait)
                   {
                       m_dialogue.OnSkip();
                       m_LastPlayTime = Time.time;
                       m_Step++;
                   }
                   break;
               // "a1", "a4" and "a2" then hit "m1" in turn with their own skills and 6666 damage.
               // Each hit is followed by skillwait and the next dialogue.
               case 7:                                                 
                   if (delta > actionwait)
                   {
                       List<string> target = new List<string>();
                       target.Add("m1");
                       ActorUseSkill("a1", target, 101, false,6666);

                       m_LastPlayTime = Time.time;
                       m_Step++;                   
                   }
                   break;
               case 8:      
                   if (delta > skillwait)
                   {
                       m_dialogue = Global.GetUiManager().OpenNotify(UI_NAME.DIALOGUE).GetComponent<DialogueUI>(); 
                       m_dialogue.ShowUI(503);
                       m_LastPlayTime = Time.time;
                       m_Step++;
                   }
                   break;
               case 9:
                   if (delta > talkwait)
                   {
                       m_dialogue.OnSkip();
                       m_LastPlayTime = Time.time;
                       m_Step++;
                   }
                   break;
               case 10:
                   if (delta > actionwait)
                    {
                        List<string> target = new List<string>();
                        target.Add("m1");
                        ActorUseSkill("a4", target, 7001, false,6666);

                         m_LastPlayTime = Time.time;
                         m_Step++;
                    }
                   break;
               case 11:
                   if (delta > skillwait)
                   {
                       m_dialogue = Global.GetUiManager().OpenNotify(UI_NAME.DIALOGUE).GetComponent<DialogueUI>(); 
                       m_dialogue.ShowUI(504);
                       m_LastPlayTime = Time.time;
                       m_Step++;
                   }
                   break;
               case 12:
                   if (delta > talkwait)
                   {
                       m_dialogue.OnSkip();
                       m_LastPlayTime = Time.time;
                       m_Step++;
                   }
                   break;
               case 13:
                   if (delta > actionwait)
                   {
                       List<string> target = new List<string>();
                       target.Add("m1");
                       ActorUseSkill("a2", target, 3501, false,6666);
                       m_LastPlayTime = Time.time;
                       m_Step++;
                   }
                   break;
               case 14:
                   if (delta > skillwait)
                   {
                       m_dialogue = Global.GetUiManager().OpenNotify(UI_NAME.DIALOGUE).GetComponent<DialogueUI>(); 
                       m_dialogue.ShowUI(505);
                       m_LastPlayTime = Time.time;
                       m_Step++;
                   }
                   break;
               case 15:
                   if (delta > talkwait)
                   {
                       m_dialogue.OnSkip();
                       m_LastPlayTime = Time.time;
                       m_Step++;
                   }
                   break;               
                case 16:
                    {
                        if (delta > actionwait)
                        {
                            GameObject goActor;
                            Vector3 pos = new Vector3();

                            pos.x = 1.5f;
                            pos.y = -0.8f;
                            pos.z = 0;
                            goActor = AddActor(Class.Monk, pos, true);
                            WearEquipmentByIconId(goActor, Class.Monk, "7a4");
                            ActorShowWing(goActor, true);
                            m_ActorMap.Add("a3", goActor);
                            // The fourth model plays "skill3" while it runs in; steps 17 and 18
                            // then have it use a skill and return to the same spot.
                            ActorAnimation("a3", "skill3", 3, false);
                            
                            pos.x = 3.35f;
                            pos.y = -1.6f;
                            ActorMoveTo("a3", pos, 2.5f);          
                        
                            m_LastPlayTime = Time.time;
                            m_Step++;
                        }
                    }
                    break;
                case 17:  
                    if (delta > 1f)
                    {
                        List<string> target = new List<string>();
                        target.Add("m1");
                        ActorUseSkill("a3", target, 5101, false,6666);
                        m_LastPlayTime = Time.time;
                        m_Step++;
                    }
                    break;
                case 18:  
                    if (delta > actionwait)
                    {
                        // Both coordinates are overwritten, so this is an absolute move back to
                        // (3.35, -1.6).
                        Vector2 pos = (Vector2)GetLocalPosition("a3");
                        pos.x = 3.35f;
                        pos.y = -1.6f;
                        ActorMoveTo("a3", pos, 2.5f);                       
                        m_LastPlayTime = Time.time;
                        m_Step++;
                    }
                    break;
                case 19:
                    if (delta > skillwait)
                    {
                        m_dialogue = Global.GetUiManager().OpenNotify(UI_NAME.DIALOGUE).GetComponent<DialogueUI>(); 
                        m_dialogue.ShowUI(506);
                        m_LastPlayTime = Time.time;
                        m_Step++;
                    }
                    break;
                case 20:
                    if (delta > talkwait)
                    {
                        m_dialogue.OnSkip();
                        m_LastPlayTime = Time.time;
                        m_Step++;
                    }
                    break;
                case 21:  
                    if (delta > actionwait)
                    {
                        List<string> target = new List<string>();
                        target.Add("a1");
                        target.Add("a2");
                        target.Add("a3");
                        target.Add("a4");
                        // "m1" hits all four models three times, 1.5 seconds apart, with 88888
                        // damage. The last two hits also play a one-shot "stun" on each model.
                        ActorUseSkill("m1", target, 20601, false,88888);
                        m_LastPlayTime = Time.time;
                        m_Step++;
                    }
                    break;
                case 22:  
                    if (delta > 1.5f)
                    {
                        List<string> target = new List<string>();
                        target.Add("a1");
                        target.Add("a2");
                        target.Add("a3");
                        target.Add("a4");                        
                        ActorUseSkill("m1", target, 20601, false,88888);

                        ActorAnimation("a1", "stun", 3, false);
                        ActorAnimation("a2", "stun", 3, false);
                        ActorAnimation("a3", "stun", 3, false);
                        ActorAnimation("a4", "stun", 3, false);

                        m_LastPlayTime = Time.time;
                        m_Step++;

                    }
                    break;
                case 23:  
                    if (delta > 1.5f)
                    {
                        List<string> target = new List<string>();
                        target.Add("a1");
                        target.Add("a2");
                        target.Add("a3");
                        target.Add("a4");                        
                        ActorUseSkill("m1", target, 20601, false,88888);

                        ActorAnimation("a1", "stun", 3, false);
                        ActorAnimation("a2", "stun", 3, false);
                        ActorAnimation("a3", "stun", 3, false);
                        ActorAnimation("a4", "stun", 3, false);


                        m_LastPlayTime = Time.time;
                        m_Step++;
                    }
                    break;
                case 24:
                    if (delta > 1.5f)
                    {
                        // "stun" is switched to looping while "m1" speaks and plays "skill4".
                        ActorAnimation("a1", "stun", 3, true);
                        ActorAnimation("a2", "stun", 3, true);
                        ActorAnimation("a3", "stun", 3, true);
                        ActorAnimation("a4", "stun", 3, true);
                        ActorSayBubble("m1", "等练到80级再来圣休亚瑞找我吧。", 3);
                        ActorAnimation("m1", "skill4", 3, false);
                        m_LastPlayTime = Time.time;
                        m_Step++;
                    }
                    break;
                case 25:
                    if (delta > 1.6f)
                    {
                        m_LastPlayTime = Time.time;
                        m_Step++;
                    }
                    break;
                // Reached after the 1.6-second wait of step 25.
                default:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Stop callback for "nbFight", skipping the dialogue window last opened by the scene, if
        /// there is one. m_dialogue is not cleared, so it still refers to that window afterwards.
        /// </summary>
        bool NbFightStop()
        {
                if (m_dialogue != null)
                {
                    m_dialogue.OnSkip();
                }
            return false;
        }

        /// <summary>
        /// Number of home actors counted in step 0 of NextBabel and reused in step 1.
        /// </summary>
        int m_actorCount;

        /// <summary>
        /// Scene registered as "nextBabel". Every home actor runs to x 7.5, the camera follows once
        /// "a1" passes 6.5, and the battleground disappears. It expects a non-null actor for each
        /// index below GetActorCount. Step 2 indexes "a1" directly, so it needs at least one home
        /// actor.
        /// </summary>
        bool NextBabel()
        {
            float delta = Time.time - m_LastPlayTime;
            switch (m_Step)
            {
                case 0:
                    {
                        m_ActorMap.Clear();
                        m_actorCount = m_BattleGround.GetActorCount(true);
                        // Keys run from "a1" to "aN"; three home actors map to "a1", "a2" and
                        // "a3".
                        for (int index = 1; index <= m_actorCount; index++)
                        {
                            ActorInBattleGround ai = m_BattleGround.GetActorInBattleGround(true, index - 1);
                            m_ActorMap.Add("a" + index, ai.m_Actor);
                        }
                        ActorSayBubble("a1", "走，下一层有更多的宝贝", 5);
                        m_LastPlayTime = Time.time;
                        m_Step++;
                    }
                    break;
                case 1:
                    if (delta > 1)
                    {
                        for (int index = 1; index <= m_actorCount; index++)
                        {
                            // Each actor keeps its own y and runs to x 7.5.
                            Vector2 pos = (Vector2)GetLocalPosition("a" + index);
                            pos.x = 7.5f;
                            ActorMoveTo("a" + index, pos, 0.75f);
                        }
                        m_LastPlayTime = Time.time;
                        m_Step++;
                    }
                    break;
                case 2:
                    {
                        // Polled every frame, with no timeout, until "a1" reaches x 6.5. If "a1"
                        // has been destroyed, every mapped actor is destroyed and the scene ends.
                        GameObject firstActor = m_ActorMap["a1"];
                        if (firstActor == null)
                        {
                            ClearActors();
                            return true;
                        }
                        if (firstActor.transform.localPosition.x >= 6.5f)
                        {
                            TakeCamera();
                            MoveCameraTo(8.25f);
                            m_LastPlayTime = Time.time;
                            m_Step++;
                        }
                    }
                    break;
                case 3:
                    if (delta > 1)
                    {
                        // After a 1-second pause the battleground disappears, then one more second
                        // passes before the default branch releases the camera.
                        m_BattleGround.Disappear();
                        m_LastPlayTime = Time.time;
                        m_Step++;
                    }
                    break;
                case 4:
                    if (delta > 1)
                    {
                        m_LastPlayTime = Time.time;
                        m_Step++;
                    }
                    break;
                default:
                    ReleaseCamrea();
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Passed to PreLoadMonster. It advances whatever step is current when the load completes,
        /// so a scene must park on an empty case while loading. It adds one to m_Step even if a
        /// different scene is playing by then.
        /// </summary>
        void LoadResourcesCallBack()
        {
            ++m_Step;
        }

        /// <summary>
        /// Scene registered as "startOnHook". Once a home actor exists, it preloads three monster
        /// models and spawns two that walk toward that actor. It brings in "andariel_boss" for a
        /// short exchange and removes it. Finally it sends the two monsters off to the right and
        /// deletes them.
        /// </summary>
        bool StartOnHook()
        {
            float delta = Time.time - m_LastPlayTime;
            switch (m_Step)
            {
                case 0:
                    // Both checks run on the same frame. The scene advances as soon as a home
                    // actor exists, but ends if 5 seconds have passed since PlayTrack, even on the
                    // frame it advanced.
                    if (m_BattleGround.GetActorCount(true) > 0)
                    {
                        m_Step++;
                    }
                    if (Time.time - m_PlayedTime > 5)
                    {
                        return true;
                    }
                    break;
                case 1:
                    {
                        List<string> actors = new List<string>();
                        actors.Add("skeleton_1");
                        actors.Add("corrupt_rogue_2");
                        actors.Add("andariel_boss");
                        // As with the other preloads, the scene lands on step 3 whether the
                        // callback runs inside this call or later.
                        Game.monsters.PreLoadMonster(actors, LoadResourcesCallBack);
                        m_Step++;
                    }
                    break;
                case 2:
                    break;
                case 3:
                    {
                        ActorInBattleGround ai = m_BattleGround.GetActorInBattleGround(true, 0);
                        // Waits silently, with no retry limit, until the first home actor exists.
                        if (ai == null)
                        {
                            break;
                        }
                        m_ActorMap.Clear();
                        m_ActorMap.Add("a1", ai.m_Actor);
                        Vector3 pos = new Vector3();

                        // Monsters are placed from this base. With the home actor at x 0, both
                        // stand at x 4.5 (at y -0.86 and 0.14), and step 4 walks them 2.23 left to
                        // x 2.27.
                        positionBase = ai.m_Actor.transform.localPosition;
                        pos.x = positionBase.x + 4.5f;
                        pos.y = -0.86f;
                        GameObject goActor = AddMonster("skeleton_1", pos, false);
                        m_ActorMap.Add("m2", goActor);
                        pos.y = 0.14f;
                        goActor = AddMonster("corrupt_rogue_2", pos, false);
                        m_ActorMap.Add("m3", goActor);
                        TakeCamera();
                        // The camera goes to 1.4 right of the home actor.
                        MoveCameraTo(positionBase.x + 1.4f);
                        m_LastPlayTime = Time.time;
                        m_Step++;                   
                   }
                    break;
                case 4:
                    {
                        if (delta > 1)
                        {
                            Vector2 move = new Vector2(-2.23f, 0);
                            ActorMoveDelta("m2", move, 0.75f);
                            ActorMoveDelta("m3", move, 0.75f);
                            m_LastPlayTime = Time.time;
                            m_Step++;
                       }
                    }
                    break;
                case 5:
                    // Advances without waiting or restarting the timer, so step 6 measures its 2
                    // seconds from step 4's timer.
                    m_Step++;
                    break;
                case 6:
                    {
                        if (delta > 2)
                        {
                            GameObject goActor;
                            Vector3 pos = new Vector3();

                            pos.x = positionBase.x + 2.87f;
                            pos.y = -0.36f;
                            // "m1" appears at the base x plus 2.87 and plays "jump" once.
                            goActor = AddMonster("andariel_boss", pos, false);
                            m_ActorMap.Add("m1", goActor);
                            ActorAnimation("m1", "jump", 3, false);
                            m_LastPlayTime = Time.time;
                            m_Step++;
                        }
                    }
                    break;
                case 7:
                    if (delta > 2)
                    {
                        ActorSayBubble("m1", "陌生人，你不该来到这里", 1.5f);
                        m_LastPlayTime = Time.time;
                        m_Step++;
                    }
                    break;
                case 8:
                    if (delta > 2)
                    {
                        ActorSayBubble("a1", "毁灭你，是我的使命", 1.5f);
                        m_LastPlayTime = Time.time;
                        m_Step++;
                    }
                    break;
                case 9:
                    if (delta > 2)
                    {
                        ActorSayBubble("m1", "哈哈哈哈", 2);
                        m_LastPlayTime = Time.time;
                        m_Step++;
                    }
                    break;
                case 10:
                    {
                        if (delta > 2)
                        {       
                            ActorAnimation("m1", "tiaoxin", 3, false);
                            ActorSayBubble("m1", "有本事就先活着见到我吧", 3);       
                            m_LastPlayTime = Time.time;
                            m_Step++;
                        }
                    }
                    break;
                case 11:
                    if (delta > 2)
                    {
                        ActorAnimation("m1", "idle2", 3, false);
                        m_LastPlayTime = Time.time;
                        m_Step++;
                    }
                    break;
                case 12:
                    if (delta > 1)
                    {
                        // "m1" is removed after its last line; "m3" then runs 5 units right, with
                        // "m2" following half a second later.
                        DeleteActor("m1");
                        m_LastPlayTime = Time.time;
                        m_Step++;
                    }
                    break;
                case 13:
                    {
                        if (delta > 0.2)
                        {
                            Vector2 move = new Vector2(5f, 0);
                            ActorSayBubble("m2", "哼哼，不自量力", 2);
                            ActorMoveDelta("m3", move, 1.75f);
                            m_LastPlayTime = Time.time;
                            m_Step++;
                        }
                    }
                    break;
                case 14:
                    {
                        if (delta > 0.5)
                        {
                            Vector2 move = new Vector2(5f, 0);
                            ActorMoveDelta("m2", move, 1.75f);
                            m_LastPlayTime = Time.time;
                            m_Step++;
                        }
                    }
                    break;
                case 15:
                    if (delta > 1)
                    {
                        // The last wait; the default branch deletes the two monsters and keeps the
                        // borrowed home actor.
                        m_Step++;
                    }
                    break;
                default:
                    ReleaseCamrea();
                    DeleteActor("m2");
                    DeleteActor("m3");
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Adds one to m_Step, in the same way as LoadResourcesCallBack.
        /// </summary>
        void m_BattleGround_onHomeActorAdded(GameObject goo)
        {
            m_Step++;
        }

        /// <summary>
        /// Scene registered as "foundAndariel". It maps the first home actor and the first actor on
        /// the non-home side. It then pans the camera between them at speed 10 for an exchange of
        /// lines. Both actors belong to the battleground, so nothing is deleted.
        /// </summary>
        bool FoundAndariel()
        {
            float delta = Time.time - m_LastPlayTime;
            switch (m_Step)
            {
                case 0:
                    {
                        // errorTimes is not reset when this scene starts. It is reset after each
                        // successful lookup, which gives the lookup in step 1 its own 300-frame
                        // budget.
                        m_ActorMap.Clear();
                        ActorInBattleGround ai = m_BattleGround.GetActorInBattleGround(true, 0);
                        if (ai == null)
                        {
                            errorTimes++;
                            if (errorTimes > 300)
                            {
                                return true;
                            }
                        }
                        else
                        {
                            m_ActorMap.Add("a1", ai.m_Actor);
                            errorTimes = 0;
                            m_LastPlayTime = Time.time;
                            m_Step++;
                        }
                    }
                    break;
                case 1:
                    {
                        // Passing false selects the non-home side; the lookup is retried each
                        // frame until its first actor exists.
                        ActorInBattleGround mai = m_BattleGround.GetActorInBattleGround(false, 0);
                        if (mai == null)
                        {
                            errorTimes++;
                            if (errorTimes > 300)
                            {
                                return true;
                            }
                        }
                        else
                        {
                            m_ActorMap.Add("m1", mai.m_Actor);
                            errorTimes = 0;
                            m_LastPlayTime = Time.time;
                            m_Step++;
                        }
                    }
                    break;
                case 2:
                    {
                        if (delta > 1)
                        {
                            TakeCamera();
                            MoveCameraTo("m1", 0, 10f);
                            m_LastPlayTime = Time.time;
                            m_Step++;
                        }
                    }
                    break;
                case 3:
                    {
                        if (delta > 1)
                        {
                            ActorSayBubble("m1", "你居然能找到这里，小虫子", 3);
                            m_LastPlayTime = Time.time;
                            m_Step++;
                        }
                    }
                    break;
                case 4:
                    if (delta > 2)
                    {
                        MoveCameraTo("a1", 0, 10f);
                        m_LastPlayTime = Time.time;
                        m_Step++;
                    }
                    break;
                case 5:
                    if (delta > 1)
                    {
                        ActorSayBubble("a1", "我说过了，毁灭你，是我的使命", 3);
                        m_LastPlayTime = Time.time;
                        m_Step++;
                    }
                    break;
                case 6:
                    if (delta > 2)
                    {
                        MoveCameraTo("m1", 0, 10f);
                        m_LastPlayTime = Time.time;
                        m_Step++;
                    }
                    break;
                case 7:
                    if (delta > 1)
                    {
                        ActorAnimation("m1", "tiaoxin", 3, false);
                        ActorSayBubble("m1", "来送死吧", 3);
                        m_LastPlayTime = Time.time;
                        m_Step++;
                    }
                    break;
                case 8:
                    if (delta > 2)
                    {
                        // A final pan at speed 5 that does not restart the timer; the default
                        // branch releases the camera on the next frame.
                        MoveCameraTo("a1", 0, 5f);
                        m_Step++;
                    }
                    break;
                default:
                    ReleaseCamrea();
                    return true;
            }
            return false;
        }
    }
}

/*
 * Tracks the state of each map scene and polls the server for invasion progress, turning state
 * changes into on-screen notices. MapScenes packets upsert DynamicScene entries by id, raising
 * onSceneUpdate per scene and OnDataLoaded at the end. A per-frame update hooked up in Init sends
 * two invasion requests every ten seconds once the main scene is ready, but only after the
 * previous InvadeSceneInfoReply has arrived. OnInvadeInfo compares each reply with the previous
 * one for the same scene. It announces an attack starting, the move to the boss fight, and a
 * capture through the main UI.
 */
using System.Collections.Generic;
using Beltefen;
using UnityEngine;
using dorvaVik.Network;
namespace Game
{
    /// <summary>
    /// Client copy of a scene's id and state; AddScene and OpenScene change it in place.
    /// </summary>
    public class DynamicScene
    {
        public int m_Id;
        public SceneState m_State;


        public DynamicScene(Beltefen.MapScene s)
        {
            this.m_Id = s.id;
            this.m_State = s.state;
        }
    }

    public class DynamicSceneManager : IManager
    {

        public delegate void DynamicSceneUpdateHandler(DynamicScene scene);
        public delegate void DataLoadedHandler();

        public event DynamicSceneUpdateHandler onSceneUpdate;
        public event DataLoadedHandler OnDataLoaded;

        public delegate void InvadeInfoHandler(InvadeSceneInfoReply reply);
        public event InvadeInfoHandler OnInvadeInfoReached;

        /// <summary>
        /// The last InvadeSceneInfoReply, null until the first reply. It is the baseline that
        /// OnInvadeInfo compares the next reply against.
        /// </summary>
        InvadeSceneInfoReply m_InvadeInfo;
        PlayerInvadeInfoReply m_PlayerInvadeInfo;

        /// <summary>
        /// Fetched lazily from Global.GetMainUi by NotifyIt on first use.
        /// </summary>
        private MainUi m_Manager;

        Dictionary<int, DynamicScene> m_Scenes;
        public DynamicSceneManager()
        {
            m_Scenes = new Dictionary<int, DynamicScene>();
        }

        public void PostInit()
        {
        }

        public void Reset()
        {
            onSceneUpdate = null;
            OnDataLoaded = null;
            OnInvadeInfoReached = null;
            m_Scenes.Clear();
        }

        /// <summary>
        /// Counts down in seconds. Starting at 1 means the first poll goes out about a second after
        /// the main scene is ready.
        /// </summary>
        private float m_TimeInterval = 1f;
        /// <summary>
        /// True when no invade-info request is awaiting its reply.
        /// </summary>
        private bool m_Got = true;

        private void onUpdate()
        {
            if (Game.player.m_MainSceneOk)
            {
                // The timer limits the rate, and m_Got blocks a new request while one is
                // outstanding. If no reply arrives, m_Got stays false and polling pauses until a
                // reply comes or RefreshNow runs.
                if (m_TimeInterval <= 0 && m_Got == true)
                {
                    RequestPlayerInvadeInfo req = new RequestPlayerInvadeInfo();
                    Game.network.Send(req);

                    RequestInvadeSceneInfo req1 = new RequestInvadeSceneInfo();
                    Game.network.Send(req1);
                    m_Got = false;
                    m_TimeInterval = 10f;// 10秒刷新一次数据
                }
                // Keeps counting below zero while waiting for a reply, so the next poll fires on
                // the first frame after the reply arrives.
                m_TimeInterval -= Time.deltaTime;
            }
        }

        public void Init()
        {
            RegisterPacket(Game.realNetwork);
            // Hooks onUpdate into the framework's per-frame callback.
            Game.framework.onUpdate += this.onUpdate;
        }

        public void RegisterPacket(INetwork network)
        {
            network.Register<MapScenes>(OnMapSceneData);
            network.Register<InvadeSceneInfoReply>(OnInvadeInfo);
            network.Register<PlayerInvadeInfoReply>(OnPlayerInvadeInfo);
        }

        public DynamicScene GetScene(int sceneId)
        {
            if (m_Scenes.ContainsKey(sceneId))
            {
                return m_Scenes[sceneId];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Marks a known scene as captured locally. Unknown ids are ignored, and no event is
        /// raised.
        /// </summary>
        public void OpenScene(int sceneId)
        {
            if (m_Scenes.ContainsKey(sceneId))
            {
                m_Scenes[sceneId].m_State = SceneState.CAPTURE;
            }
        }

        public void AddScene(Beltefen.MapScene scene)
        {
            DynamicScene data;

            // Updates the existing DynamicScene in place, so references that subscribers already
            // hold see the new state.
            if (m_Scenes.ContainsKey(scene.id))
            {
                data = GetScene(scene.id);
                data.m_Id = scene.id;
                data.m_State = scene.state;
                Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "set scene " + scene.id + " state " + scene.state);
            }
            else
            {
                data = new DynamicScene(scene);
                Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "add scene " + scene.id + " state " + scene.state);
                m_Scenes.Add(scene.id, data);
            }
            if (onSceneUpdate != null)
            {
                onSceneUpdate(data);
            }
        }

        /// <summary>
        /// Each returned label is wrapped in a colour tag of the form [rrggbb]...[-].
        /// </summary>
        public string GetStateName(SceneState state)
        {
            switch (state)
            {
                case SceneState.CAPTURE: return "[00ff00]已占领[-]";
                case SceneState.DECISIVE: return "[ff0000]决战[-]";
                case SceneState.INVADE: return "[ffff00]争夺中[-]";
                case SceneState.SAVAGE: return "[00ffff]未占领[-]";
                default: return "未知";
            }
        }

        /// <summary>
        /// INVADE and DECISIVE both map to red. A state with numeric value 0 that is not matched
        /// above maps to grey. CAPTURE and all other values map to green.
        /// </summary>
        public Color GetSceneColorByState(SceneState state)
        {
            if (state == SceneState.CAPTURE)
            {
                return new Color32(0, 255, 0, 255);
            }
            else if (state == SceneState.DECISIVE)
            {
                return new Color32(255, 0, 0, 255);
            }
            else if (state == SceneState.INVADE)
            {
                return new Color32(255, 0, 0, 255);
            }
            else if (state == 0)
            {
                return new Color32(170, 170, 170, 255);
            }
            else
            {
                return new Color32(0, 255, 0, 255);
            }
        }

        /// <summary>
        /// Makes onUpdate send both requests on its next frame, provided the main scene is ready,
        /// even if a reply is still outstanding.
        /// </summary>
        public void RefreshNow()
        {
            m_TimeInterval = 0f;
            m_Got = true;
        }

        /// <summary>
        /// Returns the id of the first scene in INVADE or DECISIVE state, in dictionary enumeration
        /// order, or -1 when there is none.
        /// </summary>
        public int GetInvidingScene()
        {
            foreach (var i in m_Scenes)
            {
                if (i.Value.m_State == Beltefen.SceneState.INVADE || i.Value.m_State == Beltefen.SceneState.DECISIVE)
                {
                    return i.Value.m_Id;
                }
            }
            return -1;
        }

        private void OnMapSceneData(Connection conn, MapScenes mapScenes)
        {
            Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "==========================SceneData");
            foreach (var i in mapScenes.scenes)
            {
                AddScene(i);
            }
            if (OnDataLoaded != null)
            {
                OnDataLoaded();
            }
        }

        /// <summary>
        /// Looks up the scene name through Game.scenemgr. States other than INVADE and DECISIVE
        /// produce no notice.
        /// </summary>
        private void NotifyNewInvadeScene(int sceneId, SceneState state)
        {
            Scene scene = Game.scenemgr.GetScene(sceneId);
            if (state == SceneState.INVADE)
            {
                NotifyIt("[ff0000]场景[-][ffff00]" + scene.m_SceneName + "[-][ff0000]，已经可以进行争夺[-]");
            }
            else if (state == SceneState.DECISIVE)
            {
                NotifyIt("[ff0000]场景[-][ffff00]" + scene.m_SceneName + "[-][ff0000]，已经进入决战状态，赶快参加吧[-]");
            }
        }

        private void OnPlayerInvadeInfo(Connection conn, PlayerInvadeInfoReply infos)
        {
            m_PlayerInvadeInfo = infos;
        }

        private void OnInvadeInfo(Connection conn, InvadeSceneInfoReply infos)
        {
            // Setting m_Got first lets polling resume whatever the reply contains.
            m_Got = true;
            // A first reply, or a reply for a different scene, only becomes the new baseline.
            // Transitions are judged only between two replies for the same scene.
            if (m_InvadeInfo == null || infos.sceneid != m_InvadeInfo.sceneid)
            {
                //new scene
            }
            else
            {
                switch (m_InvadeInfo.state)
                {
                    case SceneState.SAVAGE:
                        Game.GameLogError("wierd thing: state = SAVAGE");
                        break;
                    case SceneState.INVADE:
                        if (infos.state == SceneState.INVADE)
                        {
                            // Announces the attack only on the first kill, when the kill count
                            // goes from 0 to above 0. The notice names the top entry of kill_rk.
                            if (m_InvadeInfo.kill_pro.kill_count == 0 && infos.kill_pro.kill_count > 0)
                            {
                                Scene scene = Game.scenemgr.GetScene(infos.sceneid);
                                NotifyIt("[ffff00]" + infos.kill_rk[0].player_name + "[-][ff0000]对场景[-][ffff00]" + scene.m_SceneName + "[-][ff0000]发起了攻击，快去协助他[-]");
                                // The cached player invade info is cleared at this transition and
                                // stays null until the next PlayerInvadeInfoReply.
                                m_PlayerInvadeInfo = null;
                            }
                        }
                        else if (infos.state == SceneState.DECISIVE)
                        {
                            Scene scene = Game.scenemgr.GetScene(infos.sceneid);
                            NotifyIt("[ff0000]场景[-][ffff00]" + scene.m_SceneName + "[-][ff0000]的小怪已经清理干净，将进入boss决战[-]");
                            m_PlayerInvadeInfo = null;
                        }
                        else
                        {
                            Game.GameLogError("wierd thing: new state = " + infos.state);
                        }
                        break;
                    case SceneState.DECISIVE:
                        // A move from DECISIVE back to INVADE is announced as a capture, using the
                        // previous reply's scene id.
                        if (infos.state == SceneState.INVADE)
                        {
                            Scene scene = Game.scenemgr.GetScene(m_InvadeInfo.sceneid);
                            NotifyIt("[ffff00]场景" + scene.m_SceneName + "[-][ff0000]已经被占领，大家去挂机吧[-]");
                        }
                        else if (infos.state == SceneState.DECISIVE)
                        {
                            //nothing should happen
                        }
                        else
                        {
                            Game.GameLogError("wierd thing: old state = decisive, new state = " + infos.state);
                        }
                        break;
                    case SceneState.CAPTURE:
                        Game.GameLogError("wierd thing: state = CAPTURE");
                        break;
                    default:
                        Game.GameLogError("wierd thing: state = ?");
                        break;
                }
            }
            // Stored after the comparison, so the next reply is compared against this one.
            m_InvadeInfo = infos;
            if (OnInvadeInfoReached != null)
            {
                OnInvadeInfoReached(infos);
            }
        }

        public InvadeSceneInfoReply GetInvadeInfo()
        {
            return m_InvadeInfo;
        }

        public PlayerInvadeInfoReply GetPlayerInvadeInfo()
        {
            return m_PlayerInvadeInfo;
        }

        /// <summary>
        /// Shows the text in white for 5 seconds through the main UI.
        /// </summary>
        private void NotifyIt(string word)
        {
            if (m_Manager == null)
            {
                m_Manager = Global.GetMainUi();
            }
            m_Manager.SendNotifyMessage(
                word,
                Color.white,
                5f,
                0
            );
        }
    }
}

/*
 * Tracks the player's team and handles the server's replies to fight requests. A formation update
 * rebuilds the member guid list from actors known locally and raises onTeamMemberChanged. A fight
 * reply either shows a notification text for a recognised error result or, on success, records the
 * battle type and scene, sets the player's fight type, switches the main UI to its battle tab or
 * asks the server to open the battle, and raises onFightRequestReply. Members can also be set or
 * built from the player's actor list, and OnTeamBossKill lets other code raise onBossKill.
 */
using UnityEngine;
using Beltefen;
using System.Collections.Generic;
using dorvaVik.Network;
namespace Game
{
    public class TeamManager : IManager
    {
        public delegate void TeamInfoUpdateHandler(BattleType type);
        public delegate void TeamMemberChanged();
        public delegate void BossKill();
        public event TeamInfoUpdateHandler onFightRequestReply;
        public event TeamMemberChanged onTeamMemberChanged;
        public event BossKill onBossKill;
        /// <summary>
        /// Guids of team members; replaced wholesale by SetTeamMember and rebuilt by formation
        /// updates.
        /// </summary>
        List<ulong> m_TeamMemberGuid;
        /// <summary>
        /// Battle type from the latest successful fight reply; it persists across Reset.
        /// </summary>
        public BattleType m_CurrentFightType;

        /// <summary>
        /// Scene id from the latest successful reply whose battle type carries one; replies of
        /// other types leave it unchanged.
        /// </summary>
        public int m_CurrentFightScene;


        public TeamManager()
        {
            onFightRequestReply = null;
            m_TeamMemberGuid = new List<ulong>();

            this.onBossKill = null;
        }

        public void PostInit()
        {
        }
        public void Reset()
        {
           
            // Clears the members but keeps event subscribers and the current fight type and scene.
            m_TeamMemberGuid.Clear();
        }
        public void Init()
        {
            RegisterPacket(Game.realNetwork);
        }

        public void RegisterPacket(INetwork network)
        {
            network.Register<CommonFormationUpdate>(OnCommonFormationUpdate);
            network.Register<FightRequestReply>(OnFightRequestReply);
        }

          void OnCommonFormationUpdate(dorvaVik.Network.Connection conn, CommonFormationUpdate fromation)
        {
            // Rebuilt from scratch on every update; guids with no local actor are dropped, so the
            // list can be shorter than the server's formation.
            m_TeamMemberGuid.Clear();
            foreach (ulong actorGuid in fromation.commonactors)
            {
                ActorData actor = Game.actors.FindActor(actorGuid);
                if (actor != null)
                {
                    m_TeamMemberGuid.Add(actorGuid);
                }
            }
            if (onTeamMemberChanged != null) onTeamMemberChanged();
        }

         void OnFightRequestReply(dorvaVik.Network.Connection conn, FightRequestReply reply)
        {

         

            Result result = (Result)(int)reply.result;
            MainSceneManager msm;

            // Each recognised error result shows its own Chinese notification through the main UI
            // and changes no state; results with no case fall to default and are ignored.
            switch (result)

            {

                case Result.E_COIN_NOT_ENOUGH:

                    string str_coin = "金币不足！";
                    msm = Camera.main.GetComponent<MainSceneManager>();
                    Global.GetMainUi().SendNotifyMessage(str_coin);

                    break;
                case Result.E_CRYSTAl_NOT_ENOUGH:
                    string str_crystal = "钻石不足！";
                    msm = Camera.main.GetComponent<MainSceneManager>();
                    Global.GetMainUi().SendNotifyMessage(str_crystal);
                    break;
                case Result.E_LEVEL_IS_NOT_ENOUGH:
                    string str_level = "等级不足！";
                    msm = Camera.main.GetComponent<MainSceneManager>();
                    Global.GetMainUi().SendNotifyMessage(str_level);
                    break;
                case Result.E_LIMIT_COUNT:
                    string str_count = "今日挑战次数已经用完！";
                    msm = Camera.main.GetComponent<MainSceneManager>();
                    Global.GetMainUi().SendNotifyMessage(str_count);
                    break;
                case Result.E_CFGDATA_NOT_EXIST:
                    string str_cfg = "配置数据异常！";
                    msm = Camera.main.GetComponent<MainSceneManager>();
                    Global.GetMainUi().SendNotifyMessage(str_cfg);
                    break;
                case Result.E_UNKOWN_RUNNING_ERROR:
                    string str_error = "运行时错误！";
                    msm = Camera.main.GetComponent<MainSceneManager>();
                    Global.GetMainUi().SendNotifyMessage(str_error);
                    break;          
                case Result.E_ACTIVITY_RUNNING:
                    string str_ActiveRunning_ERROR = "活动进行中，操作无效！";
                    msm = Camera.main.GetComponent<MainSceneManager>();
                    Global.GetMainUi().SendNotifyMessage(str_ActiveRunning_ERROR);
                    break;
                case Result.E_ACTIVITY_RUNNING_BABEL:
                    string str_ActiveRunning_ERROR_E1 = "地狱之门战斗中，请勿打扰！";
                    msm = Camera.main.GetComponent<MainSceneManager>();
                    Global.GetMainUi().SendNotifyMessage(str_ActiveRunning_ERROR_E1);
                    break;
                case Result.E_ACTIVITY_RUNNING_CAOBOSS:
                    string str_ActiveRunning_ERROR_E2 = "挑战BOSS战斗中，请勿打扰！";
                    msm = Camera.main.GetComponent<MainSceneManager>();
                    Global.GetMainUi().SendNotifyMessage(str_ActiveRunning_ERROR_E2);
                    break;
                case Result.E_ACTIVITY_RUNNING_COWFARM:
                    string str_ActiveRunning_ERROR_E3 = "刷奶牛关中，请勿打扰！";
                    msm = Camera.main.GetComponent<MainSceneManager>();
                    Global.GetMainUi().SendNotifyMessage(str_ActiveRunning_ERROR_E3);
                    break;
                case Result.E_ACTIVITY_RUNNING_RAINFARM:
                    string str_ActiveRunning_ERROR_E4 = "刷彩虹关进行中，请勿打扰！";
                    msm = Camera.main.GetComponent<MainSceneManager>();
                    Global.GetMainUi().SendNotifyMessage(str_ActiveRunning_ERROR_E4);
                    break;
                case Result.E_ACTIVITY_RUNNING_SOLO:
                    string str_ActiveRunning_ERROR_E5 = "与好友切磋中，请勿打扰！";
                    msm = Camera.main.GetComponent<MainSceneManager>();
                    Global.GetMainUi().SendNotifyMessage(str_ActiveRunning_ERROR_E5);
                    break;
                case Result.E_ACTIVITY_RUNNING_PVP:
                    string str_ActiveRunning_ERROR_E6 = "竞技场挑战中，请勿打扰！";
                    msm = Camera.main.GetComponent<MainSceneManager>();
                    Global.GetMainUi().SendNotifyMessage(str_ActiveRunning_ERROR_E6);
                    break;
                case Result.E_NO_CHALLENGE_FLOOR:
                    string str_no_challenge_list_floor = "只有通过上一层,才能挑战该层！";
                    msm = Camera.main.GetComponent<MainSceneManager>();
                    Global.GetMainUi().SendNotifyMessage(str_no_challenge_list_floor);
                    break;
                case Result.E_NO_CHALLENGE_TIMES:
                    string str_no_challenge_times = "挑战次数不足！";
                    msm = Camera.main.GetComponent<MainSceneManager>();
                    Global.GetMainUi().SendNotifyMessage(str_no_challenge_times);
                    break;
                case Result.E_NO_CHALLENGE_LEVEL:
                    string str_no_challenge_level = "只有通过上一难度,才能挑战该难度！";
                    msm = Camera.main.GetComponent<MainSceneManager>();
                    Global.GetMainUi().SendNotifyMessage(str_no_challenge_level);
                    break;
                case Result.E_NO_CHALLENGE_BABELBOSS:
                    string str_no_challenge_babelboss = "只有通过守关BOSS,才能增加难度！";
                    msm = Camera.main.GetComponent<MainSceneManager>();
                    Global.GetMainUi().SendNotifyMessage(str_no_challenge_babelboss);
                    break;
                case Result.E_SCENE_NO_EXPLORED:
                    string str_no_scene_explored = "上一场景探索度不足，无法挑战BOSS！";
                    msm = Camera.main.GetComponent<MainSceneManager>();
                    Global.GetMainUi().SendNotifyMessage(str_no_scene_explored);
                    break;
                case Result.S_OK:
                    m_CurrentFightType = reply.battle_type;
                    // Only map fight, map invade, boss challenge, cow farm and rainbow farm
                    // replies carry a scene id in some_id; for other types m_CurrentFightScene
                    // keeps its earlier value.
                    if (m_CurrentFightType == BattleType.MAP_FIGHT || m_CurrentFightType== BattleType.MAP_INVADE || m_CurrentFightType == BattleType.BOSS_CHALLENGE ||m_CurrentFightType==BattleType.COW_FARM||m_CurrentFightType==BattleType.RAIN_BOW_FARM)
                    {
                        m_CurrentFightScene = reply.some_id;
                    }
                    Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN,"OnFightRequestReply type: " + m_CurrentFightType + " id: " + reply.some_id);
                    
                    // The player's fight type is updated before any of the UI steps below.
                    Game.player.FightType=m_CurrentFightType;
                    MainUi mainUi = Global.GetMainUi();
                    
                    // The UI steps run only when GetMainUi returns non-null, and they start by
                    // closing every open UI; the event below fires either way.
                    if (mainUi != null)

                    {
                        UiManager uiMgr = Global.GetUiManager();
                        uiMgr.CloseAllUi(UI_NAME.UI_NAME_MAX);

                        // If the battle tab is not showing, switching to it is the only action;
                        // when it already shows, a BattleRequest with open set to 1 and zero guids
                        // goes to the server instead.
                        if (mainUi.GetTab() != "battle")
                        {
                            mainUi.SetTab("battle");

                        }

                        else
                        {
                            BattleRequest br = new BattleRequest();
                            br.guid = 0;
                            br.open = 1;
                            br.actor_guid = 0;

                            Game.network.Send(br);
                        }
                     
                    }

                    // Raised after the state and UI updates, carrying the new battle type.
                    if (onFightRequestReply != null)
                        onFightRequestReply(m_CurrentFightType);

                    break;
                default:
                    break;
            }
        }

        /// <summary>

        /// 获取战斗关卡

        /// </summary>

        /// <returns></returns>

        public int GetTeamFightScen()
        {
            // Stays 0 until a successful reply of a scene-carrying battle type arrives.
            return m_CurrentFightScene;
        }

        public void SetTeamMember(List<ulong> newMemberList)
        {
            // Stores the caller's list itself, so later changes to it change the team, and a later
            // formation update clears it.
            m_TeamMemberGuid = newMemberList;
        }

        public List<ulong> GetTeamMember()
        {
            return m_TeamMemberGuid;
        }

       
        public void MakeTeamByActorList()
        {
            // Appends the guid of every player actor slot that has local actor data; it does not
            // clear first, so calling it on a non-empty list repeats guids.
            for (int i = 0; i < Game.player.GetActorCount(); ++i)
            {
                ulong actor_guid = Game.player[i];
                ActorData actor = Game.actors.FindActor(actor_guid);
                if (actor != null)
                {
                    m_TeamMemberGuid.Add(actor_guid);
                }
            }
        }
   
        public void OnTeamBossKill()
        {
          // Only raises onBossKill; nothing in this class calls it.
          if(this.onBossKill!=null)
          {
            this.onBossKill();
          }
        }
    }

}

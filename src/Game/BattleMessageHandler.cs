/*
 * Routes incoming battle packets from the network to the current battleground and, for farm battle
 * results, to standalone farm battle objects. Init binds one handler per packet type on
 * Game.realNetwork, so nothing reaches this class before Init runs. Every handler first calls
 * CheckBattleGround, which finds and caches the battleground through Global and drops the packet
 * while none exists. Most handlers then unpack message fields and forward them to one BattleGround
 * method. OnBattleResult instead branches on the connection and on whether the battleground is
 * open.
 */
using dorvaVik.Network.Manager;
using dorvaVik.Network;

namespace Game
{
    public class BattleMessageHandler : IManager
    {
        /// <summary>
        /// Cached target for every forwarded packet. It stays null until CheckBattleGround finds a
        /// battleground, and from then on it is reused without another lookup.
        /// </summary>
        public BattleGround m_BattleGround;
        public BattleMessageHandler()
        {
        }
        public void PostInit()
        {
        }
        public void Reset()
        {
        }
        /// <summary>
        /// Registration goes to Game.realNetwork, while the shown code elsewhere sends through
        /// Game.network. Reset and PostInit do nothing, so the handler bindings made here are the
        /// only setup this manager performs.
        /// </summary>
        public void Init()
        {
            RegisterPacket(Game.realNetwork);
        }
        /// <summary>
        /// Looks the battleground up lazily and keeps it. For example, if Global.GetBattleGround
        /// returns null on the first packet, that packet is dropped and the field stays null, so
        /// the next packet tries the lookup again. Once a non-null battleground is stored, this
        /// returns true at once and never looks it up again.
        /// </summary>
        bool CheckBattleGround()
        {
            if (m_BattleGround == null)
            {
                m_BattleGround = Global.GetBattleGround();
                if (m_BattleGround == null)
                {
                    return false;
                }
                return true;
            }
            return true;
        }
        /// <summary>
        /// Binds each message type to exactly one handler below. Adding a new battle message needs
        /// both a handler method and a line here, or the network never routes that type to this
        /// class.
        /// </summary>
        public void RegisterPacket(INetwork network)
        {
            network.Register<Beltefen.Battle>(OnBattleReply);
            network.Register<Beltefen.BattleGrounddata>(OnBattleGrounddata);
            network.Register<Beltefen.ActorInBattleEnemies>(OnEnemiesList);
            network.Register<Beltefen.Move>(OnMove);
            network.Register<Beltefen.ActorSpeed>(OnActorSpeed);
            network.Register<Beltefen.SkillOnActor>(OnSkillOnActor);
            network.Register<Beltefen.OptImpact>(OnOptImpact);
            network.Register<Beltefen.Dead>(OnDead);
            network.Register<Beltefen.NextBattle>(OnNextBattle);
            network.Register<Beltefen.BattleStateReply>(OnBattleState);
            network.Register<Beltefen.Damage>(OnDamage);
            network.Register<Beltefen.HpSyncronize>(OnHpChange);
            network.Register<Beltefen.ActorRevive>(OnActorRevive);
            network.Register<Beltefen.BattleStatistics>(OnBattleStatistics);
            // The placement indicator from the server is forwarded to the battleground's debug
            // placement method with the index and the x/y position.
            network.Register<Beltefen.ServerBattlegroundPlaceIndicator>(OnDebugPlace);
            network.Register<Beltefen.BattleResult>(OnBattleResult);
            network.Register<Beltefen.UseAltarReply>(OnUseAltarReply);
            network.Register<Beltefen.BattleAltarData>(OnBattleAltarData);
            network.Register<Beltefen.BattleTimes>(OnBattleTimes);
            network.Register<Beltefen.BattleActorList>(OnBattleActorList);
            network.Register<Beltefen.ClearMonsterList>(OnClearMonsterList);
        }
        void OnBattleReply(Connection conn, Beltefen.Battle reply)
        {
            if (!CheckBattleGround())
            {
                return;
            }
            Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "==================Beltefen.Battle=====================");
            m_BattleGround.ShowBattleGround(reply);
        }
        void OnNextBattle(Connection conn, Beltefen.NextBattle next)
        {
            if (!CheckBattleGround())
            {
                return;
            }
            Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "==================Beltefen.OnNextBattle=====================" + next.modetype);
            m_BattleGround.OnNextBattle(next);
        }
        void OnBattleGrounddata(Connection conn, Beltefen.BattleGrounddata reply)
        {
            if (!CheckBattleGround())
            {
                return;
            }
            m_BattleGround.GroundData(reply);
        }
        void OnEnemiesList(Connection conn, Beltefen.ActorInBattleEnemies list)
        {
            if (!CheckBattleGround())
            {
                return;
            }
            Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "==================Beltefen.ActorInBattleEnemies=====================");
            m_BattleGround.ShowBattleGroundEnemies(list);
        }

        void OnBattleActorList(Connection conn, Beltefen.BattleActorList list)
        {
            if (!CheckBattleGround())
            {
                return;
            }
            Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "==================Beltefen.OnBattleActorList=====================");
            m_BattleGround.ShowBattleGroundActors(list);
        }


        void OnClearMonsterList(Connection conn, Beltefen.ClearMonsterList list)
        {
            if (!CheckBattleGround())
            {
                return;
            }
            Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "==================Beltefen.OnClearMonsterList=====================");
            m_BattleGround.ClearEnemy();
        }

        void OnMove(Connection conn, Beltefen.Move move)
        {
            if (!CheckBattleGround())
            {
                return;
            }
            Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "OnMove " + move.actor_index + " " + move.to.x + " " + move.to.y);
            // The log shows only the destination, but the battleground receives the mover, its
            // target actor, both start and end coordinates and the move type, in that order.
            m_BattleGround.MoveActorTo(move.actor_index, move.targetactor_index, move.from.x, move.from.y, move.to.x, move.to.y, move.type);
        }
        void OnActorSpeed(Connection conn, Beltefen.ActorSpeed speed)
        {
            if (!CheckBattleGround())
            {
                return;
            }
            m_BattleGround.ActorSpeed(speed.actor_index, speed.actor_speed);
        }
        void OnSkillOnActor(Connection conn, Beltefen.SkillOnActor skill)
        {
            if (!CheckBattleGround())
            {
                return;
            }
            m_BattleGround.SkillOnActor(skill.source_index, skill.target_index, skill.skill_id, skill.sn, skill.skill_slot_id);
        }
        void OnOptImpact(Connection conn, Beltefen.OptImpact impact)
        {
            if (!CheckBattleGround())
            {
                return;
            }
            // Impacts whose id the skill manager does not know are dropped before they reach the
            // battleground. The looked-up data is used only for this existence check.
            ImpactData data = Game.skillmgr.GetImpact(impact.imapctid);
            if (data == null)
            {
                return;
            }

            // The wire duration is divided by ten into a float, and the same value fills both
            // duration arguments. For example, a durationtime of 25 arrives as 2.5 in each.
            m_BattleGround.ImpactOnActor(impact.source_index, impact.target_index, impact.imapctid, impact.opttype, impact.durationtime / 10f, impact.durationtime / 10f);
        }
        void OnDead(Connection conn, Beltefen.Dead dead)
        {
            if (!CheckBattleGround())
            {
                return;
            }
            m_BattleGround.OnDead(dead.index, dead.dead_type);
        }

        /// <summary>
        /// A result takes one of three paths: forwarded to the battleground when conn is null,
        /// re-queued while the battleground is open, or handled by a farm battle object otherwise.
        /// </summary>
        void OnBattleResult(Connection conn, Beltefen.BattleResult result)
        {
            if (!CheckBattleGround())
            {
                return;
            }
            // Only this path forwards the result to the battleground, and the null conn is passed
            // along unchanged.
            if (conn == null)
            {
                Game.GameLog(Game.DEBUG_LOG_MODULE.PROBLEM, "==================Beltefen.BattleResult=====================");
                m_BattleGround.OnBattleResult(conn, result);
                return;
            }
            // While the battleground is open, a live result is not handled now. It is handed back
            // to the network with a delay of 2 through PushDelayMessage.
            if (m_BattleGround.m_Opened)
            {
                Game.network.PushDelayMessage(result, 2f);
                return;
            }

            // With the battleground not open, only the two farm battle types are processed, each
            // by a fresh object that is not kept after the call. Any other battle type falls
            // through and the result is ignored.
            if (result.battle_type == Beltefen.BattleType.COW_FARM)
            {
                // The victor and mode type are set before OnBattleResultSelf runs, so that call
                // can read them. The rainbow farm object below gets no fields set first.
                CowFarmBattle cow = new CowFarmBattle();
                cow.m_Victor = result.victor;
                cow.m_modetype = result.battle_type;
                cow.OnBattleResultSelf(result);
            }
            else if (result.battle_type == Beltefen.BattleType.RAIN_BOW_FARM)
            {
                RainBowFarmBattle rain = new RainBowFarmBattle();
                rain.OnBattleResultSelf(result);
            }


        }
        void OnDamage(Connection conn, Beltefen.Damage damage)
        {
            if (!CheckBattleGround())
            {
                return;
            }
            m_BattleGround.OnDamage(damage.source_index, damage.target_index, damage.skill_id, damage.damage, damage.sn, damage.parameter, damage.hp_remain);
        }
        void OnBattleState(Connection conn, Beltefen.BattleStateReply reply)
        {
            if (!CheckBattleGround())
            {
                return;
            }
            Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "==================Beltefen.BattleStateReply=====================");
            m_BattleGround.OnBattleStateReply(reply);
        }
        void OnDebugPlace(Connection conn, Beltefen.ServerBattlegroundPlaceIndicator place)
        {
            if (!CheckBattleGround())
            {
                return;
            }
            m_BattleGround.OnDebugServerPlace(place.index, place.position.x, place.position.y);
        }
        void OnHpChange(Connection conn, Beltefen.HpSyncronize change)
        {
            if (!CheckBattleGround())
            {
                return;
            }
            m_BattleGround.OnHpChange(change.index, change.hp);
        }
        void OnActorRevive(Connection conn, Beltefen.ActorRevive Revive)
        {
            if (!CheckBattleGround())
            {
                return;
            }
            m_BattleGround.OnActorRevive(Revive.actor_index, Revive.hp);
        }
        void OnBattleStatistics(Connection conn, Beltefen.BattleStatistics reply)
        {
            if (!CheckBattleGround())
            {
                return;
            }
            // Statistics go to the statistics component of the battleground's UI rather than to a
            // BattleGround method. This needs m_battleUI and its m_BattleStatistics to be set by
            // the time the packet arrives.
            m_BattleGround.m_battleUI.m_BattleStatistics.SetStatisticsData(reply);

        }
        void OnUseAltarReply(Connection conn, Beltefen.UseAltarReply rp)
        {
            if (!CheckBattleGround())
            {
                return;
            }
            m_BattleGround.OnUseAltarReply(rp);
        }
        void OnBattleAltarData(Connection conn, Beltefen.BattleAltarData ad)
        {
            if (!CheckBattleGround())
            {
                return;
            }
            m_BattleGround.OnBattleAltarData(ad);
        }
        void OnBattleTimes(Connection conn, Beltefen.BattleTimes bat)
        {
            if (!CheckBattleGround())
            {
                return;
            }
            m_BattleGround.OnBattleTimes(bat);
        }
    }
}

/*
 * Caches player, actor, equipment and glyph records fetched from the server and opens detail
 * panels for them. Each Request method first records the requested ids. It opens the panel
 * straight from the cache when the record is there, and otherwise sends a request. The matching
 * reply handler caches everything the reply carries and then calls the same Show method, which
 * opens a panel only if the reply matches the most recent request. Every lookup and reply stamps
 * m_LastGetHyper, and onUpdate empties all caches once more than 40 seconds pass without one.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;
using dorvaVik.Network;
using Beltefen;
using Network;

namespace Game
{
    public class HyperLinkManager : IManager
    {
        /// <summary>
        /// Time.time of the most recent lookup or reply. A value of 0 means the caches were just
        /// cleared and the idle timer is off.
        /// </summary>
        private float m_LastGetHyper;

        private TeamInfo m_Team = null;
        private HyperActorInfo m_ActorInfo = null;

        /// <summary>
        /// Ids of the latest request of each kind. The Show methods compare a reply's guid against
        /// these, so a reply for an older request is cached but opens no panel.
        /// </summary>
        private UInt64 m_RequestPlayerId;
        private UInt64 m_RequestEquipmentId;
        private UInt64 m_RequestActorId;

        /// <summary>
        /// Plain lists scanned in order and appended to by the reply handlers without checking for
        /// an existing entry, so each lookup returns the first entry with a matching id.
        /// </summary>
        private List<ActorData> m_CachedActors = new List<ActorData>();
        private List<Player> m_CachedPlayers = new List<Player>();
        private List<Equipment> m_CachedEquipments = new List<Equipment>();
        private List<Glyph> m_CachedGlyph = new List<Glyph>();


        /// <summary>
        /// Cached player summary built by OnPlayerReply; m_Actors holds the actor guid list taken
        /// from the reply.
        /// </summary>
        public class Player
        {
            public ulong m_Guid;
            public string m_Name;
            public int m_Gender;
            public int m_Level;
            public List<ulong> m_Actors;
        }

        /// <summary>
        /// Subscribed to the framework update in Init. Example: a last lookup at Time.time 100
        /// gives an elapsed 41 at time 141, which exceeds 40 and clears everything. The 0 check
        /// keeps an already-cleared cache from being cleared again every frame.
        /// </summary>
        void onUpdate()
        {
            if (m_LastGetHyper != 0 && Time.time - m_LastGetHyper > 40)
            {
                ClearHyperData();
            }
        }

        public void PostInit()
        {
        }

        public void Reset()
        {
            ClearHyperData();
        }

        public void Init()
        {
            // Reply handlers are registered on Game.realNetwork, while requests are sent through
            // Game.network.
            RegisterPacket(Game.realNetwork);

            Game.framework.onUpdate += onUpdate;
        }

        public void RegisterPacket(INetwork network)
        {
            network.Register<HyperLinkActorReply>(OnActorReply);
            network.Register<HyperLinkEquipmetReply>(OnEquipmentReply);
            network.Register<HyperLinkPlayerReply>(OnPlayerReply);
        }

        /// <summary>
        /// Request a equipment hyper
        /// </summary>
        public void RequestEquipmentHyper(UInt64 player_guid, UInt64 equipment_guid)
        {
            // The ids are stored before the cache check because both paths end in
            // ShowHyperLinkEquipment, which compares the result against them.
            m_RequestPlayerId = player_guid;
            m_RequestEquipmentId = equipment_guid;

            Equipment msgEquipment = GetEquipment(equipment_guid);
            if (msgEquipment != null)
            {
                ShowHyperLinkEquipment(equipment_guid);
            }
            else
            {
                HyperLinkEquipmetRequest req = new HyperLinkEquipmetRequest();
                req.player_guid = player_guid;
                req.equipment_guid = equipment_guid;
                Game.network.Send(req);
            }
        }

        /// <summary>
        /// Request a actor hyper
        /// </summary>
        public void RequestActorHyper(UInt64 player_guid, UInt64 actor_guid)
        {
            m_RequestPlayerId = player_guid;
            m_RequestActorId = actor_guid;

            // The cache lookup also restarts the idle timer, so a cache hit keeps every cached
            // record alive for another 40 seconds.
            if (GetActor(actor_guid) != null)
            {
                ShowHyperLinkActor(actor_guid, player_guid);
            }
            else
            {
                HyperLinkActorRequest req = new HyperLinkActorRequest();
                req.player_guid = player_guid;
                req.actor_guid = actor_guid;
                Game.network.Send(req);
            }
        }

        /// <summary>
        /// Request a player hyper
        /// </summary>
        public void RequestPlayerHyper(UInt64 player_guid)
        {
            m_RequestPlayerId = player_guid;

            if (GetPlayer(player_guid) != null)
            {
                ShowHyperLinkPlayer(player_guid);
            }
            else
            {
                HyperLinkPlayerRequest req = new HyperLinkPlayerRequest();
                req.player_guid = player_guid;
                Game.network.Send(req);
            }
        }

        /// <summary>
        /// Get Actor Data from cached
        /// </summary>
        /// <returns>Return a Actor from cached</returns>
        public ActorData GetActor(ulong actorGuid)
        {
            // Every lookup restarts the idle window checked by onUpdate, whether it hits or
            // misses.
            m_LastGetHyper = Time.time;

            foreach (var data in m_CachedActors)
            {
                if (data.guid == actorGuid)
                {
                    return data;
                }
            }

            return null;
        }

        /// <summary>
        /// Get Equipment Data from cached through equipment id
        /// </summary>
        /// <returns>Return a Equipment from cached</returns>
        public Equipment GetEquipment(ulong equipmentGuid)
        {
            m_LastGetHyper = Time.time;

            foreach (var data in m_CachedEquipments)
            {
                if (data.guid == equipmentGuid)
                {
                    return data;
                }
            }

            return null;
        }

        /// <summary>
        /// Get Glyph Data from cached through configindex
        /// </summary>
        /// <returns>Return a Glyph from cached</returns>
        public Glyph GetGlyph(int index)
        {
            // Glyphs are matched by config index rather than by guid, so when several cached
            // glyphs share one config index, the first one added is returned.
            m_LastGetHyper = Time.time;

            foreach (var g in m_CachedGlyph)
            {
                if (g.config_index == index)
                {
                    return g;
                }
            }

            return null;
        }

        /// <summary>
        /// Get Player Data from cached through player id
        /// </summary>
        /// <returns>Return a Player from cached</returns>
        public Player GetPlayer(ulong playerGuid)
        {
            m_LastGetHyper = Time.time;

            foreach (var data in m_CachedPlayers)
            {
                if (data.m_Guid == playerGuid)
                {
                    return data;
                }
            }

            return null;
        }

        /// <summary>
        /// Get Player's Actor Data
        /// </summary>
        public List<UInt64> GetPlayerActors(ulong playerGuid)
        {
            // Returns the list instance stored on the cached Player, or null when the player is
            // not cached.
            m_LastGetHyper = Time.time;

            Player retrunData = GetPlayer(playerGuid);

            if (retrunData != null)
            {
                return retrunData.m_Actors;
            }

            return null;
        }

        /// <summary>
        ///  Clear all cached player, actor, equipment, glyph data
        /// </summary>
        public void ClearHyperData()
        {
            m_CachedActors.Clear();
            m_CachedEquipments.Clear();
            m_CachedPlayers.Clear();
            m_CachedGlyph.Clear();

            // Resetting the stamp to 0 turns off the onUpdate check until the next lookup or
            // reply.
            m_LastGetHyper = 0f;
        }

        private void OnActorReply(Connection conn, HyperLinkActorReply reply)
        {
            // The actor is cached together with its glyphs and items, so later equipment requests
            // for those items are served from the cache.
            ActorData data = new ActorData(reply.actor);
            m_CachedActors.Add(data);

            foreach (var g in reply.glyphs)
            {
                Glyph glypData = new Glyph(g);
                m_CachedGlyph.Add(glypData);
            }

            foreach (var e in reply.items)
            {
                Equipment equipmentData = new Equipment(e);
                m_CachedEquipments.Add(equipmentData);
            }

            // Opens the actor panel only if this actor is still the latest one requested.
            ShowHyperLinkActor(reply.actor.guid, reply.player_guid);
            m_LastGetHyper = Time.time;
        }

        private void OnEquipmentReply(Connection conn, HyperLinkEquipmetReply reply)
        {
            Equipment data = new Equipment(reply.equipment);
            m_CachedEquipments.Add(data);
            ShowHyperLinkEquipment(reply.equipment.guid);

            m_LastGetHyper = Time.time;
        }

        /// <summary>
        /// A player reply carries each listed actor with its glyphs and items. A following
        /// RequestActorHyper for any of those actors is therefore answered from the cache without a
        /// network round trip.
        /// </summary>
        private void OnPlayerReply(Connection conn, HyperLinkPlayerReply reply)
        {
            Player data = new Player();
            data.m_Guid = reply.player.guid;
            data.m_Gender = reply.player.gender;
            data.m_Level = reply.player.level;
            data.m_Name = reply.player.name;
            data.m_Actors = reply.player.actors;

            m_CachedPlayers.Add(data);

            foreach (var actordata in reply.actors)
            {
                ActorData actor = new ActorData(actordata.actor);
                m_CachedActors.Add(actor);

                foreach (var glyph in actordata.glyphs)
                {
                    Glyph glyphData = new Glyph(glyph);
                    m_CachedGlyph.Add(glyphData);
                }

                foreach (var equip in actordata.items)
                {
                    Equipment equipmentData = new Equipment(equip);
                    m_CachedEquipments.Add(equipmentData);
                }
            }

            ShowHyperLinkPlayer(reply.player.guid);
            m_LastGetHyper = Time.time;
        }

        private void ShowHyperLinkPlayer(ulong playerguid)
        {
            // Does nothing when the guid is not the latest requested player; otherwise opens the
            // team info panel in view mode for that player.
            if (playerguid == m_RequestPlayerId)
            {
                GameObject DupTeamPanel = Global.GetUiManager().OpenPanel(UI_NAME.TEAM_INFO, false);
                
                m_Team = DupTeamPanel.GetComponent<TeamInfo>();
                
                m_Team.gameObject.SetActive(true);
                m_Team.SetTeamMode("view", 0, true, playerguid, 0);
            }
        }

        private void ShowHyperLinkActor(UInt64 actor_guid, UInt64 player_guid)
        {
            // Inside this branch m_RequestActorId equals actor_guid. It is passed on with the
            // owning player guid and the "equipment" mode string.
            if (actor_guid == m_RequestActorId)
            {
                GameObject DupTeamPanel = Global.GetUiManager().OpenPanel(UI_NAME.HYPER_ACTOR_INFO, false);

                m_ActorInfo = DupTeamPanel.GetComponent<HyperActorInfo>();

                m_ActorInfo.gameObject.SetActive(true);
                m_ActorInfo.SetHyperCurrentActor(m_RequestActorId, player_guid, "equipment");
            }
        }

        private void ShowHyperLinkEquipment(UInt64 equipment_guid)
        {
            if (equipment_guid == m_RequestEquipmentId)
            {
                // Fetches the equipment again through Game.hyper.GetEquipment and shows nothing if
                // that returns null.
                Equipment data = Game.hyper.GetEquipment(m_RequestEquipmentId);

                if (data != null)
                {
                    ShowEquipment(data);
                }
            }
        }

        /// <summary>
        /// Opens the equipment tips panel, fills it with the item and the given flags, then calls
        /// ShowCompareOnly on the same item.
        /// </summary>
        private void ShowEquipment(Equipment e)
        {
            GameObject tipPanel = Global.GetUiManager().OpenPanel(UI_NAME.EQUIPMENT_TIPS, false);

            tipPanel.SetActive(true);
            EquipmentTips tips = tipPanel.GetComponent<EquipmentTips>();
            tips.ShowTips(e, true, false, false, false, UI_NAME.HYPER_ACTOR_INFO);
            tips.ShowCompareOnly(e);
        }
    }
}

/*
 * Tracks the player's pets by id, built from server pet messages, and passes idle-work
 * notifications on to listeners. Single-pet and list messages both go through AddMonsterPet, which
 * keeps the first entry per id and also registers each new pet with Game.player. OnDataLoaded
 * fires after a whole list has been processed. onPetHookUpdate fires with the pet id for every
 * on-hook reply or finish message.
 */
using System.Collections.Generic;

using UnityEngine;
using Network;
using dorvaVik.Network;
using Beltefen;
using Game;


namespace Game
{
    public class MonsterPetManager : IManager
    {
        //保存宠物的数据
        private Dictionary<int, MonsterPetData> m_PlayerMonsterPets;

        public MonsterPetManager()
        {
            m_PlayerMonsterPets = new Dictionary<int, MonsterPetData>();
        }

        public void PostInit()
        {
        }

        public void Reset()
        {
            // Reset drops all event subscribers as well as the pets, so listeners must subscribe
            // again after a reset.
            onPetHookUpdate = null;
            OnDataLoaded = null;
            m_PlayerMonsterPets.Clear();
        }

        public void Init()
        {
            RegisterPacket(Game.realNetwork);
        }

        public void RegisterPacket(INetwork network)
        {
            network.Register<Beltefen.MonsterPetList>(OnAddMonsterPetList);
            network.Register<ReplyOnhook>(OnReplyOnhook);
            network.Register<FinishOnhook>(OnFinishOnhook);
            network.Register<AddMonsterPet>(OnAddMonsterPet);
        }

        private void AddMonsterPet(MonsterPet pet)
        {
            Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "OnAddMonsterPet:" + pet.id);

            if (false == m_PlayerMonsterPets.ContainsKey(pet.id))
            {
                // The pet id doubles as the monster type index. A pet with no matching type is
                // skipped and is not registered with Game.player.
                MonsterType monsterType = Game.MonsterTypemgr.GetMonsterType(pet.id);
                if (monsterType == null)
                {
                    return;
                }
                MonsterPetData newData = new MonsterPetData(pet, monsterType);
                m_PlayerMonsterPets.Add(newData.m_id, newData);
                Game.player.AddMonsterPet(newData.m_id);
            }

        }

        public MonsterPetData FindMonsterPet(int id)
        {
            if (m_PlayerMonsterPets.ContainsKey(id))
                return m_PlayerMonsterPets[id];
            return null;
        }

        /// <summary>
        /// Returns a new list, so callers can change it without touching the stored pets.
        /// </summary>
        public List<MonsterPetData> Get_AllMonsterPet()
        {
            List<MonsterPetData> temppets = new List<MonsterPetData>();
            foreach (KeyValuePair<int, MonsterPetData> pet in m_PlayerMonsterPets)
            {
                temppets.Add(pet.Value);
            }
            return temppets;
        }

        public int GetCount()
        {
            return m_PlayerMonsterPets.Count;
        }

        private void OnAddMonsterPet(Connection conn, AddMonsterPet addpet)
        {
            MonsterPet pet = addpet.pet;
            AddMonsterPet(pet);
        }

        private void OnAddMonsterPetList(Connection conn, Beltefen.MonsterPetList petlist)
        {
            foreach (Beltefen.MonsterPet pet in petlist.pet)
            {
                AddMonsterPet(pet);
            }
            // Fires once per list, after every pet in it has been added or skipped.
            if (OnDataLoaded != null)
                OnDataLoaded();
        }

        private void OnFinishOnhook(Connection conn, FinishOnhook Finish)
        {
            Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "OnFinishOnhook:" + Finish.guid);
            // The 64-bit guid is cast to int to match the int pet id keys.
            MonsterPetData petData = FindMonsterPet((int)Finish.guid);

            if (onPetHookUpdate != null)
                onPetHookUpdate((int)Finish.guid);
        }

        private void OnReplyOnhook(Connection conn, ReplyOnhook reply)
        {
            Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "ReplyOnhook: " + reply.guid + ", state: " + reply.state);
            MonsterPetData petData = FindMonsterPet((int)reply.guid);

            if (onPetHookUpdate != null)
                onPetHookUpdate((int)reply.guid);
        }

        public delegate void DataLoadedHandler();
        public event DataLoadedHandler OnDataLoaded;

        public delegate void MonsterPetHookUpdateHandler(int PetId);
        public event MonsterPetHookUpdateHandler onPetHookUpdate;

    }
}

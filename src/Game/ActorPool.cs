/*
 * Builds and releases the battle-ground wrappers for monsters and player actors.
 * GetActorInBattleGround looks up the data for a guid, gets a model instance, stores its action,
 * bubble and impact components on a new ActorInBattleGround, and stamps it with a running sequence
 * number. ReclaimActorInBattleGround later returns monster models to monsters by showid and
 * destroys player models, so each wrapper goes back through the branch that matches its
 * m_IsMonster flag.
 */
using System;
using UnityEngine;
using Beltefen;
namespace Game
{
	public class ActorPool:MonoBehaviour
	{
		public GameObject m_PrefabServerPlaceIndicator;
		public GameObject m_BattleGround;
		/// <summary>
		/// Running sequence number. It is raised on every request, including requests that fail,
		/// and is copied onto the wrapper and its ActorAction.
		/// </summary>
		int m_Sn = 0;
		public void ActorPoolBuild()
		{				
		}
		
		ActorInBattleGround GetNew()
		{
			ActorInBattleGround newOne = new ActorInBattleGround();
			return newOne;
		}
		
		public ActorInBattleGround GetActorInBattleGround(bool isMonster, ulong guid)
		{
			m_Sn ++;
			ActorInBattleGround pActionInActorPool = GetNew();

			if(isMonster)
			{
				MonsterData data = monsters.FindActor(guid);
				if(data == null)
				{
					Game.GameLogError("can not find actor data for " + guid);
					return null;
				}

				// Dead monsters (hp_now of zero or below) get no wrapper, and the caller receives
				// null just as for missing data.
				if (data.hp_now <= 0) return null;
				
				GameObject pinst_ = monsters.GetMonsterModelInstance(data.showid);
				if(pinst_ == null)
				{
					Game.GameLogError("can not find actor data Resources for " + guid + "showid =" + data.showid);	
					return null;
				}
				
				pActionInActorPool.m_Actor =  pinst_;
				pActionInActorPool.m_Action = pinst_.GetComponent<ActorAction>();
				// ReclaimActorInBattleGround hands monster models back to monsters instead of
				// destroying them, so action and impact state are reset before the instance is
				// used.
				pActionInActorPool.m_Action.Reset();
				pActionInActorPool.m_Bubble = pinst_.GetComponent<ActorBubble>();
				pActionInActorPool.m_Impact = pinst_.GetComponent<ActorImpact>();
				pActionInActorPool.m_MonsterData = data;
				pActionInActorPool.m_IsMonster = true;
				pActionInActorPool.m_BattleSn = m_Sn;
				pActionInActorPool.m_Action.m_BattleSn = m_Sn;
				pActionInActorPool.m_Impact.Reset();
				
				pinst_.GetComponent<AudioSource>().volume = 0.5f;
			}else
			{
				ActorData data = actors.FindActor(guid);
				if(data == null)
				{
					ArenaActor arenaActor = arena.FindArenaData(guid);
					if(arenaActor != null)
					{
						// An arena opponent that is not in the actor list gets a new ActorData
						// that only has a name and a profession.
						data = new ActorData();
						data.profession = arenaActor.profession;
						data.name = staticactormgr.GetNameByProfession(arenaActor.profession);
					}else
					{
						Game.GameLogError("can not find actor data for " + guid);
					}
				}
				
				// Unlike the monster branch, missing data or a missing model does not return null;
				// the wrapper is still returned with m_Actor and its components unset.
				if(data != null)
				{
					GameObject pinst_ = staticactormgr.GetActorModelByProfession(data.profession);
					if(pinst_ != null)
					{
						// Appending the sequence number gives each instance a distinct name; for
						// example, m_Sn 7 turns a model named X into X_7.
						pinst_.name += "_" + m_Sn.ToString();
						pActionInActorPool.m_Actor =  pinst_;
						pActionInActorPool.m_Action = pinst_.GetComponent<ActorAction>();
						pActionInActorPool.m_Action.Reset();
						pActionInActorPool.m_Bubble = pinst_.GetComponent<ActorBubble>();
						pActionInActorPool.m_Impact = pinst_.GetComponent<ActorImpact>();
						pActionInActorPool.m_IsMonster = false;
						pActionInActorPool.m_BattleSn = m_Sn;
						pActionInActorPool.m_Action.m_BattleSn = m_Sn;
						pActionInActorPool.m_ActorData = data;
						
						ActorAppearance InstActorAppearance = pinst_.GetComponent<ActorAppearance>();
						InstActorAppearance.SetEquipmentShow(guid);
					}
				}
			}
			
			return pActionInActorPool;
		}
		public void ReclaimActorInBattleGround(ActorInBattleGround ToReclaim)
		{
			if(ToReclaim.m_IsMonster)
			{
				monsters.PutMonsterModelInstance(ToReclaim.m_MonsterData.showid,ToReclaim.m_Actor);
			}else
			{
				UnityEngine.Object.Destroy(ToReclaim.m_Actor);	
			}
		}
		// Use this for initialization
		void Awake ()
		{
		}
		// Update is called once per frame
		void Update ()
		{
		}
	}
}

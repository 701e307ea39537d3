/*
 * Keeps the player's heroes as ActorData objects in a dictionary keyed by hero guid, filled from
 * server packets and kept current by packet handlers that update the matching hero and then raise
 * OnActorDataChange so listeners can refresh. Init must run first: it registers the handlers on
 * Game.realNetwork and hooks the framework update, which forwards each frame to every stored
 * hero's onUpdate. Reset drops listeners and heroes but leaves that update hook attached. Other
 * code reads the heroes through the lookups here and asks the skill-rotation helpers which skill a
 * hero uses at a given battle position.
 */
using System.Collections.Generic;
using System;
using System.Runtime.InteropServices;
using UnityEngine;
using dorvaVik;
using dorvaVik.Framework;
using dorvaVik.Network;
using dorvaVik.Network.Manager;

using Beltefen;
using DarkTonic.MasterAudio;

using Trigger;
using Trigger_Action;
using Trigger_Condition;
using Trigger_Common;


namespace Game
{
	/// <summary>
	/// Owns hero data for the session; callers share it through Game.actors, and handlers here
	/// assume the heroes they touch were loaded earlier by a list or add packet.
	/// </summary>
	public class ActorManager : IManager
	{
		/// <summary>
		/// How value and oldValue read depends on the type: LEVEL passes the new level and
		/// m_lastLevel, EXP and FIGHT_VALUE pass new and old values, ONHOOK_REPLY passes new and
		/// old state as ints, and SKILL_DATA, EQUIP_BUILD and ONHOOK_FINISH pass zeros.
		/// </summary>
		public delegate void ActorDataChangeHandler(ulong guid,ACTOR_DATA_CHANGE_TYPE type,int value,int oldValue);
		public enum ACTOR_DATA_CHANGE_TYPE{
			LEVEL,
			EXP,
			ONHOOK_REPLY,
			ONHOOK_FINISH,
			GATHER_DATA,
			BATTLE_DATA,
			SKILL_DATA,
			FIGHT_VALUE,
			EQUIP_BUILD,
			SCENE,
			SOUL_LIST_INDEX,
		}
		
		
		/// <summary>
		/// Raised after the hero's fields are written, so a listener reading the ActorData sees the
		/// new values.
		/// </summary>
		public event ActorDataChangeHandler				OnActorDataChange;
		public delegate void ActorItemActionHandler(ulong guid,int cfgindex);
		/// <summary>
		/// Raised for every item-use reply before its result code is checked, so it also fires when
		/// the use failed.
		/// </summary>
		public event ActorItemActionHandler				OnActorItemAction;
		
		public delegate void DataLoadedHandler();
		/// <summary>
		/// Raised only when a single hero arrives by AddActor, not after the full hero list is
		/// loaded.
		/// </summary>
		public event DataLoadedHandler					OnDataLoaded;

		
		/// <summary>
		/// Entries are added by the list and add handlers and removed only by Reset; heroes of more
		/// than one owner can sit here, since each ActorData records its owner guid.
		/// </summary>
		Dictionary<ulong, ActorData> m_PlayerActors;

		public ActorManager ()
		{
			m_PlayerActors = new Dictionary<ulong, ActorData>();
		}


		/// <summary>
		/// Returns null for an unknown guid; several callers here use the result without checking,
		/// so those packets must refer to a loaded hero.
		/// </summary>
		public ActorData FindActor (ulong guid)
		{		
			if (m_PlayerActors.ContainsKey(guid)) {
				return m_PlayerActors[guid];
			}
			return null;
		}

		/// <summary>
		/// Returns the first hero with that profession in dictionary enumeration order, which is
		/// not a defined order, so with several matches any one may come back; owners are not
		/// filtered, and null means none.
		/// </summary>
		public ActorData FindActorByPro (Beltefen.Class profession )
		{		
			foreach( KeyValuePair<ulong, ActorData> T in m_PlayerActors)
			{
				if(T.Value.profession == profession)
				{
					return T.Value;
				}
			}
			return null;
		}
		
		
		/// <summary>
		/// Unlike the other lookups this one only matches heroes whose owner guid equals
		/// Game.player.Guid.
		/// </summary>
		public ActorData FindActor (int joinID)
		{		
			foreach( KeyValuePair<ulong, ActorData> T in m_PlayerActors)
			{
				if(T.Value.joinID == joinID && T.Value.m_OwnerPlayerGuid == Game.player.Guid )
				{
					return T.Value;
				}
			}
			return null;
		}
		
		
		/// <summary>
		/// Returns the guid of the first hero found in that state, or 0 when none is; a hero whose
		/// guid is 0 could not be told apart from no match.
		/// </summary>
		public ulong FindActor ( Beltefen.State state)
		{		
			foreach( KeyValuePair<ulong, ActorData> T in m_PlayerActors)
			{
				if(T.Value.state == state)
				{
					return T.Key;
				}
			}
			return 0;
		}
		

		public void PostInit ()
		{
		}

		/// <summary>
		/// The listeners and the loaded heroes are dropped (a relogin loads its own); the update hook stays in place.
		/// </summary>
		public void Reset ()
		{
			// Assigning null drops every subscriber at once, so listeners have to subscribe again
			// after a Reset.
			OnActorDataChange = null;
			OnActorItemAction = null;
			OnDataLoaded = null;
			m_PlayerActors.Clear();
		}
		
		/// <summary>
		/// Each call adds another onUpdate subscription and Reset never removes it, so heroes would
		/// be ticked once per call made.
		/// </summary>
		public void Init ()
		{
			RegisterPacket (Game.realNetwork);
			Game.framework.onUpdate += onUpdate;
		}
		
		private void onUpdate ()
		{
			// The dictionary must not gain or lose entries from inside an ActorData.onUpdate,
			// because changing it during this foreach throws InvalidOperationException.
			foreach (KeyValuePair<ulong, ActorData> pair in m_PlayerActors) {
				pair.Value.onUpdate ();
			}
		}
		
		/// <summary>
		/// Binds each packet type to the handler that receives the connection and the decoded
		/// packet.
		/// </summary>
		public void RegisterPacket (INetwork network)
		{
			network.Register<PlayerActorsList> (OnPlayerActors);
			network.Register<AddActor> (OnAddPlayerActors);
			network.Register<ActorLevelUp> (OnActorLevelUp);
			network.Register<ActorExpUp> (OnActorExpUp);
			network.Register<MedicOptionSetting> (OnActorUseMedicSetting);		
			network.Register<BattleActorPropertyChange> (OnActorPropertyChange);	
			network.Register<MedicOptionSettingReply> (OnMedicOptionSettingReply);
			network.Register<ActorFightValueUpdate>(OnActorFightValueChanged);
			
			network.Register<UseItemReply>(OnUseItemReply);
			network.Register<ActorSkillLevelUp>(OnActorSkillLevelUp);
			network.Register<ActorSkills>(OnActorSkills);
			
			network.Register<EquipBuildUpdate>(OnActorEquipBuildUpdate);
			network.Register<ActiveEquipBuild>(OnActorEquipBuildActive);
			network.Register<UpdateSettingActorSkillSet>(OnUpdateSettingActorSkillSet);		
		}
		
		
		/// <summary>
		/// Replaces the hero's equipment build data, then notifies with EQUIP_BUILD and zero
		/// values.
		/// </summary>
		private void OnActorEquipBuildUpdate (dorvaVik.Network.Connection conn, EquipBuildUpdate ebu)
		{
			ActorData ActorInfo = FindActor(ebu.actor_guid);
			ActorInfo.UpdataEquipBuildData(ebu.equipbuild);	
			if (OnActorDataChange != null) {
				OnActorDataChange(ebu.actor_guid,ACTOR_DATA_CHANGE_TYPE.EQUIP_BUILD,0,0);
			}	

		}
		
		/// <summary>
		/// Stores which build number is active; it reuses the EQUIP_BUILD change type, so listeners
		/// cannot tell activation from a data update by type alone.
		/// </summary>
		private void OnActorEquipBuildActive (dorvaVik.Network.Connection conn, ActiveEquipBuild ea)
		{
			ActorData ActorInfo = FindActor(ea.actor_guid);
			ActorInfo.m_ActiveEquipBuildNum = ea.buildnum;
						
			if (OnActorDataChange != null) {
				OnActorDataChange(ea.actor_guid,ACTOR_DATA_CHANGE_TYPE.EQUIP_BUILD,0,0);
			}
		}
		
		/// <summary>
		/// Copies the new level and experience onto every setting slot and learned skill whose
		/// skill group id matches; an unknown hero guid is ignored and raises no event.
		/// </summary>
		private void OnActorSkillLevelUp (dorvaVik.Network.Connection conn, ActorSkillLevelUp skillUp)
		{
				
			ActorData ActorInfo = FindActor(skillUp.guid);
			if(ActorInfo != null)
			{
				// Assumes m_SettingSkills has at least three entries.
				for(int i =0;i<3;++i)
				{
					if(ActorInfo.m_SettingSkills[i].skillgroupid == skillUp.skillid)
					{
						ActorInfo.m_SettingSkills[i].skilllevel = skillUp.level;
						ActorInfo.m_SettingSkills[i].exp = skillUp.exp;
					}
				}
				
				// Assigning through Value reaches the stored object only because ActorSkill is a
				// class; with a struct this assignment would not be allowed.
				foreach(KeyValuePair<int, ActorSkill> actorSkill in ActorInfo.m_LearnSkills)
				{
					if(actorSkill.Value.skillgroupid == skillUp.skillid)
					{
						actorSkill.Value.skilllevel = skillUp.level;
						actorSkill.Value.exp = skillUp.exp;		
					}
				}
												
				if (OnActorDataChange != null) {
					OnActorDataChange(ActorInfo.guid,ACTOR_DATA_CHANGE_TYPE.SKILL_DATA,0,0);
				}
				
			}
	
		}
		
		/// <summary>
		/// Rebuilds both skill lists from scratch through AddSkill; for example a packet of [101,
		/// -1, 205] leaves the hero with skills 101 and 205.
		/// </summary>
		private void OnActorSkills (dorvaVik.Network.Connection conn, ActorSkills skills)
		{
			
			ActorData ActorInfo = FindActor(skills.actor_guid);
			if(ActorInfo != null)
			{
				ActorInfo.m_Skills.Clear();
				ActorInfo.m_ActiveSkills.Clear();
				foreach(int item in skills.skills)
				{
					// -1 marks an empty slot and is skipped.
					if(item == -1)
					{
						continue;
					}
					
					ActorInfo.AddSkill(item);
				}
				
				
				
				if (OnActorDataChange != null) {
					OnActorDataChange(ActorInfo.guid,ACTOR_DATA_CHANGE_TYPE.SKILL_DATA,0,0);
				}
				
			}
	
		}
		

		/// <summary>
		/// Applies the medic option setting to a loaded hero; unknown guids are ignored.
		/// </summary>
		private void OnActorUseMedicSetting (Connection conn, MedicOptionSetting MedicSetting)
		{
			Game.GameLog (DEBUG_LOG_MODULE.UNKNOWN, "====OnActorUseMedicSetting g:" + MedicSetting.guid);
			
			ActorData actor = FindActor (MedicSetting.guid);
			if (actor != null) {
				actor.SetUseMedicOption(MedicSetting.Setting);
			}
			
		}
		/// <summary>
		/// The change event is raised even when the hero is unknown; oldValue then falls back to 0.
		/// </summary>
		private void OnActorLevelUp (Connection conn, ActorLevelUp LevelUp)
		{
			Game.GameLog (DEBUG_LOG_MODULE.UNKNOWN, "====OnActorLevelUp g:" + LevelUp.guid + " l:" + LevelUp.level + " e:" + LevelUp.exp);
			
			ActorData actor = FindActor (LevelUp.guid);
			if (actor != null) {
				
				// Called with the level held before this packet is applied.
				actor.UpdateLearnSkill(actor.level);
				
				Game.player.SendSkillRequest();
				
				// Captured before the overwrite so the level-up tip gets the level the hero came
				// from.
				int oldlv = actor.level;
				actor.level = LevelUp.level;
				actor.exp = LevelUp.exp;
				// Run after level and exp are set so the recalculated properties use the new
				// level.
				actor.CalculateNakedProperty();
				
				Game.player.m_SceneTriggerManager.PushNotifyMessage(UI_NAME.GUIDER_LVUP_TIPS,oldlv,LevelUp.guid);
			}
			if (OnActorDataChange != null) {
				// oldValue comes from m_lastLevel on the ActorData, not from the local oldlv.
				OnActorDataChange(LevelUp.guid,ACTOR_DATA_CHANGE_TYPE.LEVEL,LevelUp.level,actor != null ? actor.m_lastLevel : 0);
			}			
		}
		
		/// <summary>
		/// Returns with no event for an unknown hero; otherwise updates the skill tree, plays the
		/// UI sound and asks the server for skills again before notifying.
		/// </summary>
		private void OnUpdateSettingActorSkillSet (dorvaVik.Network.Connection conn, UpdateSettingActorSkillSet skills)
		{
						
			ActorData actor = FindActor (skills.guid);
			if(actor == null)
			{	
				return;
			}
			actor.UpdataSkillTree(skills.setting_actorskills);
			MasterAudio.PlaySound("UI_SkillSet");
			Game.player.SendSkillRequest();
			if (OnActorDataChange != null)
			{
				OnActorDataChange(actor.guid, ACTOR_DATA_CHANGE_TYPE.SKILL_DATA, 0, 0);
			}
		}
		
		/// <summary>
		/// Example: a hero at 120 exp receiving 150 raises EXP with value 150 and oldValue 120; for
		/// an unknown hero the event still fires with oldValue 0.
		/// </summary>
		private void OnActorExpUp (Connection conn, ActorExpUp ExpUp)
		{
			Game.GameLog (DEBUG_LOG_MODULE.UNKNOWN, "====OnActorExpUp g:" + ExpUp.guid + " e:" + ExpUp.exp);
			int oldexp = 0;
			
			ActorData actor = FindActor (ExpUp.guid);
			if (actor != null) {
				oldexp = actor.exp;
				actor.exp = ExpUp.exp;
			}
			
			if (OnActorDataChange != null) {
				OnActorDataChange(ExpUp.guid,ACTOR_DATA_CHANGE_TYPE.EXP,ExpUp.exp,oldexp);
			}	
		}
		
		
		/// <summary>
		/// Loads the full hero list, stamping each hero with the list's owner guid; no change or
		/// loaded event is raised here.
		/// </summary>
		private void OnPlayerActors (Connection conn, PlayerActorsList ActorsList)
		{
			Game.GameLog (DEBUG_LOG_MODULE.UNKNOWN, "=================OnPlayerActors");
			foreach (Actor Actor in ActorsList.actors) {
				ActorData actorData = new ActorData (Actor);
				
				actorData.m_OwnerPlayerGuid = ActorsList.guid;
				
				// When a guid is already stored the existing entry stays and the freshly built one
				// is dropped.
				if (!m_PlayerActors.ContainsKey (actorData.guid)) {
					m_PlayerActors.Add (actorData.guid, actorData);
				}
				Game.GameLog (DEBUG_LOG_MODULE.UNKNOWN, "add player actor: " + actorData.guid + " " + actorData.name);
			}
			
		}
		
		
		/// <summary>
		/// A packet with a null actor is ignored; otherwise the hero is stored, registered with
		/// Game.player and counted, then OnDataLoaded fires.
		/// </summary>
		private void OnAddPlayerActors (Connection conn, AddActor PlayerActor)
		{
			Game.GameLog (DEBUG_LOG_MODULE.UNKNOWN, "=================OnOnAddPlayerActors");
			if (PlayerActor.actor != null) {
				ActorData actorData = new ActorData (PlayerActor.actor);

                actorData.m_OwnerPlayerGuid = PlayerActor.owner_guid;
				
				if (!m_PlayerActors.ContainsKey (actorData.guid)) 
				{
					m_PlayerActors.Add (actorData.guid, actorData);
				}
				
				// Runs even when the guid was already stored, so Game.player hears of the hero
				// either way.
				Game.player.AddActor(actorData.guid);
				
				Game.GameLog (DEBUG_LOG_MODULE.UNKNOWN, "add player actor: " + actorData.guid + " " + actorData.name);	
				
				Game.player.UpdateActorCount(actorData.guid);
				if(OnDataLoaded != null)
				{
					OnDataLoaded();
				}	
			}
		}
		
		/// <summary>
		/// Counts every stored hero, whatever its owner.
		/// </summary>
		public int GetActorsCount()
		{
			return m_PlayerActors.Count;
		}
		
		private void OnMedicOptionSettingReply (Connection conn, MedicOptionSettingReply reply)
		{
			// Only these three result codes produce a notification; any other reply is ignored.
			switch(reply.ret)
			{
				case Result.E_MEDIC_BUFF_NOHP:
					
					string nameBuff = "BUFF药水不能设置HP药水";  
                    Global.GetMainUi().SendNotifyMessage(nameBuff);
					
					break;
				case Result.E_MEDIC_BUFF_NEEDCOMBAT:
					string nameCombat = "战斗药槽必须设置战斗药水";
					Global.GetMainUi().SendNotifyMessage(nameCombat);
					break;
				case Result.E_MEDIC_BUFF_NEEDTACTICS:
					string nameTactics = "战术药槽必须设置战斗药水";
					Global.GetMainUi().SendNotifyMessage(nameTactics);
					break;
			}
		}
		
		/// <summary>
		/// Shows feedback for an item-use reply; on success the item's config data decides what
		/// happens next.
		/// </summary>
		private void OnUseItemReply (Connection conn, UseItemReply reply)
		{
			if(OnActorItemAction != null)
			{
				OnActorItemAction(reply.actor_guid,reply.cfgindex);
			}
			
			switch(reply.ret)
			{
				case Result.S_OK:
					
					MainSceneManager msm1 = Camera.main.GetComponent<MainSceneManager>();
		
	                ItemData idata = Game.itemmgr.GetItemData(reply.cfgindex);
	                // Unknown config index: no feedback on success.
	                if (idata == null)
	                {
	                    break;
	                }
	                
	                // Potions and skill books both notify with the hero's name and the item's name
	                // and report one unit consumed; boxes only close the waiting panel; other item
	                // types do nothing.
	                if (idata.type == "potion")
	                {	                    
	                    ActorData actor = FindActor(reply.actor_guid);
	                    if(actor == null)
	                    {
	                        break;
	                    }
	                    
	                    string name1 = actor.name + "使用了药水[" + idata.name + "]";
	                    Global.GetMainUi().SendNotifyMessage(name1);
	
	                    Game.GAConsumeItem(idata.name, idata.type, 1, idata.shotDescription);
	                }
	                else if (("skill_book").CompareTo(idata.type) == 0)
	                {
	                    ActorData actor = FindActor(reply.actor_guid);
	                    if (actor == null)
	                    {
	                        break;
	                    }

	                    string name2 = actor.name + "使用了技能书[" + idata.name + "]";
	                    Global.GetMainUi().SendNotifyMessage(name2);

	                    Game.GAConsumeItem(idata.name, idata.type, 1, idata.shotDescription);
	                }
	                else if (("box").CompareTo(idata.type) == 0)
	                {
	                    Global.GetUiManager().ClosePanel(UI_NAME.WAITING_PANEL);
	                }
	                break;
				// Each failure code below shows its own fixed notification; unlisted codes are
				// ignored.
				case Result.E_ACTOR_NOT_EXIST:
					string str = "角色不存在！";
					MainSceneManager msm = Camera.main.GetComponent<MainSceneManager>();
                    Global.GetMainUi().SendNotifyMessage(str);
					break;
				case Result.E_ACTOR_NO_BATTLE:
					string str2 = "角色不在战斗中！";
					MainSceneManager msm2 = Camera.main.GetComponent<MainSceneManager>();
                    Global.GetMainUi().SendNotifyMessage(str2);
					break;
				case Result.E_ITEM_NOT_EXIST:
					string str3 = "物品不存在！";
					MainSceneManager msm3 = Camera.main.GetComponent<MainSceneManager>();
                    Global.GetMainUi().SendNotifyMessage(str3);
					break;
				case Result.E_ITEM_NOT_ENOUGH:
					string str4 = "物品不足！";
					MainSceneManager msm4 = Camera.main.GetComponent<MainSceneManager>();
                    Global.GetMainUi().SendNotifyMessage(str4);
					break;
				case Result.E_ACTOR_IS_DEAD:
					string str5 = "英雄死亡,无法用药！";
					MainSceneManager msm5 = Camera.main.GetComponent<MainSceneManager>();
                    Global.GetMainUi().SendNotifyMessage(str5);
					break;
				case Result.E_LEVEL_IS_NOT_ENOUGH:
					string str6 = "角色等级不足,无法用药！";
					MainSceneManager msm6 = Camera.main.GetComponent<MainSceneManager>();
                    Global.GetMainUi().SendNotifyMessage(str6);
					break;
				default:
					break;
			}
		}
		
		private void OnActorPropertyChange(Connection conn, BattleActorPropertyChange PlayerActor)
		{
			// The battle flag is passed on, and SetPropertyChange decides from it whether to apply
			// anything.
			SetPropertyChange(PlayerActor.actor_guid, PlayerActor.changes,PlayerActor.is_battle_change);
		}
		
		/// <summary>
		/// Maps a profession to a head image name; any other value gives "no_head".
		/// </summary>
		public string GetHeadByProfession(Class profession)
		{
			switch(profession)
			{
				case Class.Barbarian:
					return "bar_head";
				case Class.Sorceress:
					return "sor_head";
				case Class.Monk:
					return "mon_head";
				case Class.Hunter:
					return "hun_head";
				default:
					return "no_head";
					
			}
		}

		/// <summary>
		/// Changes are applied only when isinbattle is 0, in list order; battle-time changes and
		/// unknown heroes leave stored data untouched.
		/// </summary>
		public void SetPropertyChange(ulong guid, List<PropertyChange> changes,int isinbattle)
		{
			if(isinbattle == 0)
			{
				ActorData actor = FindActor(guid);
				if (actor != null) {
					foreach(PropertyChange change in changes)
					{
						actor.SetProperty(change.type, change.value);
					}
				}
			}
		}
		
		
		/// <summary>
		/// Picks the skill for a position in a six-step rotation: with two active skills [11, 22],
		/// positions 0, 1, 3 and 4 give the normal attack, 2 gives 22 and 5 gives 11. The hero must
		/// exist.
		/// </summary>
		public bool GetNextActiveSkill (ulong guid,int nowSkillId,int skillIndex, out float interval, out int skillId)
		{
			ActorData actor = FindActor(guid);
			
			// Every successful path keeps this interval of 2; only the fall-through case resets it
			// to 0.
			interval = 2;
			
			if (actor.m_ActiveSkills.Count == 2)
			{
				if(skillIndex == 0 || skillIndex == 1 || skillIndex == 3 || skillIndex == 4 )
				{
					skillId = actor.m_NormalAttackSkill;
					return true;
				}
				else if(skillIndex == 2)
				{
					skillId = actor.m_ActiveSkills[1];
				}
				else if(skillIndex == 5)
				{
					skillId = actor.m_ActiveSkills[0];
				}
				else
				{
					// Positions outside 0 to 5 fail only when the hero has two active skills.
					skillId = -1;
					return false;
				}
				
				return true;	
			}
			else if (actor.m_ActiveSkills.Count == 1)
			{
				if(skillIndex == 0 || skillIndex == 1 || skillIndex == 3 || skillIndex == 4 || skillIndex == 2)
				{
					skillId = actor.m_NormalAttackSkill;
					return true;
                }
                else
                {
                    // Any position outside 0 to 4, including 5, negatives or larger numbers,
                    // yields the single active skill.
                    skillId = actor.m_ActiveSkills[0];
                    return true;
                }
			}
			else if (actor.m_ActiveSkills.Count == 0) 
			{
				skillId = actor.m_NormalAttackSkill;
				return true;
			}
			else
			{
				// More than two active skills is not handled and reports failure.
				interval = 0;
				skillId = -1;
				return false;
			}
		}
		
		/// <summary>
		/// Reads the active skill at slotIndex directly: with two skills slot 1 returns the second
		/// and slot 2 returns false with -1; a negative slot passes the check and makes the list
		/// indexer throw.
		/// </summary>
		public bool GetCurrentActiveSkill(ulong guid, int slotIndex, out float interval, out int skillId) 
		{
			ActorData actor = FindActor(guid);

			interval = 2;

			if (slotIndex < actor.m_ActiveSkills.Count) {
				skillId = actor.m_ActiveSkills[slotIndex];
				return true;
			}

            skillId = -1;

			return false;

		}
		
		/// <summary>
		/// Turns an on-hook result code into a notification; success also shows a message and
		/// unknown codes show nothing.
		/// </summary>
		private void OnReplyOnhookError(Connection conn, ReplyOnhookError error)
		{
			switch(error.succeed)
			{
				case Beltefen.Result.E_ONHOOK_NOACTOR:
			
					string name1 = "没有找到挂机角色";
					Global.GetMainUi().SendNotifyMessage(name1);
		
					break;
				case Beltefen.Result.E_ONHOOK_NOSCENE:
					string name2 = "请选择正确场景";
					Global.GetMainUi().SendNotifyMessage(name2);
					break;
				case Beltefen.Result.E_ONHOOK_OTHERACTOR_BUSY:
					string name3 = "其他角色正在另外的场景战斗";
					Global.GetMainUi().SendNotifyMessage(name3);
					break;
				
		
				case Beltefen.Result.E_ONHOOK_ACTOR_BUSY:
					string name4 = "队伍中有角色正在挂机或战斗,请停止其挂机";
					Global.GetMainUi().SendNotifyMessage(name4);
					break;
		
				case Beltefen.Result.E_ONHOOK_NOINVADE:
					string name5 = "你选择的场景不是入侵状态，无法入侵";
					Global.GetMainUi().SendNotifyMessage(name5);
					break;
		
				case Beltefen.Result.E_ONHOOK_NOCAPTURE:
					string name6 = "你选择的场景不是占领状态，无法挂机";
					Global.GetMainUi().SendNotifyMessage(name6);
					break;
				case Beltefen.Result.E_ONHOOK_DATAERROR:
					string name7 = "请求数据不存在";
					Global.GetMainUi().SendNotifyMessage(name7);
					break;
				case Beltefen.Result.E_ONHOOK_GROUNDFULL:
					string name8 = "所有场景都在战斗,没有空闲战场";
					Global.GetMainUi().SendNotifyMessage(name8);
					break;
				case Beltefen.Result.E_ONHOOK_OTHERDIFSMITH:
					string name9 = "有角色正在打造其他物品";
					Global.GetMainUi().SendNotifyMessage(name9);
					break;
				case Beltefen.Result.E_ONHOOK_NOMATERIAL:
					string name10 = "材料不足";
					Global.GetMainUi().SendNotifyMessage(name10);
					break;
				// 成功
				case Beltefen.Result.S_OK:
						
					string name14 = "成功";
					Global.GetMainUi().SendNotifyMessage(name14);
					break;
				default:
					
					break;
			}
		}
		
		/// <summary>
		/// Stores the server's state on the hero and reports new and old state as ints; the hero
		/// must exist.
		/// </summary>
		private void OnReplyOnhook (Connection conn, ReplyOnhook reply)
		{
			Game.GameLog (DEBUG_LOG_MODULE.UNKNOWN, "ReplyOnhook: " + reply.guid + ", state: " + reply.state);
			
			ActorData actorData = Game.actors.FindActor(reply.guid);
			int oldstate = (int)actorData.state;
			actorData.state = reply.state;
						
			if(OnActorDataChange != null)
			{
				OnActorDataChange(reply.guid,ActorManager.ACTOR_DATA_CHANGE_TYPE.ONHOOK_REPLY,(int)reply.state,oldstate);
			}	
		}
		
		private void OnActorFightValueChanged (Connection conn, ActorFightValueUpdate reply)
		{
			Game.GameLog (DEBUG_LOG_MODULE.UNKNOWN, "ActorFightValueUpdate: " + reply.actor_guid + ", value: " + reply.fight_value);
			
			ActorData actorData = Game.actors.FindActor(reply.actor_guid);
			// The difference is taken before the stored value is overwritten; for example 1200 to
			// 1350 gives +150.
			int diffvalue = reply.fight_value-actorData.fight_value;
			int oldvalue = actorData.fight_value;
			actorData.fight_value = reply.fight_value;
			
			 
			// For newbie content 0, gains get green text with a plus sign, while zero or losses
			// get red text and the bare number.
			if(Game.player.CheckNewbieContent(0) == true)
			{		
				MainSceneManager msm = Camera.main.GetComponent<MainSceneManager>();
				
				Color color = Color.red;
				string name = string.Empty;
				if(diffvalue > 0)
				{
					color = Color.green;
					name = actorData.name+"战斗力："+"+"+diffvalue.ToString();
				}
				else
				{
					color = Color.red;
					name = actorData.name+"战斗力："+diffvalue.ToString();
				}
			}
			if(OnActorDataChange != null)
			{
				OnActorDataChange(reply.actor_guid,ActorManager.ACTOR_DATA_CHANGE_TYPE.FIGHT_VALUE,reply.fight_value,oldvalue);
			}	
		}
		
		
		/// <summary>
		/// Puts the hero back to REST and notifies with ONHOOK_FINISH; the hero must exist.
		/// </summary>
		private void OnFinishOnhook (Connection conn, FinishOnhook Finish)
		{
			Game.GameLog (DEBUG_LOG_MODULE.UNKNOWN, "OnFinishOnhook:"+Finish.guid);
			ActorData actorData = Game.actors.FindActor(Finish.guid);
			actorData.state = Beltefen.State.REST;
	
			if(OnActorDataChange != null)
			{
				OnActorDataChange(Finish.guid,ActorManager.ACTOR_DATA_CHANGE_TYPE.ONHOOK_FINISH,0,0);
			}	
		}
	}
	
	
	/// <summary>
	/// Pairs one ulong id, either a guid or a config id as the field name says, with a count.
	/// </summary>
	public class ItemCountHelper
	{
		public ulong guidorconfigid;
		public int count;
	}
	
}

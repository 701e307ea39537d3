// Stand-in for the game's server: heroes (skills, skill slots, medicine options, equipment builds) and formations.

using System.Collections.Generic;

namespace GameServer
{
	using Beltefen;

	public static class Actors
	{
		public static void Register()
		{
			Server.On<RequestActorSkill>((s, m) =>
			{
				Actor a = s.P.FindActor(m.actor_guid);
				if (a != null)
					SendSkills(s, a);
				else
					s.Send(new ActorSkills { actor_guid = m.actor_guid });
			});
			Server.On<SetSkill>(OnSetSkill);
			Server.On<UnSetSkill>(OnUnSetSkill);
			Server.On<MedicOptionSetting>(OnMedic);
			Server.On<ActiveEquipBuild>((s, m) =>
			{
				Actor a = s.P.FindActor(m.actor_guid);
				if (a == null || m.buildnum < 0 || m.buildnum >= 4)
					return;
				a.active_equip_buildnum = m.buildnum;
				s.Send(new ActiveEquipBuild { actor_guid = a.guid, buildnum = a.active_equip_buildnum });
			});
			Server.On<SaveCommonFormation>((s, m) =>
			{
				s.P.Team.Clear();
				foreach (ulong g in m.commonactors)
					if (s.P.FindActor(g) != null && !s.P.Team.Contains(g))
						s.P.Team.Add(g);
				CommonFormationUpdate u = new CommonFormationUpdate();
				u.commonactors.AddRange(s.P.Team);
				s.Send(u);
			});
			Server.On<SaveOtherFormation>((s, m) =>
			{
				if (m.formationinfo == null)
					return;
				s.P.Formations[m.formationinfo.formation_type] = m.formationinfo;
				FormationListUpdate u = new FormationListUpdate();
				u.formation_list.Add(m.formationinfo);
				s.Send(u);
			});
			Server.On<FormationRequest>((s, m) =>
			{
				FormationListUpdate u = new FormationListUpdate();
				u.formation_list.AddRange(s.P.Formations.Values);
				s.Send(u);
			});
		}

		public static void SendSkills(Session s, Actor a)
		{
			ActorSkills msg = new ActorSkills { actor_guid = a.guid };
			msg.skills.AddRange(World.ActorSkillIds(a));
			s.Send(msg);
		}

		/// <summary>True when the hero knows skill group or its class learns it at or below the hero's level (t_actor_skill_release; level -1 rows unlock by scene, not here).</summary>
		static bool Learned(Actor a, int group)
		{
			if (a.learn_actorskills.skills.Exists(x => x.skillgroupid == group))
				return true;
			foreach (Dictionary<string, string> r in Tables.Get("t_actor_skill_release"))
				if (Tables.Int(r, "profession", -1) == (int)a.profession && Tables.Int(r, "skillgroupid", -2) == group
					&& Tables.Int(r, "level", -1) >= 0 && Tables.Int(r, "level", -1) <= a.level)
				{
					a.learn_actorskills.skills.Add(new ActorSkill { skillgroupid = group, skilllevel = 1 });
					return true;
				}
			return false;
		}

		static void SendSkillSet(Session s, Actor a)
		{
			s.Send(new UpdateSettingActorSkillSet { guid = a.guid, setting_actorskills = a.setting_actorskills });
		}

		static void OnSetSkill(Session s, SetSkill m)
		{
			Actor a = s.P.FindActor(m.actor_guid);
			Result r = Result.S_OK;
			if (a == null)
				r = Result.E_ACTOR_NOT_EXIST;
			else if (m.skill_index < 0 || m.skill_index >= 3)
				r = Result.E_SKILL_NO_EXIST;
			else if (!Learned(a, m.skill_groupid))
				r = Result.E_SKILL_NO_LEARN;
			else
			{
				for (int i = 0; i < 3; i++)
					if (i != m.skill_index && a.setting_actorskills.skills[i].skillgroupid == m.skill_groupid)
						r = Result.E_SKILL_NO_SETSAMESKILL;
			}
			if (r != Result.S_OK)
			{
				s.Op(r, LogicOpType.CommonOp, ItemOpType.Default);
				return;
			}
			ActorSkill learned = a.learn_actorskills.skills.Find(x => x.skillgroupid == m.skill_groupid);
			ActorSkill slot = a.setting_actorskills.skills[m.skill_index];
			slot.skillgroupid = m.skill_groupid;
			slot.skilllevel = learned != null ? learned.skilllevel : System.Math.Max(1, m.skill_level);
			slot.exp = learned != null ? learned.exp : 0;
			SendSkillSet(s, a);
		}

		static void OnUnSetSkill(Session s, UnSetSkill m)
		{
			Actor a = s.P.FindActor(m.actor_guid);
			if (a == null || m.skill_index < 0 || m.skill_index >= 3)
			{
				s.Op(Result.E_SKILL_NO_EXIST, LogicOpType.CommonOp, ItemOpType.Default);
				return;
			}
			ActorSkill slot = a.setting_actorskills.skills[m.skill_index];
			slot.skillgroupid = -1;
			slot.skilllevel = 0;
			slot.exp = 0;
			SendSkillSet(s, a);
		}

		/// <summary>A skill book: +1 level of skill group on the hero (learned list and slots), ActorSkillLevelUp.</summary>
		public static void RaiseSkill(Session s, Actor a, int group)
		{
			int level = 1;
			foreach (ActorSkill x in a.learn_actorskills.skills)
				if (x.skillgroupid == group)
					level = ++x.skilllevel;
			foreach (ActorSkill x in a.setting_actorskills.skills)
				if (x.skillgroupid == group)
					x.skilllevel = level;
			s.Send(new ActorSkillLevelUp { guid = a.guid, skillid = group, level = level, exp = 0 });
		}

		/// <summary>
		/// Medicine slots in MedicOptionEnum order (0 HP, 1 combat, 2 tactics): a set item must be of potion class
		/// 1, 2, 3 respectively (t_item.class), else MedicOptionSettingReply with the client's error; ok: echo.
		/// </summary>
		static void OnMedic(Session s, MedicOptionSetting m)
		{
			if (s.P.FindActor(m.guid) == null)
				return;
			for (int i = 0; i < m.Setting.Count && i < 3; i++)
			{
				Dictionary<string, string> row = m.Setting[i].config_id > 0 ? Tables.Row("t_item", "id", m.Setting[i].config_id) : null;
				if (row == null)
					continue;
				int cls = Tables.Int(row, "class", 0);
				Result r = i == 0 && cls != 1 ? Result.E_MEDIC_BUFF_NOHP
					: i == 1 && cls != 2 ? Result.E_MEDIC_BUFF_NEEDCOMBAT
					: i == 2 && cls != 3 ? Result.E_MEDIC_BUFF_NEEDTACTICS : Result.S_OK;
				if (r != Result.S_OK)
				{
					s.Send(new MedicOptionSettingReply { ret = r });
					return;
				}
			}
			s.P.Medic[m.guid] = new List<UseMedicOption>(m.Setting);
			s.Send(m);
		}
	}
}

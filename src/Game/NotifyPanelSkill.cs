/*
 * Popup announcing a skill learned by an actor. SetSkill finds the actor by guid and the skill by
 * id, then shows icon, name and description and queues a sound for OnEnable. OnSkillSlotClicked
 * opens the skill tips panel using the stored skill id and the actor's profession. OnEnable and
 * OnDisable raise and lower the main UI's m_MuteNotify flag.
 */
using System;
using UnityEngine;

namespace Game
{
	public class NotifyPanelSkill : MonoBehaviour
	{
		public delegate void ClickCallBack(GameObject dialog);
		private ClickCallBack m_OnClicked = null;

		public UILabel m_Name_;
		public UISprite m_SkillIcon;
		public UILabel m_ClickIcon;

		public ParticleSystem m_Particle;

		private UInt64 m_guid;

		private int m_ConfigId;
		/// <summary>
		/// Copied from the actor in SetSkill and passed to the tips panel.
		/// </summary>
		private Beltefen.Class m_Profession;

		private string m_Sound;

		void Awake()
		{
		}

		// Use this for initialization
		void Start()
		{
		}
		// Update is called once per frame
		void Update()
		{
		}

		void OnEnable()
		{
			if (!string.IsNullOrEmpty(m_Sound))
			{
				DarkTonic.MasterAudio.MasterAudio.PlaySound(m_Sound);
				m_Sound = string.Empty;
			}
			Global.GetMainUi().m_MuteNotify = true;
		}
		//////////////////////////////////////////////////////////////////////////
		public void RegistClickCallBack(ClickCallBack call)
		{
			m_OnClicked = call;
		}
		public void UnRegistClickCallBack()
		{
			m_OnClicked = null;
		}

		void OnDisable()
		{
			Global.GetMainUi().m_MuteNotify = false;
		}

		public void SetSkill(int skillId, UInt64 guid)
		{
			// Both the actor and the skill are dereferenced with no null check, so both lookups
			// must succeed.
			ActorData actor = Game.actors.FindActor(guid);

			Skill skill = Game.skillmgr.GetSkill(skillId);

			m_SkillIcon.gameObject.SetActive(true);
			m_SkillIcon.spriteName = skill.m_Icon;
			m_Particle.gameObject.SetActive(true);

			m_Name_.text = "[b]" + skill.m_Name + "[/b]";
			m_guid = guid;

			// Played by the next OnEnable, then cleared there.
			m_Sound = "UI_SkillSet";

			m_Profession = actor.profession;
			m_ConfigId = skill.m_Id;

            m_ClickIcon.text = "[b]" + skill.m_Description + "[/b]";
		}

		public void OnCloseClicked()
		{
			UiManager uimgr = Global.GetUiManager();
			uimgr.CloseNotify(gameObject);

			if (m_OnClicked != null)
			{
				m_OnClicked(gameObject);
			}
		}

		public void OnSkillSlotClicked()
		{
			// Looks the skill up again by the m_ConfigId stored in SetSkill.
			Skill skillInfo = Game.skillmgr.GetSkill(m_ConfigId);
			SkillTips tips = (Global.GetUiManager().OpenPanel(UI_NAME.SKILL_TIPS, false)).GetComponent<SkillTips>();
			if (tips != null)
			{
				// Tips are shown only if the opened panel has a SkillTips component.
				tips.ShowTips(skillInfo, m_Profession);
			}
		}
	}
}

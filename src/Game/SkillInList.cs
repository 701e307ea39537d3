/*
 * One entry in an actor's skill list, showing icon, name, frame, unlock text, level and an
 * experience bar. SetSkill fills the entry as unlearned: gray icon, unlock condition shown, level
 * hidden. SetSkillLearned is then called for learned skills to whiten the icon, hide the unlock
 * text, show the level and set the bar. The hidden fields m_Learned, m_ActorGuid, m_SkillGroupId
 * and m_SkillLeve are copied by SkillDragItem when a drag starts, and OnClicked reads them to open
 * skill tips.
 */
using Beltefen;

namespace Game
{
	public class SkillInList : UnityEngine.MonoBehaviour {

		public UILabel m_SkillName;
		public UISprite m_SkillIcon;
		public UISprite m_SkillFrame;
		public UILabel m_SkillLevelLimit;
		public UILabel m_Level;
        public UISlider m_Exp;

		[UnityEngine.HideInInspector]
		public bool m_Learned = false;
		[UnityEngine.HideInInspector]
		public ulong m_ActorGuid;
		[UnityEngine.HideInInspector]
		public int m_SkillGroupId;
		[UnityEngine.HideInInspector]
		public int m_SkillLeve;

		// Use this for initialization
		void Start () {
		}
		
		// Update is called once per frame
		void Update () {
		}

		void OnEnable(){

			// Entries that are not learned keep the level badge hidden whenever they are
			// re-enabled.
			if (!m_Learned && m_Level != null) {
				m_Level.transform.parent.gameObject.SetActive (false);
			}
		}

		public void SetSkill(Skill ss, ulong guid, string unlockCondition, int level = 1, int exp = 1){
			// A null skill only clears the icon and name and hides the unlock text; the flag and
			// ids keep their previous values.
			if (ss == null) {
				m_SkillIcon.spriteName = string.Empty;
				m_SkillName.text = string.Empty;
				m_SkillLevelLimit.gameObject.SetActive (false);
				// do not set id, need it to   learn !!
				return;
			}
			
			m_SkillIcon.spriteName = ss.m_Icon;
			m_SkillName.text = "[b]" + ss.m_Name + "[/b]";
			m_SkillLevelLimit.text = unlockCondition;
            // 技能信息
			m_SkillLevelLimit.gameObject.SetActive (true);
			m_SkillIcon.SetGray ();

			if (m_Level != null) {
				m_Level.transform.parent.gameObject.SetActive (false);
				m_Level.text = level.ToString ();
			}

			// 设置白色经验条
			float exp_value = 0.01f;
            // Level 50 shows a full bar. Otherwise the bar is experience divided by the experience
            // for that level; for example, 30 of 120 gives 0.25.
            if (level == 50)//是否满级
            {
				exp_value = 1.0f;
            } else {
				exp_value = (float)exp / Game.skillmgr.GetSkillLevelExp (level);
            }

			// Ratios below zero, or at or above one, show a full bar.
			if (exp_value < 0.0f || exp_value >= 1.0f) {
				exp_value = 1.0f;
			}
			if (m_Exp != null) {
				m_Exp.value = exp_value;
			}

			// Resets the learned flag, so a reused entry starts unlearned until SetSkillLearned is
			// called.
			m_Learned = false;
			m_ActorGuid = guid;
			m_SkillGroupId = ss.m_GroupId;
			m_SkillLeve = ss.m_Level;
			// Active skills get the skill_frame2 frame, and all other classes get skill_frame1.
			if (ss.m_SkillClass == (int)SPELL_TYPE.SPELL_TYPE_ACTIVE) {
				m_SkillFrame.spriteName = "skill_frame2";
			} else {
				m_SkillFrame.spriteName = "skill_frame1";
			}
		}

		// SetSkill get a pure list info and this one reset to show learn state
		public void SetSkillLearned(int skillLevel, int exp) {
			m_SkillIcon.color = UnityEngine.Color.white;

			// set this one to a listed skill
			m_Learned = true;
			m_SkillLevelLimit.gameObject.SetActive (false);
			
			// set skill level and exp
			if (m_Level != null) {
				m_Level.transform.parent.gameObject.SetActive (true);
				m_Level.text = skillLevel.ToString ();
			}
			// 设置经验值
			float exp_value = 0.01f;
			// Uses the same level-50 and ratio rule as SetSkill, but with the learned level and
			// experience.
			if (skillLevel == 50) {
				exp_value = 1.0f;
			} else {
				exp_value = (float)exp / Game.skillmgr.GetSkillLevelExp (skillLevel);
			}
			if (exp_value < 0.0f || exp_value >= 1.0f) {
				exp_value = 1.0f;
			}
			if (m_Exp != null) {
				m_Exp.value = exp_value;
			}
		}

		public void OnClicked(){
			//引导系统，不让点击技能按钮
			NewbieGuide nb = Global.GetNewbieGuide ();
			// Clicks are ignored when there is no newbie guide object or when IsGuideRunning
			// returns true for GUIDE_MAX.
			if (nb == null || nb.IsGuideRunning (Beltefen.NewbieGuideContent.GUIDE_MAX)) {
				return;
			}
			
			Skill skill = Game.skillmgr.GetSkillByInfo (m_SkillGroupId, m_SkillLeve);
			if (skill != null) {
				// Puts this entry's actor guid on the Skill that is handed to ShowTips.
				skill.m_ActorGuid = m_ActorGuid;// add ActorId for other use

				SkillTips tip = Global.GetUiManager ().OpenPanel (UI_NAME.SKILL_TIPS, false).GetComponent<SkillTips> ();
				if (tip != null) {
					ActorData ad = Game.actors.FindActor(m_ActorGuid);

					if(ad != null)
					{
						// A skill the actor has learned passes its learned level and experience
						// with true; otherwise -1, -1 and false are passed. Nothing is shown if
						// the actor is not found.
						if(ad.m_LearnSkills.ContainsKey(m_SkillGroupId))
							tip.ShowTips(skill, ad.profession, ad.m_LearnSkills[m_SkillGroupId].skilllevel, ad.m_LearnSkills[m_SkillGroupId].exp, true);
						else
							tip.ShowTips(skill, ad.profession, -1, -1, false);
					}
				}
			}
		}
	}
}

/*
 * One equipped skill slot of an actor, used as both the source and the target of skill drags. The
 * slot is locked until Game.player.HasDefeatedBossLevel reaches m_UnlockLevel, and the lock sprite
 * is updated on each enable. Clicking an unlocked slot opens skill tips, while clicking a locked
 * slot shows a red unlock notice. Both SetSkill overloads fill the icon, name and ids; when the
 * lookup fails they set the ids to -1 and the icon to "skill_back".
 */
namespace Game
{
	public class SkillInUse : UnityEngine.MonoBehaviour {

		/// <summary>
		/// -1 marks an empty slot; SkillInUseDragItem also treats 0 as empty.
		/// </summary>
		[UnityEngine.HideInInspector]
		public int m_SkillGroupId = -1;
		public int slotId;
		[UnityEngine.HideInInspector]
		public ulong m_ActorGuid;
		[UnityEngine.HideInInspector]
		public int m_SkillLevel;

		public UILabel m_SkillName;
		public UISprite m_SkillIcon;
		public UISprite m_SkillFrame;

		public UI2DSprite m_Lock;
		public int m_UnlockLevel;


		// Use this for initialization
		void Start ()
		{
			
		}
		
		// Update is called once per frame
		void Update ()
		{
			
		}

		public bool CanUse(){
			// Uses >=, so reaching exactly m_UnlockLevel unlocks the slot.
			if (Game.player.HasDefeatedBossLevel >= m_UnlockLevel) {
				return true;
			} else {
				return false;
			}

		}

		/// <summary>
		/// The lock is only updated here, so an unlock that happens while the slot is visible
		/// appears only after it is re-enabled.
		/// </summary>
		private void OnEnable(){
            if (m_Lock != null)
            {
				if (CanUse()) 
				{
					m_Lock.gameObject.SetActive(false);
				} 
				else 
				{
					m_Lock.gameObject.SetActive(true);
				}
            }
        }
		
		public void SetSkill(int skillId, ulong guid){
			Skill ss = Game.skillmgr.GetSkill (skillId);
			if (ss == null) {
				m_SkillIcon.spriteName = "skill_back";
				m_SkillName.text = string.Empty;
				m_SkillGroupId = -1;
				m_SkillLevel = -1;
			} else {
				m_SkillIcon.spriteName = ss.m_Icon;
				m_SkillName.text = ss.m_Name;
				// This overload takes the group id and level from the skill it found, while the
				// other overload stores the values it was given.
				m_SkillGroupId = ss.m_GroupId;
				m_SkillLevel = ss.m_Level;
			}
			
			m_ActorGuid = guid;
		}

		public void SetSkill(int skillGroupId, int skillLevel, ulong guid){
			Skill ss = Game.skillmgr.GetSkillByInfo (skillGroupId, skillLevel);
			if (ss == null) {
				m_SkillIcon.spriteName = "skill_back";
				m_SkillName.text = string.Empty;
				m_SkillGroupId = -1;
				m_SkillLevel = -1;
			} else {
				m_SkillIcon.spriteName = ss.m_Icon;
				m_SkillName.text = ss.m_Name;
				m_SkillGroupId = skillGroupId;
				m_SkillLevel = skillLevel;
			}
			
			m_ActorGuid = guid;
		}

		public void OnClicked(){

			if(CanUse())
            {
				Skill skill = Game.skillmgr.GetSkillByInfo(m_SkillGroupId, m_SkillLevel);
				if (skill != null)
				{
					SkillTips tip = Global.GetUiManager().OpenPanel(UI_NAME.SKILL_TIPS, false).GetComponent<SkillTips>();
					if (tip != null)
					{
						ActorData ad = Game.actors.FindActor(m_ActorGuid);

						if (ad != null)
						{
							if (ad.m_LearnSkills.ContainsKey(m_SkillGroupId))
								tip.ShowTips(skill, ad.profession, ad.m_LearnSkills[m_SkillGroupId].skilllevel, ad.m_LearnSkills[m_SkillGroupId].exp, true);
							else
								tip.ShowTips(skill, ad.profession, -1, -1, false);
						}
					}
				}
			}
			else
			{
                // m_UnlockLevel is passed to GetShorIdBySceneId to name the stage in the red
                // notice.
                string info = "[ff0000]" + Game.scenemgr.GetShorIdBySceneId(m_UnlockLevel) + "通关后解锁技能槽[-]";
				UiManager ui = Global.GetUiManager();
				UnityEngine.GameObject infoObj = ui.OpenPanel(UI_NAME.INFO_SIMPLE, true);
				InfoSimple infoSimple = infoObj.GetComponent<InfoSimple>();
				infoSimple.ShowInfo(info);
			}
		}
	}
}

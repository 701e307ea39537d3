/*
 * Fills one skill row with the skill's name, icon and description, and lists up to four glyphs
 * with their icons and states. Glyph taps are raised as events that carry the skill id, the slot
 * index and that slot's glyph id. Both events are cleared on enable and on disable, so listeners
 * must subscribe again after each enable.
 */
using System.Collections.Generic;
using UnityEngine;
using Beltefen;

namespace Game
{
	public class SkillSelectItem : MonoBehaviour
	{
		private int m_skillid;
		// Passed as SetFiter's glyphlevel, which the filter does not read.
		public static class FILTER_PER { public const int PER_CUSTOME = 0; }
		
		public UILabel m_SkillName;
		public UISprite m_SkillIcon;
		public UILabel m_SkillEffect;
		public UILabel m_GlyphEffect;
		
		public UISprite[] m_GlyphIcon;
		public UILabel[] m_GlyphState;
		/// <summary>
		/// Holds the glyph ids of the filled slots. Slots past the end of the last list keep their
		/// old ids, because SetFiter does not clear them.
		/// </summary>
		private int[] m_Glyphid = new int[4];
		
		public delegate void GlyphClickedHandler(int skillid, int index, int glyphid);
		public event GlyphClickedHandler OnGlyphIndexClieked;
		public event GlyphClickedHandler OnActiveGlyphClieked;
		
		void OnEnable()
		{
			OnGlyphIndexClieked = null;
			OnActiveGlyphClieked = null;
		}
		
		void OnDisable()
		{
			OnGlyphIndexClieked = null;
			OnActiveGlyphClieked = null;
		}
		
		public void SetFiter(int skillid, string skillicon, int glyphid, int glyphlevel, ActorData actor)
		{
			Beltefen.Class profession = actor.profession;
			// Returns before changing any label if the class is invalid, the glyph list is missing
			// or the skill is unknown.
			if (profession == Beltefen.Class.InvalidProfession)
			{
				return;
			}
			List<GlyphData> g_data = Game.soulmgr.GetGlyphListBySkillId(skillid, profession);
			if (g_data == null)
			{
				return;
			}
			Skill skill = Game.skillmgr.GetSkill(skillid);
			if (skill == null)
			{
				return;
			}
			
			m_SkillName.text = skill.m_Name;
			m_skillid = skillid;
			m_SkillIcon.spriteName = skillicon;
			m_SkillIcon.color = Color.white;
			int i = 0;
			string skill_desc = skill.m_Description;
			// Default glyph effect text, used when no glyph matches glyphid.
			string glyph_desc = "无";
			foreach(GlyphData g in g_data)
			{
				// More than four glyphs is logged, and the extras are dropped.
				if (i >= 4)
				{
					Game.GameLogError("glyph_ list count >4  " + g.id);
					break;
				}
				m_GlyphIcon[i].spriteName = g.icon;
				m_Glyphid[i] = g.id;
				Glyph glyph = Game.glyphs.GetGlyph(g.id);
				// A null lookup means the player lacks this glyph, so its icon is grayed and its
				// state reads locked.
				if (glyph == null)
				{
					m_GlyphIcon[i].SetGray();
					m_GlyphState[i].text = "未解锁";
				}
				else
				{
					// Only the glyph equal to glyphid counts as active. Its profession-specific
					// skill adds the glyph's extra text to the skill description and supplies the
					// glyph effect line.
					if (g.id == glyphid)
					{
						m_GlyphIcon[i].color = Color.white;
						m_GlyphState[i].text = "已激活";
						// g.skill is indexed by the class value, so one glyph maps to a different
						// skill for each class.
						Skill gs = Game.skillmgr.GetSkill(g.skill[(int)profession]);
						if (gs != null)
						{
							string little_desc = Game.skillmgr.GetGlyphDescription(gs.m_Id, glyph.skill_value);
							skill_desc += little_desc;
							glyph_desc = gs.m_GlyphEffectDes;
						}
					}
					else
					{
						m_GlyphIcon[i].color = Color.white;
						m_GlyphState[i].text = "未激活";
					}
				}
				++i;
			}
			
			m_SkillEffect.text = skill_desc;
			m_GlyphEffect.text = glyph_desc;
		}
		
		public void OnActiveGlyph(int index)
		{
			if (OnActiveGlyphClieked != null)
			{
				// Sends the id stored for this slot, which may be stale if the last SetFiter
				// filled fewer slots.
				OnActiveGlyphClieked(m_skillid, index, m_Glyphid[index]);
			}
		}
		
		public void OnClickedGlyph(int index)
		{
			if (OnGlyphIndexClieked != null)
			{
				OnGlyphIndexClieked(m_skillid, index, m_Glyphid[index]);
			}
		}

		/// <summary>
		/// OnClickedGlyphN raise the active-glyph event, while OnClickedSkillN below raise the
		/// glyph-index event.
		/// </summary>
		public void OnClickedGlyph0()
		{
			OnActiveGlyph(0);
		}
		
		public void OnClickedGlyph1()
		{
			OnActiveGlyph(1);
		}
		
		public void OnClickedGlyph2()
		{
			OnActiveGlyph(2);
		}

		public void OnClickedGlyph3()
		{
			OnActiveGlyph(3);
		}

		public void OnClickedGlyph4()
		{
			OnActiveGlyph(4);
		}
		
		public void OnClickedSkill0()
		{
			OnClickedGlyph(0);
		}
		
		public void OnClickedSkill1()
		{
			OnClickedGlyph(1);
		}
		
		public void OnClickedSkill2()
		{
			OnClickedGlyph(2);
		}
		
		public void OnClickedSkill3()
		{
			OnClickedGlyph(3);
		}
		
		public void OnClickedSkill4()
		{
			OnClickedGlyph(4);
		}

	}

}

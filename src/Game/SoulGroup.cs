/*
 * Shows up to five glyphs of a soul group with their icons and names, graying the ones the player
 * does not own. Taps are raised as an event carrying the slot's glyph id, and that event is
 * cleared on enable and on disable. GetFirstEnabledSoul finds the first owned glyph's slot object.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Game
{
	public class SoulGroup : MonoBehaviour
	{
		public UILabel[] m_GlyphName;
		public UISprite[] m_GlyphIcon;
		/// <summary>
		/// -1 marks an empty slot, and OnClickedGlyph reports it as is.
		/// </summary>
		private int[] m_Glyphid = new int[]{-1, -1, -1, -1, -1};
		
		public delegate void GlyphClickedHandler(int glyphid);
		public event GlyphClickedHandler OnGlyphIndexClieked;
		
		void OnEnable()
		{
			OnGlyphIndexClieked = null;
		}
		
		void OnDisable()
		{
			OnGlyphIndexClieked = null;
		}

		
		public GameObject GetFirstEnabledSoul()
		{
			for (int i = 0; i < m_Glyphid.Length; ++i)
			{
				Glyph glypha = Game.glyphs.GetGlyph(m_Glyphid[i]);
				if (glypha != null)
				{
					// Returns the icon's parent, which is the whole slot object, for the first
					// owned glyph in slot order, or null if there is none.
					return m_GlyphIcon[i].transform.parent.gameObject;
				}
			}
			return null;
		}
		
		public void SetSoulGroup(List<GlyphData> list)
		{
			// An empty list leaves the previous group on screen.
			if (list.Count == 0)
			{
				return;
			}
			// Clears every slot first, so a shorter list leaves its trailing slots blank with id
			// -1.
			for (int i = 0; i < m_GlyphIcon.Length; ++i)
			{
				m_GlyphIcon[i].spriteName = string.Empty;
				m_Glyphid[i] = -1;
				m_GlyphName[i].text = string.Empty;
			}
			
			for (int i = 0; i < list.Count; ++i)
			{
				m_GlyphIcon[i].spriteName = list[i].icon;
				m_Glyphid[i] = list[i].id;
				m_GlyphName[i].text = list[i].name;
				Glyph glypha = Game.glyphs.GetGlyph(list[i].id);
				if (glypha == null)
				{
					m_GlyphIcon[i].SetGray();
				}
				else
				{
					// Owned glyphs are set back to full white, undoing any gray left from an
					// earlier group.
					m_GlyphIcon[i].color = new Color(1, 1, 1, 1);
				}
			}
		}
		
		public void OnClickedGlyph(int index)
		{
			if (OnGlyphIndexClieked != null)
			{
				OnGlyphIndexClieked(m_Glyphid[index]);
			}
		}
		
		public void OnClickedGlyph0()
		{
			OnClickedGlyph(0);
		}
		
		public void OnClickedGlyph1()
		{
			OnClickedGlyph(1);
		}
		
		public void OnClickedGlyph2()
		{
			OnClickedGlyph(2);
		}
		
		public void OnClickedGlyph3()
		{
			OnClickedGlyph(3);
		}
		
		public void OnClickedGlyph4()
		{
			OnClickedGlyph(4);
		}
		
	}

}

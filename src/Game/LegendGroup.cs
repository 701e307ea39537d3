/*
 * Row of glyph slots. SetSoulGroup or SetGlyphGemGroup fills each slot's icon, name and id from a
 * list. GetFirstEnabledSoul finds the first slot whose id resolves to a glyph. The OnClickedGlyphN
 * handlers raise OnGlyphIndexClieked with the clicked slot's stored id. Listeners are cleared on
 * every enable and every disable.
 */
namespace Game
{
    using UnityEngine;
    using System.Collections.Generic;

    public class LegendGroup : MonoBehaviour
    {
        public UILabel[] m_GlyphGemName;
        public UISprite[] m_GlyphGemIcon;
        /// <summary>
        /// Five slot ids, where -1 marks an empty slot; clicking an empty slot passes -1 to
        /// listeners.
        /// </summary>
        private int[] m_GlyphGemid = new int[] {-1,-1,-1,-1,-1};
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
            for (int i = 0; i < m_GlyphGemid.Length; ++i)
            {
                Glyph o = Game.glyphs.GetGlyph(m_GlyphGemid[i]);
                if (o != null)
                {
                    // For the first slot whose glyph exists, returns the icon's parent object
                    // rather than the icon itself.
                    return m_GlyphGemIcon[i].transform.parent.gameObject;
                }
            }
            return null;
        }

        public void SetSoulGroup(List<GlyphData> list)
        {
            // An empty list returns early and leaves the slots' previous contents in place.
            if (list.Count == 0)
            {
                return;
            }

            // All slots are blanked first, so a shorter list leaves no stale entries; the list
            // must not hold more entries than there are icon slots.
            for (int i = 0; i < m_GlyphGemIcon.Length; ++i)
            {
                m_GlyphGemIcon[i].spriteName = string.Empty;
                m_GlyphGemid[i] = -1;
                m_GlyphGemName[i].text = string.Empty;
            }

            for (int i = 0; i < list.Count; ++i)
            {
                m_GlyphGemIcon[i].spriteName = list[i].icon;
                m_GlyphGemid[i] = list[i].id;
                m_GlyphGemName[i].text = list[i].name;
                Glyph o = Game.glyphs.GetGlyph(list[i].id);
                // Slots whose glyph is not found are greyed, and found ones are set back to white,
                // undoing any earlier grey.
                if (o == null)
                    m_GlyphGemIcon[i].SetGray();
                else
                    m_GlyphGemIcon[i].color = Color.white;
            }
        }

        public void SetGlyphGemGroup(List<ItemData> group)
        {
            if (group.Count > 0)
            {
                // With a group of 2 and five icons, the parents of slots 2, 3 and 4 are hidden. A
                // later call does not show these slots again, and ids and names beyond the group
                // are not cleared.
                for (int i = group.Count; i < m_GlyphGemIcon.Length; ++i)
                {
                    m_GlyphGemIcon[i].parent.gameObject.SetActive(false);
                }
                for (int i = 0; i < group.Count; ++i)
                {
                    m_GlyphGemIcon[i].spriteName = group[i].icon;
                    m_GlyphGemid[i] = group[i].id;
                    m_GlyphGemName[i].text = group[i].name;
                }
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

        public void OnClickedGlyph(int index)
        {
            if(OnGlyphIndexClieked != null)
                OnGlyphIndexClieked(m_GlyphGemid[index]);

        }

    }

}

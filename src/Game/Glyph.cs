/*
 * Converts network Glyph and Soul messages into client objects that the managers keep. Glyph is a
 * flat field copy. Soul also resolves its config through Game.soulmgr, keeps only properties whose
 * type is not INVALID, and copies the skill ids into a new list.
 */
using System.Collections.Generic;
using Beltefen;
namespace Game
{
	public class Glyph
    {
        public int config_index;
        public int level;
        public int exp;
        public int next_exp;
        public int skill_value;
        public int next_skill_value;

        public Glyph(Beltefen.Glyph i)
        {
            // uindex is stored as config_index, the same value DynamicSoulManager uses as its
            // dictionary key.
            config_index = i.uindex;
            level = i.level;
            exp = i.exp;
            next_exp = i.next_exp;
            skill_value = i.skill_value;
            next_skill_value = i.next_skill_value;
        }
    }

    public class Soul
    {
        public ulong guid;
        public ulong owner_guid;
        public int level;
        public int step;
        public uint exp;
        public uint next_exp;
        public int config_index;
        public GlyphData data;
        public bool is_active;
        public List<Beltefen.Soul.Property> attribute;
        public List<int> skills;

        public Soul(Beltefen.Soul i)
        {
            guid = i.guid;
            owner_guid = i.actor_owner;
            level = i.level;
            step = i.step;
            config_index = i.cfgindex;
            exp = i.exp;
            next_exp = i.next_exp;
            is_active = i.is_active;

            data = Game.soulmgr.GetGlyphData(i.cfgindex);
            // A missing config is logged and data stays null, but construction continues.
            if (data == null)
            {
                Game.GameLogError("item " + guid + " can not find config index " + config_index);
            }
            attribute = new List<Beltefen.Soul.Property>();
            foreach (var val in i.extend)
            {
                // INVALID property slots are dropped, so attribute can be shorter than the
                // message's extend list.
                if (val.type != PropertyType.INVALID)
                {
                    attribute.Add(val);
                }
            }
            skills = new List<int>();
            foreach (var val in i.skills)
            {
                skills.Add(val);
            }
        }
    }
}

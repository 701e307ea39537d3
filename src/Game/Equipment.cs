/*
 * Builds a client-side view of one equipment item. It is created either from a server EquipItem
 * packet or from a config id for an item the player does not own, and it reads its config data
 * through m_EquipmentData. GetProperty adds base attributes, the enhancement bonus, attach props
 * and random props into one array indexed by property id. GetBaseProperty leaves out the
 * enhancement bonus and the attach props. IsEquipedToActor compares the owner and build id with
 * the actor's active build. The static comparers sort by quality, level, new flag or guid, and
 * fall back to guid when their key ties.
 */
namespace Game
{
  using System.Collections.Generic;
  using dorvaVik.Network.Manager;

  public class Equipment{
    public ulong guid;
    public int config_index;
    public int identified;
    public List<Beltefen.EquipItem.EquipSlot> slots;
    public List< Beltefen.EquipItem.EquipProp> random;
    public List<Beltefen.EquipItem.EquipProp> attach;
    public long prefix;
    public int m_EnhanceLevel;
    /// <summary>
    /// ulong.MaxValue means the item is not equipped to any actor, and IsEquipedToActor returns
    /// false for it before any lookup.
    /// </summary>
    public ulong m_EquipedToActor = ulong.MaxValue;
    public Beltefen.MarketType m_MarketType;
    /// <summary>
    /// -1 when there is no legend attribute id; the config constructor keeps -1 when the config
    /// lists none.
    /// </summary>
    public int m_GlyphGemId = -1;
    public int m_GlyphGemLv;
    public EquipmentData m_EquipmentData;
    public bool m_IsNew;
    /// <summary>
    /// Both constructors set this to -1, and IsEquipedToActor treats -1 as not belonging to any
    /// build.
    /// </summary>
    public int m_BuildId;
    // EquipSlot.state: 0 locked (a slot can be opened), 1 open and empty, 2 holds a gem.
    public enum SlotState { E_SLOT_STATE_EXPANDABLE = 0, E_SLOT_STATE_EMPTY = 1, E_SLOT_STATE_EMBED = 2 }
    public enum SLOT_STATE { SS_ACTIVIED = 1 }

    /// <summary>
    /// Copies the server fields and adds the slot, random and attach entries to new lists owned by
    /// this object instead of keeping e's collections. A config index with no EquipmentData is only
    /// logged, and m_EquipmentData stays null.
    /// </summary>
    public Equipment(Beltefen.EquipItem e)
    {
      guid = e.guid;
      config_index = e.cfgindex;
      identified = e.identify;
      m_EnhanceLevel = e.enhance_level;
      m_EquipedToActor = e.actor_owner;
      m_MarketType = e.market_type;
      m_GlyphGemId = e.legend_attr_id;
      m_GlyphGemLv = e.legend_attr_lv;
      m_IsNew = false;
      m_BuildId = -1;
      slots = new List<Beltefen.EquipItem.EquipSlot> ();
      foreach (Beltefen.EquipItem.EquipSlot slot in e.slots) {
        slots.Add (slot);
      }

      random = new List<Beltefen.EquipItem.EquipProp> ();
      foreach (Beltefen.EquipItem.EquipProp prop in e.random) {
        random.Add (prop);
      }

      attach = new List<Beltefen.EquipItem.EquipProp> ();
      foreach (Beltefen.EquipItem.EquipProp prop in e.attach) {
        attach.Add (prop);
      }

      prefix = (long)e.prefix;

      m_EquipmentData = Game.equipmentmgr.GetEquipmentData (e.cfgindex);

      if (m_EquipmentData == null)
      {
        Game.GameLogError ("equipment " + guid + " can not find config index " + config_index);
      }
    }

    //用于玩家没有此件装备时，根据配表构造一个
    public Equipment(int configId)
    {
      // Builds a preview item. Its guid and owner are ulong.MaxValue, identified is -1, and the
      // glyph gem is the config's first legend attribute at level 1. random holds the fixed prefix
      // props first and then placeholder props.
      EquipmentData data = Game.equipmentmgr.GetEquipmentData(configId);

      guid = ulong.MaxValue;
      config_index = configId;
      identified = -1;
      m_EnhanceLevel = 0;
      m_EquipedToActor = ulong.MaxValue;
      m_MarketType = Beltefen.MarketType.e_market_invalid;
      m_GlyphGemId = data.legend_attr_ids.Count > 0 ? data.legend_attr_ids[0] : -1;
      m_GlyphGemLv = 1;
      m_IsNew = false;
      m_BuildId = -1;
      slots = new List<Beltefen.EquipItem.EquipSlot> ();
      random = new List<Beltefen.EquipItem.EquipProp>();
      // For the fixed prefix, each non-null attribute name is mapped to a property id and names
      // that map to INVALID are dropped. random gets one prop for each recognised name, with the
      // value at the same index in attrValue.
      EquipPrefixData prefixData = Game.equipprefixmng.GetEquipPrefixData(data.fix_prefix_id);
      if (prefixData != null)
      {
        for (int i = 0; i < prefixData.attrName.Length; ++i)
        {
          if (prefixData.attrName[i] == null) continue;
          Beltefen.PropertyType type = (Beltefen.PropertyType)Game.attributemng.GetAttributeIdByEname(prefixData.attrName[i]);
          if (type != Beltefen.PropertyType.INVALID)
          {
            Beltefen.EquipItem.EquipProp prop = new Beltefen.EquipItem.EquipProp();
            prop.type = type;
            prop.value = prefixData.attrValue[i];
            random.Add(prop);
          }
        }
      }
      // maxCount is the largest number of real attribute names (not empty and not "-1") in any
      // single prefix entry across the three prefix groups. For example, entries with 2 and 3 real
      // names give maxCount 3.
      int maxCount = 0;
      for (int prefixGroup = 0; prefixGroup < 3; ++prefixGroup)
      {
        List<EquipPrefixData> groupData = Game.equipprefixmng.GetEquipPrefixGroup(data.prefix_group[prefixGroup]);
        if (groupData != null && groupData.Count > 0)
        {
          foreach (EquipPrefixData item in groupData)
          {
            int count = 0;
            for (int j = 0; j < item.attrName.Length; ++j)
            {
              if (string.IsNullOrEmpty(item.attrName[j]) || item.attrName[j] == "-1")
                continue;
              ++count;
            }
            if (count > maxCount)
            {
              maxCount = count;
            }
          }
        }
      }
      // Adds one placeholder for each possible random attribute, with type PROPERTY_MAX and value
      // -1. GetProperty and GetBaseProperty only add types strictly between INVALID and
      // PROPERTY_MAX, so these placeholders add nothing to the totals.
      for (int i = 0; i < maxCount; ++i)
      {
        Beltefen.EquipItem.EquipProp prop = new Beltefen.EquipItem.EquipProp();
        prop.type = Beltefen.PropertyType.PROPERTY_MAX;
        prop.value = -1;
        random.Add(prop);
      }

      attach = new List<Beltefen.EquipItem.EquipProp> ();

      prefix = 0;

      m_EquipmentData = data;
    }

    /// <summary>
    /// True only when an owner is set, a build id is set, the owner is found in Game.actors and the
    /// build id equals that actor's active build number. A missing actor is logged and counts as
    /// not equipped.
    /// </summary>
    public bool IsEquipedToActor()
    {
      if (m_EquipedToActor == ulong.MaxValue)
      {
        return false;
      }
      if (m_BuildId == -1)
      {
        return false;
      }
      ActorData actorr = Game.actors.FindActor(m_EquipedToActor);
      if (actorr == null)
      {
        Game.GameLogError("not actor " + m_EquipedToActor + " for equipment " + guid);
        return false;
      }
      if (m_BuildId == actorr.m_ActiveEquipBuildNum)
      {
        return true;
      }
      return false;
    }

    /// <summary>
    /// Returns an array of size PROPERTY_MAX_MAX indexed by property id. Enhancement data is looked
    /// up only for levels 1 to 15; at level 0 or above 15 the base values are used unchanged.
    /// </summary>
    public int[] GetProperty()
    {
      int[] properties = new int[(int)Beltefen.PropertyType.PROPERTY_MAX_MAX];
      EnhanceData enhancedata = null;
      if (m_EnhanceLevel > 0 && m_EnhanceLevel <= 15)
      {
        enhancedata = Game.equipmentmgr.GetEnhanceData(m_EnhanceLevel);
      }
      int enhancevalue = 0;
      // The enhance tables are indexed by the equipment step minus one, so step 1 reads entry 0.
      int enhanceindex = m_EquipmentData.step - 1;
      Beltefen.EquipmentType currentequiptype = m_EquipmentData.equipmentType;
      foreach (EquipmentData.EquipmentBaseAttribute attri in m_EquipmentData.m_BaseAttribute)
      {
        if (attri.m_AttrName != string.Empty && attri.m_AttrName != "-1")
        {
          float value = attri.m_Value;
          // Only Defence, Resist, and PhysicalDamage on a main or assist weapon get a bonus; other
          // names add 0. For example, base Defence 100 with m_defence[step-1] of 20 adds 120 to
          // the Defence entry.
          if (enhancedata != null)
          {
            enhancevalue = 0;
            if (attri.m_AttrName == "Defence")
            {
              enhancevalue = enhancedata.m_defence[enhanceindex];
            }
            else if (attri.m_AttrName == "PhysicalDamage" && currentequiptype == Beltefen.EquipmentType.EQUIPMENT_TYPE_MAIN_WEAPON)
            {
              enhancevalue = enhancedata.m_rweapon[enhanceindex];
            }
            else if (attri.m_AttrName == "PhysicalDamage" && currentequiptype == Beltefen.EquipmentType.EQUIPMENT_TYPE_ASSIST_WEAPON)
            {
              enhancevalue = enhancedata.m_lweapon[enhanceindex];
            }
            else if (attri.m_AttrName == "Resist")
            {
              enhancevalue = enhancedata.m_resist[enhanceindex]; 
            }
            value = attri.m_Value + enhancevalue;
          }
          int index = Game.attributemng.GetAttributeIdByEname(attri.m_AttrName);
          // The float is truncated before it is added, so 12.7 adds 12. A name that appears more
          // than once adds into the same entry.
          properties[index] += (int)value;
        }
      }
      // Attach and random props are added only when their type lies strictly between INVALID and
      // PROPERTY_MAX.
      foreach (Beltefen.EquipItem.EquipProp prop in attach)
      {
        if (prop.type > Beltefen.PropertyType.INVALID && prop.type < Beltefen.PropertyType.PROPERTY_MAX)
        {
          properties[(int)prop.type] += prop.value;
        }
      }
      foreach (Beltefen.EquipItem.EquipProp prop in random)
      {
        if (prop.type > Beltefen.PropertyType.INVALID && prop.type < Beltefen.PropertyType.PROPERTY_MAX)
        {
          properties[(int)prop.type] += prop.value;
        }
      }
      return properties;
    }

    /// <summary>
    /// Adds the base attributes as GetProperty does but without any enhancement bonus, then adds
    /// the random props; attach props are left out.
    /// </summary>
    public int[] GetBaseProperty()
    {
      int[] properties = new int[(int)Beltefen.PropertyType.PROPERTY_MAX_MAX];
      int enhanceindex = m_EquipmentData.step - 1;
      Beltefen.EquipmentType currentequiptype = m_EquipmentData.equipmentType;
      foreach (EquipmentData.EquipmentBaseAttribute attri in m_EquipmentData.m_BaseAttribute)
      {
        if (attri.m_AttrName != string.Empty && attri.m_AttrName != "-1")
        {
          float value = attri.m_Value;
          int index = Game.attributemng.GetAttributeIdByEname(attri.m_AttrName);
          properties[index] += (int)value;
        }
      }
      foreach (Beltefen.EquipItem.EquipProp prop in random)
      {
        if (prop.type > Beltefen.PropertyType.INVALID && prop.type < Beltefen.PropertyType.PROPERTY_MAX)
        {
          properties[(int)prop.type] += prop.value;
        }
      }
      return properties;
    }

    #region 排序比较
    /// <summary>
    /// 品质升序
    /// </summary>
    public static int CompareByQualityUp(Equipment x, Equipment y) {
      // Equal quality falls back to guid order, so two items with different guids never compare as
      // equal.
      if (x.m_EquipmentData.quality == y.m_EquipmentData.quality) {
        return Equipment.CompareByGuid(x, y);
      }

      if (x.m_EquipmentData.quality > y.m_EquipmentData.quality) {
        return 1;
      } else {
        return -1;
      }
    }

    /// <summary>
    /// 品质降序
    /// </summary>
    public static int CompareByQualityDown(Equipment x, Equipment y) {
      // The reversed test puts higher quality first, and ties still go by ascending guid.
      if (x.m_EquipmentData.quality == y.m_EquipmentData.quality) {
        return Equipment.CompareByGuid(x, y);
      }

      if (x.m_EquipmentData.quality < y.m_EquipmentData.quality) {
        return 1;
      } else {
        return -1;
      }
    }

    /// <summary>
    /// 等级升序
    /// </summary>
    public static int CompareByLevelUp(Equipment x, Equipment y) {
      // Lower level first, and equal levels fall back to ascending guid.
      if (x.m_EquipmentData.level == y.m_EquipmentData.level) {
        return Equipment.CompareByGuid(x, y);
      }

      if (x.m_EquipmentData.level > y.m_EquipmentData.level) {
        return 1;
      } else {
        return -1;
      }
    }

    /// <summary>
    /// 等级降序
    /// </summary>
    public static int CompareByLevelDown(Equipment x, Equipment y) {
      // Higher level first, and equal levels fall back to ascending guid.
      if (x.m_EquipmentData.level == y.m_EquipmentData.level) {
        return Equipment.CompareByGuid(x, y);
      }

      if (x.m_EquipmentData.level < y.m_EquipmentData.level) {
        return 1;
      } else {
        return -1;
      }
    }

    /// <summary>
    /// 新装备降序
    /// </summary>
    public static int CompareByIsNew(Equipment x, Equipment y) {
      // New items come first. Among items with the same flag the guid result is negated, so larger
      // guids come first.
      if (x.m_IsNew == y.m_IsNew) {
        return -Equipment.CompareByGuid(x, y);
      }

      if (x.m_IsNew) {
        return -1;
      } else {
        return 1;
      }
    }

    /// <summary>
    /// Compares the guids instead of subtracting them, because the difference of two ulong values
    /// would not fit in the int result.
    /// </summary>
    public static int CompareByGuid(Equipment x, Equipment y) {
      if (x.guid == y.guid) {
        return 0;
      } else if(x.guid > y.guid) {
        return 1;
      } else {
        return -1;
      }
    }
    #endregion
  }
}

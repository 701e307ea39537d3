/*
 * Keeps the player's glyphs, keyed by uindex, together with the soul bag's capacity, all taken
 * from server packets. UI code can query them and find glyphs that fit a soul-set slot. A GlyphSet
 * packet replaces the whole dictionary and raises OnDataLoaded, while UpdateGlyph upserts a single
 * glyph. Equip and unequip packets for known indices raise onGlyphAction, onSoulSetUpdate and
 * onSoulUpdate, in that order. Only an UpdateGlyph call with a null connection changes the
 * dictionary; other calls are handed to Game.network.PushDelayMessage with a two-second delay.
 */
namespace Game
{
  using System.Collections.Generic;
  using UnityEngine;
  using dorvaVik.Network.Manager;

  public class DynamicSoulManager : IManager
  {
    public delegate void SoulBagUpdateHandler(bool isAdd, Glyph glyph);
    public delegate void SoulSetUpdateHandler();
    public delegate void GlyphActionHandler(Glyph instance);
    public delegate void BagDataUpdateHandler();
    public delegate void DataLoadedHandler();
    /// <summary>
    /// Indices flagged as new. EquipGlyph packets remove their own index, and ClearNewSouls and
    /// Reset empty the list.
    /// </summary>
    private List<int> m_NewGlyph;
    /// <summary>
    /// Keyed by the glyph's uindex, which Glyph stores as config_index.
    /// </summary>
    private Dictionary<int, Glyph> m_Glyphs;
    //背包大小
    public int m_CurMaxCount;
    //背包最大扩展大小
    public int m_MaxExtendCount;

    public event SoulBagUpdateHandler onSoulUpdate;

    public event GlyphActionHandler onGlyphAction;

    public event SoulSetUpdateHandler onSoulSetUpdate;

    public event BagDataUpdateHandler onBagDataUpdate;

    public event DataLoadedHandler OnDataLoaded;

    public DynamicSoulManager()
    {
      m_NewGlyph = new List<int> ();
      m_Glyphs = new Dictionary<int, Glyph> ();
    }

    public void PostInit()
    {
    }

    public void Reset()
    {
      onSoulUpdate = null;
      onGlyphAction = null;
      OnDataLoaded = null;
      onSoulSetUpdate = null;
      m_NewGlyph.Clear ();
    }

    public void Init()
    {
      RegisterPacket (Game.realNetwork);
    }

    public void RegisterPacket(INetwork network)
    {
      network.Register<Beltefen.UnEquipGlyph> (OnUnEquipGlyph);
      network.Register<Beltefen.EquipGlyph> (OnEquipGlyph);
      network.Register<Beltefen.GlyphSet> (OnGlyphSet);
      network.Register<Beltefen.SoulSetOperate> (OnSoulSetOperate);
      network.Register<Beltefen.UpdateGlyph> (OnUpdateGlyph);
      network.Register<Beltefen.BagExtendData> (OnBagExtendData);
    }

    // The soul bank's capacity (BagManager keeps the item bag's).
    private void OnBagExtendData(dorvaVik.Network.Connection conn, Beltefen.BagExtendData reply)
    {
      // Item-bag extension data is ignored here, so these counts change only for other bag types.
      if (reply.bag_type == BagExtendType.ITEM_BAG)
        return;
      m_CurMaxCount = reply.cur_max_count;
      m_MaxExtendCount = reply.max_extend_count;
      if (onBagDataUpdate != null)
        onBagDataUpdate ();
    }

    /// <summary>
    /// True when the dictionary holds the index at all.
    /// </summary>
    public bool CheckGlyphOnBody(int uindex)
    {
      return m_Glyphs.ContainsKey (uindex);
    }

    // receive handler
    private void OnUnEquipGlyph(dorvaVik.Network.Connection conn, Beltefen.UnEquipGlyph soul)
    {
      Game.GameLog (Game.DEBUG_LOG_MODULE.UNKNOWN, "=================OnUpdateSoul");
      // Packets for unknown indices are dropped without raising any event.
      if (!m_Glyphs.ContainsKey (soul.index)) {
        return;
      }
      UnEquipGlyph (soul.index, soul.actor_guid, soul.slot);
      if (onGlyphAction != null) {
        // Passes null as the glyph, whereas the equip path passes the equipped glyph.
        onGlyphAction (null);
      }
      if (onSoulSetUpdate != null) {
        onSoulSetUpdate ();
      }
      if (onSoulUpdate != null) {
        onSoulUpdate (true, m_Glyphs[soul.index]);
      }
    }

    private void OnEquipGlyph(dorvaVik.Network.Connection conn, Beltefen.EquipGlyph soul)
    {
      Game.GameLog (Game.DEBUG_LOG_MODULE.UNKNOWN, "=================OnUpdateSoul");
      if (!m_Glyphs.ContainsKey (soul.index)) {
        return;
      }
      EquipGlyph (soul.index, soul.actor_guid, soul.slot);
      m_NewGlyph.Remove (soul.index);
      if (onGlyphAction != null) {
        onGlyphAction (m_Glyphs[soul.index]);
      }
      if (onSoulSetUpdate != null) {
        onSoulSetUpdate ();
      }
      if (onSoulUpdate != null) {
        onSoulUpdate (true, m_Glyphs[soul.index]);
      }
    }

    private void OnSoulSetOperate(dorvaVik.Network.Connection conn, Beltefen.SoulSetOperate op)
    {
      Game.GameLog (Game.DEBUG_LOG_MODULE.UNKNOWN, "=================OnSoulSetOperate");
      ActorData actor = Game.actors.FindActor (op.actor_guid);
      if (actor != null) {
      }
      if (onSoulSetUpdate != null) {
        onSoulSetUpdate ();
      }
    }

    private void OnUpdateGlyph(dorvaVik.Network.Connection conn, Beltefen.UpdateGlyph soul)
    {
      // Only a null connection applies the update; see the else branch.
      if (conn == null) {
        // Both branches store a fresh Glyph built from the packet, replacing any earlier one for
        // this uindex.
        if (m_Glyphs.ContainsKey (soul.glyph.uindex)) {
          Glyph glyph = new Glyph (soul.glyph);
          m_Glyphs [soul.glyph.uindex] = glyph;
        } else {
          Glyph glyph = new Glyph (soul.glyph);
          m_Glyphs.Add (soul.glyph.uindex, glyph);
          int cfgIndex = soul.glyph.uindex;
          GlyphData glyphData = Game.soulmgr.GetGlyphData (cfgIndex);
          if(glyphData != null){
          }
        }
        if (onSoulUpdate != null) {
          // Passes false as isAdd, whereas the equip and unequip paths pass true.
          onSoulUpdate (false, m_Glyphs[soul.glyph.uindex]);
        }      
      } else {
        Game.network.PushDelayMessage (soul, 2f);
      }
    }

    private void OnGlyphSet(dorvaVik.Network.Connection conn, Beltefen.GlyphSet GSet)
    {
      Game.GameLog (Game.DEBUG_LOG_MODULE.UNKNOWN, "=================OnSoulBag");
      // A full replacement: glyphs absent from the packet disappear. A duplicate uindex within one
      // packet would make Dictionary.Add throw.
      m_Glyphs.Clear ();
      foreach (Beltefen.Glyph info in GSet.glyphs) {
        Glyph instance = new Glyph (info);
        m_Glyphs.Add (info.uindex, instance);
      }

      if (OnDataLoaded != null) {
        OnDataLoaded ();
      }
    }

    public List<int> GetNewSouls()
    {
      return m_NewGlyph;
    }

    public void ClearNewSouls()
    {
      m_NewGlyph.Clear ();
    }

    /// <summary>
    /// True when m_NewGlyph holds any index.
    /// </summary>
    public bool CheckNewGlyph(Beltefen.Class profession)
    {
      if (m_NewGlyph.Count > 0) {
        return true;
      }
      return false;
    }

    public Glyph GetGlyph(int cfgindex)
    {
      if (m_Glyphs.ContainsKey (cfgindex)) {
        return m_Glyphs [cfgindex];
      }
      return null;
    }

    public Dictionary<int, Glyph> GetGlyphList()
    {
      return m_Glyphs;
    }

    public void UnEquipGlyph(int glyphid, ulong actor, int nslot)
    {
      ActorData actorData = Game.actors.FindActor (actor);
      if (actorData != null) {
        int pos = nslot / 4;
        int slot = nslot % 4;
      }
    }

    public void EquipGlyph(int glyphid, ulong actor, int nslot)
    {
      ActorData actorData = Game.actors.FindActor (actor);
      if (actorData != null) {
        int pos = nslot / 4;
        int slot = nslot % 4;
      }
    }

    /// <summary>
    /// Returns null for an unknown set or for a slot outside 0..3. Otherwise returns the glyphs
    /// whose profession-specific skill is in the same skill group as the set's skill for that slot;
    /// the list may be empty.
    /// </summary>
    public List<Glyph> CalcMatchSlotSoul(int setid, int slot, Beltefen.Class profession)
    {
      MainSceneManager mainScene = Camera.main.GetComponent<MainSceneManager> ();
      SoulSet soulset = Game.SoulSetmgr.GetSoulSet (setid, profession);
      if (soulset == null) {
        return null;
      }
      if (slot < 0 || slot >= 4) {
        return null; 
      }
      List<Glyph> matchlist = new List<Glyph> ();
      foreach(KeyValuePair<int,Glyph> pair in m_Glyphs)
      {
        int skillid = -1;
        GlyphData glyph = Game.soulmgr.GetGlyphData (pair.Value.config_index);
        if(glyph != null){
          // GlyphData.skill is indexed by the profession's numeric value. A missing config or a
          // value of -1 means no skill, and the glyph is skipped.
          skillid = glyph.skill[(int)profession];
        }
        if(skillid == -1){
          continue;
        }
        Skill newskill = Game.skillmgr.GetSkill (skillid);
        Skill slotskill = Game.skillmgr.GetSkill (soulset.skill_group[slot]);
        if (newskill != null && slotskill != null && newskill.m_GroupId == slotskill.m_GroupId) {
          matchlist.Add (pair.Value);
        }
      }
      return matchlist;
    }
  }
}

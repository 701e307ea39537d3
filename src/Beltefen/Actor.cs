/*
 * Defines protobuf-net message contracts for game characters and their skill, cooldown and reward
 * data, each class mapping properties to numbered wire fields. Actor is the central message: it
 * nests one CDSet and two ActorSkillSet values as length-delimited sub-messages, and it carries
 * flat lists of skill ids, equipment ids and property values. The other classes reuse these
 * pieces, each keyed by a 64-bit id, so changing ActorSkill's tags changes the layout of every
 * message that nests it. No class holds logic beyond storage, and the ProtoBuf serializer does all
 * encoding and decoding.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace Beltefen
{
    
  /// <summary>
  /// One cooldown entry made of two required varint fields. Ints use TwosComplement rather than
  /// ZigZag, so a negative CDTime such as -1 takes ten bytes on the wire. A value of 300 takes two
  /// bytes, 0xAC 0x02, after the one-byte key 0x10.
  /// </summary>
  [global::System.Serializable, ProtoBuf.ProtoContract(Name=@"CD")]
  public class CD : global::ProtoBuf.IExtensible
  {
    
    private int _CDID;
    /// <summary>
    /// IsRequired makes the serializer write this field even when it holds 0, so a zero CDID still
    /// appears on the wire as key 0x08 followed by 0x00.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"CDID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int CDID
    {
      get { return _CDID; }
      set { _CDID = value; }
    }
    private int _CDTime;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"CDTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int CDTime
    {
      get { return _CDTime; }
      set { _CDTime = value; }
    }
    /// <summary>
    /// Holds fields read from the wire whose tags this class does not declare, so they can be
    /// written back out. It stays null until ProtoBuf.Extensible.GetExtensionObject is asked to
    /// create it. Every class below keeps the same pair of members for the same purpose.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Explicit interface implementation, so the serializer reaches it only through an IExtensible
    /// reference. Passing createIfMissing as false returns the current value, possibly null,
    /// without allocating.
    /// </summary>
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
    
  /// <summary>
  /// Wraps a repeated list of CD so the whole list can be nested inside Actor as a single
  /// length-delimited field.
  /// </summary>
  [global::System.Serializable, ProtoBuf.ProtoContract(Name=@"CDSet")]
  public class CDSet : global::ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// Readonly and initialised inline, so the list is never null and the property has no setter.
    /// The deserializer fills it by adding entries, so merging data into an existing CDSet appends
    /// to the list rather than replacing it.
    /// </summary>
    private readonly List<CD> _cds = new List<CD>();
    /// <summary>
    /// Not packed: each CD is written as its own field-1 entry, key 0x0A followed by a length
    /// prefix. An empty list therefore produces no bytes at all.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"cds", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<CD> cds
    {
      get { return _cds; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
    
  /// <summary>
  /// A skill record holding a group id, a level and experience as three required varints under tags
  /// 1 to 3. In this file it appears only inside ActorSkillSet.
  /// </summary>
  [global::System.Serializable, ProtoBuf.ProtoContract(Name=@"ActorSkill")]
  public class ActorSkill : global::ProtoBuf.IExtensible
  {
    
    private int _skillgroupid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"skillgroupid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int skillgroupid
    {
      get { return _skillgroupid; }
      set { _skillgroupid = value; }
    }
    private int _skilllevel;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"skilllevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int skilllevel
    {
      get { return _skilllevel; }
      set { _skilllevel = value; }
    }
    private int _exp;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int exp
    {
      get { return _exp; }
      set { _exp = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
    
  /// <summary>
  /// List wrapper for ActorSkill. Actor nests it at tags 19 and 20 and the two update messages
  /// below nest it at tag 2, so its layout is shared by all three.
  /// </summary>
  [global::System.Serializable, ProtoBuf.ProtoContract(Name=@"ActorSkillSet")]
  public class ActorSkillSet : global::ProtoBuf.IExtensible
  {
    
    private readonly List<ActorSkill> _skills = new List<ActorSkill>();
    [global::ProtoBuf.ProtoMember(1, Name=@"skills", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<ActorSkill> skills
    {
      get { return _skills; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
    
  /// <summary>
  /// Pairs a 64-bit id with one ActorSkillSet. UpdateLearnActorSkillSet has the same shape and also
  /// uses tags 1 and 2, so the bytes of the two messages are indistinguishable; the receiver must
  /// know which one it holds from outside the payload.
  /// </summary>
  [global::System.Serializable, ProtoBuf.ProtoContract(Name=@"UpdateSettingActorSkillSet")]
  public class UpdateSettingActorSkillSet : global::ProtoBuf.IExtensible
  {
    
    private ulong _guid;
    /// <summary>
    /// FixedSize on a ulong writes exactly eight little-endian bytes after key 0x09 whatever the
    /// value, so an id of 1 costs as much as a very large one.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"guid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public ulong guid
    {
      get { return _guid; }
      set { _guid = value; }
    }
    /// <summary>
    /// Unlike the list members, this reference starts null. An ActorSkillSet must be assigned
    /// before setting_actorskills.skills is read, or a NullReferenceException follows.
    /// </summary>
    private ActorSkillSet _setting_actorskills;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"setting_actorskills", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public ActorSkillSet setting_actorskills
    {
      get { return _setting_actorskills; }
      set { _setting_actorskills = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
    
  [global::System.Serializable, ProtoBuf.ProtoContract(Name=@"UpdateLearnActorSkillSet")]
  public class UpdateLearnActorSkillSet : global::ProtoBuf.IExtensible
  {
    
    private ulong _guid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"guid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public ulong guid
    {
      get { return _guid; }
      set { _guid = value; }
    }
    private ActorSkillSet _learn_actorskills;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"learn_actorskills", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public ActorSkillSet learn_actorskills
    {
      get { return _learn_actorskills; }
      set { _learn_actorskills = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
    
  /// <summary>
  /// Full character snapshot. Tags jump from 5 to 8, so 6 and 7 are unused in this contract, and
  /// bytes arriving with those tags land in the extension object. Tags 1 to 15 take one-byte keys
  /// and tags 16 and above take two; for example, cdset at tag 18 is keyed 0x92 0x01.
  /// </summary>
  [global::System.Serializable, ProtoBuf.ProtoContract(Name=@"Actor")]
  public class Actor : global::ProtoBuf.IExtensible
  {
    
    private ulong _guid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"guid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public ulong guid
    {
      get { return _guid; }
      set { _guid = value; }
    }
    private int _cfgindex;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"cfgindex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int cfgindex
    {
      get { return _cfgindex; }
      set { _cfgindex = value; }
    }
    private string _name;
    /// <summary>
    /// Written as UTF-8 bytes behind a length prefix. Because the field is required, an empty name
    /// is still written as key 0x1A followed by length 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private string _head;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"head", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string head
    {
      get { return _head; }
      set { _head = value; }
    }
    private int _gender;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"gender", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int gender
    {
      get { return _gender; }
      set { _gender = value; }
    }
    private int _level;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    private int _exp;
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int exp
    {
      get { return _exp; }
      set { _exp = value; }
    }
    private int _hp_now;
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"hp_now", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int hp_now
    {
      get { return _hp_now; }
      set { _hp_now = value; }
    }
    /// <summary>
    /// Plain int ids, separate from the ActorSkill records in learn_actorskills and
    /// setting_actorskills. Each entry is written as its own tag-11 varint with key 0x58, not
    /// packed.
    /// </summary>
    private readonly List<int> _skills = new List<int>();
    [global::ProtoBuf.ProtoMember(11, Name=@"skills", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public List<int> skills
    {
      get { return _skills; }
    }
  
    /// <summary>
    /// Each entry is a fixed 8-byte value under key 0x61, so ten equipment ids cost ninety bytes.
    /// </summary>
    private readonly List<ulong> _equipments = new List<ulong>();
    [global::ProtoBuf.ProtoMember(12, Name=@"equipments", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public List<ulong> equipments
    {
      get { return _equipments; }
    }
  
    /// <summary>
    /// Values are stored by position, and nothing in this class gives meaning to an index, so
    /// producer and consumer must agree on the order.
    /// </summary>
    private readonly List<int> _battle_propertys = new List<int>();
    [global::ProtoBuf.ProtoMember(13, Name=@"battle_propertys", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public List<int> battle_propertys
    {
      get { return _battle_propertys; }
    }
  
    /// <summary>
    /// The enum is written as its integer value in varint form, so renumbering members of Class
    /// changes what existing data decodes to.
    /// </summary>
    private Class _profession;
    [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"profession", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public Class profession
    {
      get { return _profession; }
      set { _profession = value; }
    }
    private int _soul_set_id;
    [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name=@"soul_set_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int soul_set_id
    {
      get { return _soul_set_id; }
      set { _soul_set_id = value; }
    }
    private int _join_id;
    [global::ProtoBuf.ProtoMember(16, IsRequired = true, Name=@"join_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int join_id
    {
      get { return _join_id; }
      set { _join_id = value; }
    }
    private int _fight_value;
    [global::ProtoBuf.ProtoMember(17, IsRequired = true, Name=@"fight_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int fight_value
    {
      get { return _fight_value; }
      set { _fight_value = value; }
    }
    private CDSet _cdset;
    /// <summary>
    /// Starts null, like the nested sets at tags 19 and 20. A freshly constructed Actor needs all
    /// three assigned before their inner lists are touched.
    /// </summary>
    [global::ProtoBuf.ProtoMember(18, IsRequired = true, Name=@"cdset", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public CDSet cdset
    {
      get { return _cdset; }
      set { _cdset = value; }
    }
    private ActorSkillSet _learn_actorskills;
    [global::ProtoBuf.ProtoMember(19, IsRequired = true, Name=@"learn_actorskills", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public ActorSkillSet learn_actorskills
    {
      get { return _learn_actorskills; }
      set { _learn_actorskills = value; }
    }
    private ActorSkillSet _setting_actorskills;
    [global::ProtoBuf.ProtoMember(20, IsRequired = true, Name=@"setting_actorskills", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public ActorSkillSet setting_actorskills
    {
      get { return _setting_actorskills; }
      set { _setting_actorskills = value; }
    }
    /// <summary>
    /// active_equip_buildnum and max_equip_buildnum are independent ints. Nothing here keeps the
    /// first at or below the second, or ties either one to the number of entries in equipbuild.
    /// </summary>
    private int _active_equip_buildnum;
    [global::ProtoBuf.ProtoMember(21, IsRequired = true, Name=@"active_equip_buildnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int active_equip_buildnum
    {
      get { return _active_equip_buildnum; }
      set { _active_equip_buildnum = value; }
    }
    private int _max_equip_buildnum;
    [global::ProtoBuf.ProtoMember(22, IsRequired = true, Name=@"max_equip_buildnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int max_equip_buildnum
    {
      get { return _max_equip_buildnum; }
      set { _max_equip_buildnum = value; }
    }
    /// <summary>
    /// Entries are nested messages under tag 23, each keyed 0xBA 0x01 and then length-prefixed.
    /// Like every list here, an empty list writes nothing.
    /// </summary>
    private readonly List<EquipBuildData> _equipbuild = new List<EquipBuildData>();
    [global::ProtoBuf.ProtoMember(23, Name=@"equipbuild", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<EquipBuildData> equipbuild
    {
      get { return _equipbuild; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
    
  /// <summary>
  /// A single-field message naming an actor by id. ActorSkills below carries the same id at tag 1,
  /// plus a skill list at tag 2.
  /// </summary>
  [global::System.Serializable, ProtoBuf.ProtoContract(Name=@"RequestActorSkill")]
  public class RequestActorSkill : global::ProtoBuf.IExtensible
  {
    
    private ulong _actor_guid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"actor_guid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public ulong actor_guid
    {
      get { return _actor_guid; }
      set { _actor_guid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
    
  [global::System.Serializable, ProtoBuf.ProtoContract(Name=@"ActorSkills")]
  public class ActorSkills : global::ProtoBuf.IExtensible
  {
    
    private ulong _actor_guid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"actor_guid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public ulong actor_guid
    {
      get { return _actor_guid; }
      set { _actor_guid = value; }
    }
    private readonly List<int> _skills = new List<int>();
    [global::ProtoBuf.ProtoMember(2, Name=@"skills", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public List<int> skills
    {
      get { return _skills; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
    
  /// <summary>
  /// Holds an id and a fight value. Actor stores the same value under tag 17 while this message
  /// uses tag 2, so the bytes of one cannot be read as the other.
  /// </summary>
  [global::System.Serializable, ProtoBuf.ProtoContract(Name=@"ActorFightValueUpdate")]
  public class ActorFightValueUpdate : global::ProtoBuf.IExtensible
  {
    
    private ulong _actor_guid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"actor_guid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public ulong actor_guid
    {
      get { return _actor_guid; }
      set { _actor_guid = value; }
    }
    private int _fight_value;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"fight_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int fight_value
    {
      get { return _fight_value; }
      set { _fight_value = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
    
  /// <summary>
  /// Has the same id and int skill list as ActorSkills, plus a required step at tag 3. A reader
  /// that decoded these bytes as ActorSkills would put step into its extension object.
  /// </summary>
  [global::System.Serializable, ProtoBuf.ProtoContract(Name=@"UpdateActorSkill")]
  public class UpdateActorSkill : global::ProtoBuf.IExtensible
  {
    
    private ulong _guid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"guid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public ulong guid
    {
      get { return _guid; }
      set { _guid = value; }
    }
    private readonly List<int> _skills = new List<int>();
    [global::ProtoBuf.ProtoMember(2, Name=@"skills", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public List<int> skills
    {
      get { return _skills; }
    }
  
    private int _step;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"step", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int step
    {
      get { return _step; }
      set { _step = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
    
  /// <summary>
  /// Each Actor is a full nested message, so the encoded size grows with every actor's lists and
  /// nested sets.
  /// </summary>
  [global::System.Serializable, ProtoBuf.ProtoContract(Name=@"PlayerActorsList")]
  public class PlayerActorsList : global::ProtoBuf.IExtensible
  {
    
    private ulong _guid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"guid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public ulong guid
    {
      get { return _guid; }
      set { _guid = value; }
    }
    private readonly List<Actor> _actors = new List<Actor>();
    [global::ProtoBuf.ProtoMember(2, Name=@"actors", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<Actor> actors
    {
      get { return _actors; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
    
  /// <summary>
  /// Its only field is a PlayerRewardsType enum, written as a varint under key 0x08.
  /// </summary>
  [global::System.Serializable, ProtoBuf.ProtoContract(Name=@"GetPlayerReward")]
  public class GetPlayerReward : global::ProtoBuf.IExtensible
  {
    
    private PlayerRewardsType _type;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public PlayerRewardsType type
    {
      get { return _type; }
      set { _type = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

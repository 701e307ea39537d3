/*
 * Defines protobuf-net contracts for monsters and battle line-ups. Monster holds per-monster stats
 * and rewards. MonsterList and BattleActorList each pair a repeated nested list with a BattleType
 * under tags 1 and 2, and ClearMonsterList declares no fields at all. BabelDifficultData is a bare
 * list of fixed 64-bit values.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace Beltefen
{
    
  /// <summary>
  /// Unlike Actor, the tags here run from 1 to 10 without gaps, so every field key fits in one
  /// byte.
  /// </summary>
  [global::System.Serializable, ProtoBuf.ProtoContract(Name=@"Monster")]
  public class Monster : global::ProtoBuf.IExtensible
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
    /// <summary>
    /// Tag 3 places this repeated list between required scalars. Readers match values by tag, so
    /// where the property sits in the class does not matter.
    /// </summary>
    private readonly List<int> _skills = new List<int>();
    [global::ProtoBuf.ProtoMember(3, Name=@"skills", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public List<int> skills
    {
      get { return _skills; }
    }
  
    /// <summary>
    /// hp_now and hp_max at tag 8 are separate required ints. Nothing in this class keeps hp_now
    /// between 0 and hp_max.
    /// </summary>
    private int _hp_now;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"hp_now", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int hp_now
    {
      get { return _hp_now; }
      set { _hp_now = value; }
    }
    private ulong _prefix;
    /// <summary>
    /// Fixed eight bytes under key 0x29, unlike the varint ints around it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"prefix", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public ulong prefix
    {
      get { return _prefix; }
      set { _prefix = value; }
    }
    private MonsterClass _classify;
    /// <summary>
    /// The enum is written as its integer varint, so reordering MonsterClass members changes how
    /// existing data decodes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"classify", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public MonsterClass classify
    {
      get { return _classify; }
      set { _classify = value; }
    }
    private int _level;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    private int _hp_max;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"hp_max", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int hp_max
    {
      get { return _hp_max; }
      set { _hp_max = value; }
    }
    /// <summary>
    /// Reward amounts are signed ints written as TwosComplement, so a negative value would take ten
    /// bytes on the wire.
    /// </summary>
    private int _drop_exp;
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"drop_exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int drop_exp
    {
      get { return _drop_exp; }
      set { _drop_exp = value; }
    }
    private int _drop_coin;
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"drop_coin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int drop_coin
    {
      get { return _drop_coin; }
      set { _drop_coin = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
    
  [global::System.Serializable, ProtoBuf.ProtoContract(Name=@"MonsterList")]
  public class MonsterList : global::ProtoBuf.IExtensible
  {
    
    private readonly List<Monster> _monsters = new List<Monster>();
    [global::ProtoBuf.ProtoMember(1, Name=@"monsters", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<Monster> monsters
    {
      get { return _monsters; }
    }
  
    /// <summary>
    /// Required, so the battle type is written even when the list is empty. An empty MonsterList
    /// still encodes as key 0x10 followed by the enum value.
    /// </summary>
    private BattleType _type;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public BattleType type
    {
      get { return _type; }
      set { _type = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
    
  /// <summary>
  /// Declares no fields, so a fresh instance serializes to zero bytes and any incoming fields go
  /// only to the extension object.
  /// </summary>
  [global::System.Serializable, ProtoBuf.ProtoContract(Name=@"ClearMonsterList")]
  public class ClearMonsterList : global::ProtoBuf.IExtensible
  {
    
    private global::ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
    
  /// <summary>
  /// Uses the same tag layout as MonsterList, with ActorInBattle in place of Monster, so only the
  /// nested element type tells the two apart.
  /// </summary>
  [global::System.Serializable, ProtoBuf.ProtoContract(Name=@"BattleActorList")]
  public class BattleActorList : global::ProtoBuf.IExtensible
  {
    
    private readonly List<ActorInBattle> _actors = new List<ActorInBattle>();
    [global::ProtoBuf.ProtoMember(1, Name=@"actors", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<ActorInBattle> actors
    {
      get { return _actors; }
    }
  
    private BattleType _type;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public BattleType type
    {
      get { return _type; }
      set { _type = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
    
  [global::System.Serializable, ProtoBuf.ProtoContract(Name=@"BabelDifficultData")]
  public class BabelDifficultData : global::ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// Each entry is an unpacked fixed64 under key 0x09, taking nine bytes per value. An empty list
    /// serializes to nothing.
    /// </summary>
    private readonly List<ulong> _difficult = new List<ulong>();
    [global::ProtoBuf.ProtoMember(1, Name=@"difficult", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public List<ulong> difficult
    {
      get { return _difficult; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

/*
 * Defines protobuf-net message contracts for an equipment item: a root EquipItem holding scalar
 * identifiers and levels, plus three repeated lists of nested messages (EquipSlot entries and two
 * lists of EquipProp type/value pairs). The serializer reads and writes each member by its
 * ProtoMember tag number, so those numbers, not the property names, fix the wire format and must
 * stay stable. Each class keeps an extension object, so fields it does not declare are preserved
 * when a message is read and written again.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Beltefen
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EquipItem")]
  public class EquipItem : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// protobuf-net creates instances through this parameterless constructor before filling members
    /// from the stream.
    /// </summary>
    public EquipItem() {}
  
    private ulong _guid;
    /// <summary>
    /// FixedSize makes this ulong a fixed64 field that always takes eight bytes on the wire;
    /// IsRequired means it is written even when it is zero.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"guid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public ulong guid
    {
      get { return _guid; }
      set { _guid = value; }
    }
    private int _cfgindex;
    /// <summary>
    /// TwosComplement encodes the int as a plain varint, so a negative value such as -1 takes ten
    /// bytes rather than one.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"cfgindex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int cfgindex
    {
      get { return _cfgindex; }
      set { _cfgindex = value; }
    }
    private int _identify;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"identify", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int identify
    {
      get { return _identify; }
      set { _identify = value; }
    }
    /// <summary>
    /// Repeated field with no setter: the deserializer appends each incoming EquipSlot to this
    /// existing list. The list starts empty, is never null, and writes nothing when empty.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Beltefen.EquipItem.EquipSlot> _slots = new global::System.Collections.Generic.List<Beltefen.EquipItem.EquipSlot>();
    [global::ProtoBuf.ProtoMember(5, Name=@"slots", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Beltefen.EquipItem.EquipSlot> slots
    {
      get { return _slots; }
    }
  
    /// <summary>
    /// Repeated EquipProp entries under tag 7, filled the same way as slots.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Beltefen.EquipItem.EquipProp> _random = new global::System.Collections.Generic.List<Beltefen.EquipItem.EquipProp>();
    [global::ProtoBuf.ProtoMember(7, Name=@"random", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Beltefen.EquipItem.EquipProp> random
    {
      get { return _random; }
    }
  
    /// <summary>
    /// Uses the same EquipProp message as random, so only the tag number (8 versus 7) separates the
    /// two lists on the wire.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Beltefen.EquipItem.EquipProp> _attach = new global::System.Collections.Generic.List<Beltefen.EquipItem.EquipProp>();
    [global::ProtoBuf.ProtoMember(8, Name=@"attach", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Beltefen.EquipItem.EquipProp> attach
    {
      get { return _attach; }
    }
  
    private ulong _prefix;
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"prefix", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public ulong prefix
    {
      get { return _prefix; }
      set { _prefix = value; }
    }
    private ulong _actor_owner;
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"actor_owner", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public ulong actor_owner
    {
      get { return _actor_owner; }
      set { _actor_owner = value; }
    }
    private int _enhance_level;
    [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"enhance_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int enhance_level
    {
      get { return _enhance_level; }
      set { _enhance_level = value; }
    }
    /// <summary>
    /// The enum is written as the varint of its underlying integer, and IsRequired writes it even
    /// when that value is zero.
    /// </summary>
    private Beltefen.MarketType _market_type;
    [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"market_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public Beltefen.MarketType market_type
    {
      get { return _market_type; }
      set { _market_type = value; }
    }
    private int _legend_attr_id;
    [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"legend_attr_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int legend_attr_id
    {
      get { return _legend_attr_id; }
      set { _legend_attr_id = value; }
    }
    private int _legend_attr_lv;
    [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"legend_attr_lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int legend_attr_lv
    {
      get { return _legend_attr_lv; }
      set { _legend_attr_lv = value; }
    }
    /// <summary>
    /// Stores stream fields that no member declares. It is created by Extensible.GetExtensionObject
    /// only when createIfMissing is true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  
    /// <summary>
    /// Nested message for each slots element. Its tags 1 and 2 are numbered independently of the
    /// outer message's tags.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EquipSlot")]
    public class EquipSlot : global::ProtoBuf.IExtensible
    {
      public EquipSlot() {}
   
      private int _state;
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int state
      {
        get { return _state; }
        set { _state = value; }
      }
      private int _cfgindex;
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"cfgindex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int cfgindex
      {
        get { return _cfgindex; }
        set { _cfgindex = value; }
      }
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    /// <summary>
    /// Nested type/value pair shared by the random and attach lists.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EquipProp")]
    public class EquipProp : global::ProtoBuf.IExtensible
    {
      public EquipProp() {}
   
      private Beltefen.PropertyType _type;
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public Beltefen.PropertyType type
      {
        get { return _type; }
        set { _type = value; }
      }
      private int _value;
      /// <summary>
      /// Signed varint like the other ints, so negative values are allowed but encode in ten bytes.
      /// </summary>
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int value
      {
        get { return _value; }
        set { _value = value; }
      }
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
  }
}

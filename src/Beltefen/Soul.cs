/*
 * Models one soul as a protobuf-net message, with a nested Property type for its extra attributes.
 * The outer message holds two fixed64 guids, one for the soul and one for its owning actor, four
 * required numbers, an active flag, and repeated lists of Property entries and skill ids. Property
 * entries are written as nested length-delimited messages inside field 9, so each list keeps its
 * order on the wire.
 */
using System;
using ProtoBuf;

namespace Beltefen
{
  /// <summary>
  /// One soul: config, owner actor, level, step, exp, extra properties and skills.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Soul")]
  public class Soul : global::ProtoBuf.IExtensible
  {
    private ulong _guid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"guid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public ulong guid
    {
      get { return _guid; }
      set { _guid = value; }
    }
    /// <summary>
    /// Encoded as fixed64 like guid, and the class does not check that it names an existing actor.
    /// </summary>
    private ulong _actor_owner;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"actor_owner", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public ulong actor_owner
    {
      get { return _actor_owner; }
      set { _actor_owner = value; }
    }
    private int _level;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    private int _step;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"step", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int step
    {
      get { return _step; }
      set { _step = value; }
    }
    private int _cfgindex;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"cfgindex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int cfgindex
    {
      get { return _cfgindex; }
      set { _cfgindex = value; }
    }
    /// <summary>
    /// Unsigned and varint-encoded, so any value up to 4294967295 fits, and values above
    /// int.MaxValue take five bytes.
    /// </summary>
    private uint _exp;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint exp
    {
      get { return _exp; }
      set { _exp = value; }
    }
    /// <summary>
    /// Held independently of exp, and the class never compares the two, so exp can exceed next_exp
    /// unless the code that fills them keeps them in step.
    /// </summary>
    private uint _next_exp;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"next_exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint next_exp
    {
      get { return _next_exp; }
      set { _next_exp = value; }
    }
    /// <summary>
    /// Always written, so false appears as a zero varint under key byte 0x40.
    /// </summary>
    private bool _is_active;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"is_active", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool is_active
    {
      get { return _is_active; }
      set { _is_active = value; }
    }
    /// <summary>
    /// Each Property goes out as its own length-delimited entry under field 9, in list order.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Beltefen.Soul.Property> _extend = new global::System.Collections.Generic.List<Beltefen.Soul.Property>();
    [global::ProtoBuf.ProtoMember(9, Name=@"extend", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Beltefen.Soul.Property> extend
    {
      get { return _extend; }
    }
    /// <summary>
    /// Skill ids are bare varints, each with key byte 0x50, because the list is not packed.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _skills = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(10, Name=@"skills", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> skills
    {
      get { return _skills; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    /// <summary>
    /// One extra property of a soul.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Property")]
    public class Property : global::ProtoBuf.IExtensible
    {
      /// <summary>
      /// The only field of a Property, written as a varint of the PropertyType's underlying value
      /// and always present.
      /// </summary>
      private Beltefen.PropertyType _type;
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public Beltefen.PropertyType type
      {
        get { return _type; }
        set { _type = value; }
      }
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  }
  
}

/*
 * Defines protobuf-net contracts for per-id item-use settings. MedicOptionSetting pairs a 64-bit
 * id with a list of UseMedicOption entries, and MedicOptionSettingReply returns a single Result.
 * Each option holds two required ints.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace Beltefen
{
    
  /// <summary>
  /// config_id and when_to_use are plain ints. This class does not limit when_to_use to any range,
  /// so the meaning of its values is fixed only by the code that reads it.
  /// </summary>
  [global::System.Serializable, ProtoBuf.ProtoContract(Name=@"UseMedicOption")]
  public class UseMedicOption : global::ProtoBuf.IExtensible
  {
    
    private int _config_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"config_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int config_id
    {
      get { return _config_id; }
      set { _config_id = value; }
    }
    private int _when_to_use;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"when_to_use", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int when_to_use
    {
      get { return _when_to_use; }
      set { _when_to_use = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
    
  [global::System.Serializable, ProtoBuf.ProtoContract(Name=@"MedicOptionSetting")]
  public class MedicOptionSetting : global::ProtoBuf.IExtensible
  {
    
    private ulong _guid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"guid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public ulong guid
    {
      get { return _guid; }
      set { _guid = value; }
    }
    /// <summary>
    /// The member is named Setting with a capital S, both as the property and as the wire name. An
    /// empty list writes nothing after the id.
    /// </summary>
    private readonly List<UseMedicOption> _Setting = new List<UseMedicOption>();
    [global::ProtoBuf.ProtoMember(2, Name=@"Setting", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<UseMedicOption> Setting
    {
      get { return _Setting; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
    
  [global::System.Serializable, ProtoBuf.ProtoContract(Name=@"MedicOptionSettingReply")]
  public class MedicOptionSettingReply : global::ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// Result is sent as its integer varint under key 0x08 and, being required, is always present.
    /// </summary>
    private Result _ret;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public Result ret
    {
      get { return _ret; }
      set { _ret = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

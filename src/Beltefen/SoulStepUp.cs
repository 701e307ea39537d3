/*
 * Carries, in one protobuf-net message, the guid of the soul to raise, a list of guids of the
 * souls to consume and an is_equiped flag.
 */
using System;
using ProtoBuf;

namespace Beltefen
{
  /// <summary>
  /// Raises the step of a soul by consuming other souls.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SoulStepUp")]
  public class SoulStepUp : global::ProtoBuf.IExtensible
  {
    private ulong _soul_guid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"soul_guid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public ulong soul_guid
    {
      get { return _soul_guid; }
      set { _soul_guid = value; }
    }
    /// <summary>
    /// Each consumed guid is a separate fixed64 entry costing nine bytes with its key, so two souls
    /// add 18 bytes. The list may be empty or repeat a guid, since the class checks neither.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ulong> _guid = new global::System.Collections.Generic.List<ulong>();
    [global::ProtoBuf.ProtoMember(2, Name=@"guid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public global::System.Collections.Generic.List<ulong> guid
    {
      get { return _guid; }
    }
    private bool _is_equiped;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"is_equiped", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool is_equiped
    {
      get { return _is_equiped; }
      set { _is_equiped = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

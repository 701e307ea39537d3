/*
 * Reports the outcome of one rotating-market purchase as a protobuf-net message holding a result
 * code and a guid.
 */
using System;
using ProtoBuf;

namespace Beltefen
{
  /// <summary>
  /// Result of buying a good from a rotating market; result is a Beltefen.Result value.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RandomStoreOpResult")]
  public class RandomStoreOpResult : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Held as a plain int, so reading it as Beltefen.Result takes an explicit cast, and any int
    /// decodes, including values with no matching enum member.
    /// </summary>
    private int _result;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int result
    {
      get { return _result; }
      set { _result = value; }
    }
    /// <summary>
    /// FixedSize makes this a fixed64 field, always eight bytes after key byte 0x11, whatever the
    /// value.
    /// </summary>
    private ulong _guid;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"guid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public ulong guid
    {
      get { return _guid; }
      set { _guid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

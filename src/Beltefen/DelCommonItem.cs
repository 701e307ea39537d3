/*
 * Names one common item to delete by its 64-bit id, as a protobuf message with a single required
 * fixed-size field at tag 1.
 */
using System;
using ProtoBuf;

namespace Beltefen
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DelCommonItem")]
  public class DelCommonItem : global::ProtoBuf.IExtensible
  {
    private ulong _guid;
    private global::ProtoBuf.IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"guid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public ulong guid
    {
      get { return _guid; }
      set { _guid = value; }
    }
    /// <summary>
    /// Unknown tags read from the wire are stored here and written out again on serialization.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

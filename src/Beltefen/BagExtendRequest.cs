/*
 * Identifies a bag by 64-bit id, type and sub-type as a protobuf message. Its three members match
 * tags 1 to 3 of BagExtendData in number and encoding, so the two messages share a wire layout for
 * those fields.
 */
using System;
using ProtoBuf;

namespace Beltefen
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BagExtendRequest")]
  public class BagExtendRequest : global::ProtoBuf.IExtensible
  {

    private ulong _guid;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"guid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public ulong guid
    {
      get { return _guid; }
      set { _guid = value; }
    }
    /// <summary>
    /// Each field is declared beside its property here, but the wire layout still depends only on
    /// the tag numbers.
    /// </summary>
    private int _bag_type;

    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"bag_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int bag_type
    {
      get { return _bag_type; }
      set { _bag_type = value; }
    }
    private int _sub_type;

    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"sub_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int sub_type
    {
      get { return _sub_type; }
      set { _sub_type = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

/*
 * Carries one required integer, guide_content, as field 1 of a protobuf-net message. The class
 * itself enforces no range on it.
 */
using System;
using ProtoBuf;

namespace Beltefen
{
  /// <summary>
  /// Marks one guide bit (0..63) as done.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NewbieGuide")]
  public class NewbieGuide : global::ProtoBuf.IExtensible
  {
    private int _guide_content;
    /// <summary>
    /// As a varint, values 0 to 127 cost one byte and any negative value costs ten.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"guide_content", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int guide_content
    {
      get { return _guide_content; }
      set { _guide_content = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

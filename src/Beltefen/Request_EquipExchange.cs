/*
 * Requests one exchange as a protobuf-net message holding a list of source equipment guids, an int
 * exchange type and the target profession as a Beltefen.Class enum.
 */
using System;
using ProtoBuf;

namespace Beltefen
{
  /// <summary>
  /// Asks to exchange the source equipments for one of the given profession.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Request_EquipExchange")]
  public class Request_EquipExchange : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Each guid is its own fixed64 entry with key byte 0x09, nine bytes in all, so three guids
    /// take 27 bytes, and an empty list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ulong> _src_guids = new global::System.Collections.Generic.List<ulong>();
    [global::ProtoBuf.ProtoMember(1, Name=@"src_guids", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public global::System.Collections.Generic.List<ulong> src_guids
    {
      get { return _src_guids; }
    }
    /// <summary>
    /// A plain int rather than an enum, so any value passes through this class unchecked.
    /// </summary>
    private int _type;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    private Beltefen.Class _profession;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"profession", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public Beltefen.Class profession
    {
      get { return _profession; }
      set { _profession = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

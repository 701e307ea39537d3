/*
 * Pairs a State and a cell index with the ids of the pets assigned to that cell. The first two
 * fields are required varints, and petids is a repeated int field that may be empty.
 */
using System;
using ProtoBuf;

namespace Beltefen
{
  /// <summary>
  /// The pets working in one onhook cell (sent by the client and echoed back).
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OnhookPetList")]
  public class OnhookPetList : global::ProtoBuf.IExtensible
  {
    private Beltefen.State _state;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public Beltefen.State state
    {
      get { return _state; }
      set { _state = value; }
    }
    private int _index;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int index
    {
      get { return _index; }
      set { _index = value; }
    }
    /// <summary>
    /// Without IsPacked, each id is written with its own tag, so three ids cost three tag bytes
    /// plus their varints. The list is never null, and decoding appends to it.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _petids = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(3, Name=@"petids", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> petids
    {
      get { return _petids; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

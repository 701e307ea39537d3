/*
 * Names a cell by index together with a State value, as two required varint fields of a
 * protobuf-net message.
 */
using System;
using ProtoBuf;

namespace Beltefen
{
  /// <summary>
  /// Stops the running job of one onhook cell.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OverOnhook")]
  public class OverOnhook : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The tag order here is index first and state second, the reverse of OnHookCurData and
    /// OnhookPetList. When mapping between these messages, match the field numbers, not the
    /// positions.
    /// </summary>
    private int _index;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int index
    {
      get { return _index; }
      set { _index = value; }
    }
    private Beltefen.State _state;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public Beltefen.State state
    {
      get { return _state; }
      set { _state = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

/*
 * Carries a cell index and a quest queue as a protobuf-net message. Its fields 1 and 2 match the
 * index and onhookid fields of QuestingCellData in number and type, so those two fields decode the
 * same from either message's bytes.
 */
using System;
using ProtoBuf;

namespace Beltefen
{
  /// <summary>
  /// The quest queue of one questing cell (sent by the client and echoed back).
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"QuestingIDList")]
  public class QuestingIDList : global::ProtoBuf.IExtensible
  {
    private int _index;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int index
    {
      get { return _index; }
      set { _index = value; }
    }
    /// <summary>
    /// An empty queue writes no field-2 entries at all, so on read it cannot be told apart from a
    /// list that was never filled.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Beltefen.QuestingIDListData> _onhookid = new global::System.Collections.Generic.List<Beltefen.QuestingIDListData>();
    [global::ProtoBuf.ProtoMember(2, Name=@"onhookid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Beltefen.QuestingIDListData> onhookid
    {
      get { return _onhookid; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

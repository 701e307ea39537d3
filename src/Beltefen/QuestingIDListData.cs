/*
 * Wraps one quest id in its own protobuf-net message so it can sit in the repeated queue fields of
 * QuestingCellData and QuestingIDList.
 */
using System;
using ProtoBuf;

namespace Beltefen
{
  /// <summary>
  /// One queued quest id.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"QuestingIDListData")]
  public class QuestingIDListData : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Always written because it is required, so an id of 0 still appears on the wire as 08 00.
    /// </summary>
    private int _onhookid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"onhookid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int onhookid
    {
      get { return _onhookid; }
      set { _onhookid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

/*
 * Wraps every questing cell of the player in one protobuf-net message whose only field is a
 * repeated list of QuestingCellData.
 */
using System;
using ProtoBuf;

namespace Beltefen
{
  /// <summary>
  /// All questing cells of the player.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"QuestingContainer")]
  public class QuestingContainer : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Cells are written in list order, one length-delimited entry each, and nothing here ties a
    /// list position to a cell's own index field, so the two can differ.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Beltefen.QuestingCellData> _questings = new global::System.Collections.Generic.List<Beltefen.QuestingCellData>();
    [global::ProtoBuf.ProtoMember(1, Name=@"questings", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Beltefen.QuestingCellData> questings
    {
      get { return _questings; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

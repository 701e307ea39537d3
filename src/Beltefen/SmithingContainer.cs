/*
 * Wraps every smithing cell of the player in one protobuf-net message with a single repeated field
 * of SmithingCellData.
 */
using System;
using ProtoBuf;

namespace Beltefen
{
  /// <summary>
  /// All smithing cells of the player.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SmithingContainer")]
  public class SmithingContainer : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Written in list order, one length-delimited entry per cell, and this class does not tie a
    /// list position to a cell's index field.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Beltefen.SmithingCellData> _smithings = new global::System.Collections.Generic.List<Beltefen.SmithingCellData>();
    [global::ProtoBuf.ProtoMember(1, Name=@"smithings", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Beltefen.SmithingCellData> smithings
    {
      get { return _smithings; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

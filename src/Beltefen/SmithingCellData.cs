/*
 * Describes one smithing cell as a protobuf-net message with the same field numbers as
 * QuestingCellData, except that its queue holds plain int ids instead of wrapper messages.
 * SmithingContainer holds a list of these cells.
 */
using System;
using ProtoBuf;

namespace Beltefen
{
  /// <summary>
  /// One smithing cell: recipe queue, pets and running job.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SmithingCellData")]
  public class SmithingCellData : global::ProtoBuf.IExtensible
  {
    private int _index;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int index
    {
      get { return _index; }
      set { _index = value; }
    }
    /// <summary>
    /// Unlike the questing queue, each id here is a bare varint under key byte 0x10, so the two
    /// kinds of queue are not wire-compatible with each other.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _onhookid = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(2, Name=@"onhookid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> onhookid
    {
      get { return _onhookid; }
    }
    private readonly global::System.Collections.Generic.List<int> _petids = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(3, Name=@"petids", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> petids
    {
      get { return _petids; }
    }
    /// <summary>
    /// Starts null and is filled only by assignment or by reading field 4.
    /// </summary>
    private Beltefen.OnHookCurCell _curdata;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"curdata", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Beltefen.OnHookCurCell curdata
    {
      get { return _curdata; }
      set { _curdata = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

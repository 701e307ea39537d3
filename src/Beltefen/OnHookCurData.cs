/*
 * Reports a State, a cell index and that cell's current job together. The job is an OnHookCurCell
 * written as a length-prefixed sub-message under tag 3. All three fields are required, so
 * protobuf-net writes each one every time.
 */
using System;
using ProtoBuf;

namespace Beltefen
{
  /// <summary>
  /// The running job of one onhook cell changed.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OnHookCurData")]
  public class OnHookCurData : global::ProtoBuf.IExtensible
  {
    private Beltefen.State _state;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public Beltefen.State state
    {
      get { return _state; }
      set { _state = value; }
    }
    /// <summary>
    /// The index picks which cell the update concerns, and nothing here checks it against a range.
    /// </summary>
    private int _index;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int index
    {
      get { return _index; }
      set { _index = value; }
    }
    /// <summary>
    /// curdata holds a reference, so two messages given the same OnHookCurCell share that object.
    /// </summary>
    private Beltefen.OnHookCurCell _curdata;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"curdata", DataFormat = global::ProtoBuf.DataFormat.Default)]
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

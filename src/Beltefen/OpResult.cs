/*
 * Reports the outcome of an operation as three required varint fields under tags 1 to 3: a raw int
 * result, a LogicOpType and an ItemOpType.
 */
using System;
using ProtoBuf;

namespace Beltefen
{
  /// <summary>
  /// Generic result of an operation; result is a Beltefen.Result value.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OpResult")]
  public class OpResult : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// result is declared as an int rather than an enum, so any integer decodes into it unchanged
    /// and callers compare it against numbers themselves.
    /// </summary>
    private int _result;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int result
    {
      get { return _result; }
      set { _result = value; }
    }
    private Beltefen.LogicOpType _logictype;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"logictype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public Beltefen.LogicOpType logictype
    {
      get { return _logictype; }
      set { _logictype = value; }
    }
    /// <summary>
    /// Renumbering ItemOpType members changes the value peers read from tag 3.
    /// </summary>
    private Beltefen.ItemOpType _type;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public Beltefen.ItemOpType type
    {
      get { return _type; }
      set { _type = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

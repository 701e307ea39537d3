/*
 * Returns three required fields, all varints written even when zero: result as the Result enum's
 * integer, then type and index as ints.
 */
using System;
using ProtoBuf;

namespace Beltefen
{
  /// <summary>
  /// Result of UseAltar; for type 1 index is the altar slot used.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UseAltarReply")]
  public class UseAltarReply : global::ProtoBuf.IExtensible
  {
    private Beltefen.Result _result;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public Beltefen.Result result
    {
      get { return _result; }
      set { _result = value; }
    }
    /// <summary>
    /// type sits in field 2 and index in field 3; a reader matches fields by these numbers, not by
    /// their order or name, so the numbers must not be swapped.
    /// </summary>
    private int _type;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    private int _index;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int index
    {
      get { return _index; }
      set { _index = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Creates the extension store only when createIfMissing is true; otherwise it returns whatever
    /// is already held, which may be null.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

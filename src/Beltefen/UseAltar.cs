/*
 * Sends two required ints, altarid and type, both varint-encoded and always written; the class
 * accepts any int and sends it as given.
 */
using System;
using ProtoBuf;

namespace Beltefen
{
  /// <summary>
  /// Uses an altar: type 0 the ground altar, type 1 a slot altar.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UseAltar")]
  public class UseAltar : global::ProtoBuf.IExtensible
  {
    private int _altarid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"altarid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int altarid
    {
      get { return _altarid; }
      set { _altarid = value; }
    }
    private int _type;
    /// <summary>
    /// A negative type still encodes, taking ten bytes as a varint.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

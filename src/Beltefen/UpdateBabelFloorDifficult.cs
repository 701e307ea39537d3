/*
 * Sends two required ints, floor in field 1 and difficult in field 2, each as a varint that is
 * written even when it is zero.
 */
using System;
using ProtoBuf;

namespace Beltefen
{
  /// <summary>
  /// New difficulty of one babel floor.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UpdateBabelFloorDifficult")]
  public class UpdateBabelFloorDifficult : global::ProtoBuf.IExtensible
  {
    private int _floor;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"floor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int floor
    {
      get { return _floor; }
      set { _floor = value; }
    }
    private int _difficult;
    /// <summary>
    /// A negative difficult value still encodes, but as a ten-byte varint.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"difficult", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int difficult
    {
      get { return _difficult; }
      set { _difficult = value; }
    }
    /// <summary>
    /// protobuf-net fills this on demand with fields read from the wire that are not declared here,
    /// so they are written back out unchanged.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

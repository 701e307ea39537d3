/*
 * Carries three required fields that protobuf-net always writes, even as zero: two ints as varints
 * and the actor's 64-bit id as a fixed eight-byte value.
 */
using System;
using ProtoBuf;

namespace Beltefen
{
  /// <summary>
  /// Takes a glyph off an actor; slot is soul set id * 4 + slot (sent by the client and echoed back).
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UnEquipGlyph")]
  public class UnEquipGlyph : global::ProtoBuf.IExtensible
  {
    private int _index;
    /// <summary>
    /// TwosComplement is a plain varint, so a negative index takes ten bytes on the wire, while
    /// small positive ones take one or two.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int index
    {
      get { return _index; }
      set { _index = value; }
    }
    private ulong _actor_guid;
    /// <summary>
    /// FixedSize makes this a fixed64 field of eight bytes whatever the value, so a reader must
    /// expect wire type 1 at field 2.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"actor_guid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public ulong actor_guid
    {
      get { return _actor_guid; }
      set { _actor_guid = value; }
    }
    private int _slot;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"slot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int slot
    {
      get { return _slot; }
      set { _slot = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

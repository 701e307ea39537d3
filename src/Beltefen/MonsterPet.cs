/*
 * Describes one pet with three required integer fields, id, character and loyalvalue, which
 * protobuf-net serializes as varints under tags 1 to 3. MonsterPetList repeats this type to carry
 * a whole roster.
 */
using System;
using ProtoBuf;

namespace Beltefen
{
  /// <summary>
  /// One owned pet: its id (also its monster type index), character and loyalty.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MonsterPet")]
  public class MonsterPet : global::ProtoBuf.IExtensible
  {
    private int _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _character;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"character", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int character
    {
      get { return _character; }
      set { _character = value; }
    }
    /// <summary>
    /// Nothing here bounds loyalvalue: any int, including a negative one, round-trips, and a value
    /// such as 100 fits in one byte.
    /// </summary>
    private int _loyalvalue;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"loyalvalue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int loyalvalue
    {
      get { return _loyalvalue; }
      set { _loyalvalue = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

/*
 * Reports one added equipment item with the 64-bit id of its source and an add-type as a protobuf
 * message. Unlike the common-item message it holds a single object, not a list. The item and the
 * source id are always written.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Beltefen
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AddEquipItem")]
  public class AddEquipItem : global::ProtoBuf.IExtensible
  {
    private Beltefen.EquipItem _equipments;
    private ulong _source_guid;
    private Beltefen.ItemAddType _Type;
    private global::ProtoBuf.IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"equipments", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Beltefen.EquipItem equipments
    {
      get { return _equipments; }
      set { _equipments = value; }
    }

    /// <summary>
    /// The id takes eight bytes on the wire, whatever its size.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"source_guid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public ulong source_guid
    {
      get { return _source_guid; }
      set { _source_guid = value; }
    }
    /// <summary>
    /// Type is encoded as a varint, and a value equal to the LOADADD default is left off the wire
    /// entirely.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(Beltefen.ItemAddType.LOADADD)]
    public Beltefen.ItemAddType Type
    {
      get { return _Type; }
      set { _Type = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

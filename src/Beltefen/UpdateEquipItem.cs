/*
 * Pairs one EquipItem (field 1) with a list of PropertyChange entries (field 2) and an ItemOpType
 * (field 3); the nested messages are written length-prefixed, and the enum as a varint.
 */
using System;
using ProtoBuf;

namespace Beltefen
{
  /// <summary>
  /// Replaces one equipment, with the property changes of the actor wearing it.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UpdateEquipItem")]
  public class UpdateEquipItem : global::ProtoBuf.IExtensible
  {
    private Beltefen.EquipItem _equipments;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"equipments", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Beltefen.EquipItem equipments
    {
      get { return _equipments; }
      set { _equipments = value; }
    }
    /// <summary>
    /// Created with the object and never replaced, so it is never null; protobuf-net adds decoded
    /// entries to this same list, and an empty list writes nothing because field 2 is repeated and
    /// not required.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Beltefen.PropertyChange> _changes = new global::System.Collections.Generic.List<Beltefen.PropertyChange>();
    [global::ProtoBuf.ProtoMember(2, Name=@"changes", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Beltefen.PropertyChange> changes
    {
      get { return _changes; }
    }
    private Beltefen.ItemOpType _op_type;
    /// <summary>
    /// op_type is required, so its zero value is still sent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"op_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public Beltefen.ItemOpType op_type
    {
      get { return _op_type; }
      set { _op_type = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

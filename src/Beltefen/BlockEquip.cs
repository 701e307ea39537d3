/*
 * Lists equipped equipment for a 64-bit id as a protobuf message, with the repeated items at tag 2
 * and a required page number at tag 3.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Beltefen
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BlockEquip")]
  public class BlockEquip : global::ProtoBuf.IExtensible
  {
    private ulong _guid;
    /// <summary>
    /// The list is readonly, so deserialization appends into it. Merging a second message into the
    /// same instance adds to the entries already there.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Beltefen.EquipItem> _equiped_equipments = new global::System.Collections.Generic.List<Beltefen.EquipItem>();
    private int _page;
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// The id is written as a fixed 8 bytes, so large ids cost no more than small ones.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"guid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public ulong guid
    {
      get { return _guid; }
      set { _guid = value; }
    }
    [global::ProtoBuf.ProtoMember(2, Name=@"equiped_equipments", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<Beltefen.EquipItem> equiped_equipments
    {
      get { return _equiped_equipments; }
    }
  
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"page", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int page
    {
      get { return _page; }
      set { _page = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

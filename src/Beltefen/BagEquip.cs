/*
 * Carries one page of a bag's equipment as a protobuf message: the bag's 64-bit id, a repeated
 * list of equipment items and the page number.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Beltefen
{ 
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BagEquip")]
  public class BagEquip : global::ProtoBuf.IExtensible
  {
    private ulong _guid;
    private int _page;
    /// <summary>
    /// The list is get-only, so the deserializer fills this same instance in wire order. A sender
    /// populates it with Add rather than replacing it.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Beltefen.EquipItem> _equipments = new global::System.Collections.Generic.List<Beltefen.EquipItem>();
    private global::ProtoBuf.IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"guid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public ulong guid
    {
      get { return _guid; }
      set { _guid = value; }
    }
    [global::ProtoBuf.ProtoMember(2, Name=@"equipments", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<Beltefen.EquipItem> equipments
    {
      get { return _equipments; }
    }
  
    /// <summary>
    /// Page sits at tag 3 although it is declared after the list, because tags, not member order,
    /// decide the wire layout.
    /// </summary>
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

/*
 * Wraps a batch of items, the 64-bit id of their source and an add-type into one protobuf message.
 * Items form a repeated field at tag 1, and the source id is always written. Type is left out of
 * the output when it equals LOADADD.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Beltefen
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AddCommonItem")]
  public class AddCommonItem : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The list is readonly and has no setter, so deserialization appends into this same list. An
    /// empty list sends no item entries.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Beltefen.Item> _items = new global::System.Collections.Generic.List<Beltefen.Item>();
    private ulong _source_guid;
    private Beltefen.ItemAddType _Type;
    private global::ProtoBuf.IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<Beltefen.Item> items
    {
      get { return _items; }
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"source_guid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public ulong source_guid
    {
      get { return _source_guid; }
      set { _source_guid = value; }
    }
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

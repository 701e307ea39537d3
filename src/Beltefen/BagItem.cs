/*
 * Carries one page of a bag's common items as a protobuf message. It has the same shape as
 * BagEquip but holds Item entries at tag 2.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Beltefen
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BagItem")]
  public class BagItem : global::ProtoBuf.IExtensible
  {
    private ulong _guid;
    /// <summary>
    /// The list is never null and never replaced. An empty list writes no tag-2 entries, and a
    /// reader then sees zero items.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Beltefen.Item> _items = new global::System.Collections.Generic.List<Beltefen.Item>();
    private int _page;
    private global::ProtoBuf.IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"guid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public ulong guid
    {
      get { return _guid; }
      set { _guid = value; }
    }
    [global::ProtoBuf.ProtoMember(2, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<Beltefen.Item> items
    {
      get { return _items; }
    }
  
    /// <summary>
    /// Page is required, so page 0 is still written.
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

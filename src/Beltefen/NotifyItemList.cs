/*
 * Wraps a repeated list of NotifyItem messages under tag 1, encoding each item as its own
 * length-prefixed sub-message.
 */
using System;
using ProtoBuf;

namespace Beltefen
{
  /// <summary>
  /// Items just gained, for sounds and the gain notices.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NotifyItemList")]
  public class NotifyItemList : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The list is created with the object and never replaced, so items is never null. Decoding
    /// adds to its current contents, and an empty list sends no bytes for the field.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Beltefen.NotifyItem> _items = new global::System.Collections.Generic.List<Beltefen.NotifyItem>();
    [global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Beltefen.NotifyItem> items
    {
      get { return _items; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

/*
 * Wraps one Item as nested message field 1, which protobuf-net writes as a length-prefixed block
 * holding the Item's own fields.
 */
using System;
using ProtoBuf;

namespace Beltefen
{
  /// <summary>
  /// Replaces one ordinary item already in the bag.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UpdateCommonItem")]
  public class UpdateCommonItem : global::ProtoBuf.IExtensible
  {
    private Beltefen.Item _item;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Beltefen.Item item
    {
      // Returns the stored reference itself, so changes made to that Item after assignment show in
      // what is serialized later.
      get { return _item; }
      set { _item = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

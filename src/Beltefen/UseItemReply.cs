/*
 * Echoes back three fields, all required and so always written: the actor's 64-bit id as a fixed
 * eight-byte field, the item config index as a varint, and a Result as the enum's integer.
 */
using System;
using ProtoBuf;

namespace Beltefen
{
  /// <summary>
  /// Result of UseItemRequest.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UseItemReply")]
  public class UseItemReply : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Field 1 here is the actor id, while in UseItemRequest field 1 is cfgindex; each class
    /// numbers its fields on its own, so copying between them must go by name.
    /// </summary>
    private ulong _actor_guid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"actor_guid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public ulong actor_guid
    {
      get { return _actor_guid; }
      set { _actor_guid = value; }
    }
    private int _cfgindex;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"cfgindex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int cfgindex
    {
      get { return _cfgindex; }
      set { _cfgindex = value; }
    }
    private Beltefen.Result _ret;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public Beltefen.Result ret
    {
      get { return _ret; }
      set { _ret = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

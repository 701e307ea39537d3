/*
 * Carries the four inputs of one item use: a config index, two 64-bit ids sent as fixed eight-byte
 * fields, and a user_data int; all are required, so zeros are written too.
 */
using System;
using ProtoBuf;

namespace Beltefen
{
  /// <summary>
  /// Uses an item (src_guid ulong.MaxValue for a skill book); user_data is a count or skill id.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UseItemRequest")]
  public class UseItemRequest : global::ProtoBuf.IExtensible
  {
    private int _cfgindex;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"cfgindex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int cfgindex
    {
      get { return _cfgindex; }
      set { _cfgindex = value; }
    }
    private ulong _src_guid;
    /// <summary>
    /// ulong.MaxValue encodes like any other value here, as eight bytes of all ones, so any special
    /// meaning of that id is left to whoever reads it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"src_guid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public ulong src_guid
    {
      get { return _src_guid; }
      set { _src_guid = value; }
    }
    private ulong _actor_guid;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"actor_guid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public ulong actor_guid
    {
      get { return _actor_guid; }
      set { _actor_guid = value; }
    }
    private int _user_data;
    /// <summary>
    /// user_data is one field with several meanings; the class stores the int as given and checks
    /// nothing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"user_data", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int user_data
    {
      get { return _user_data; }
      set { _user_data = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

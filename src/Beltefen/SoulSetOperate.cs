/*
 * Names an actor by fixed64 guid, a soul set id and a target active state; all three are required
 * and always written.
 */
using System;
using ProtoBuf;

namespace Beltefen
{
  /// <summary>
  /// Activates or deactivates one soul set of an actor (sent by the client and echoed back).
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SoulSetOperate")]
  public class SoulSetOperate : global::ProtoBuf.IExtensible
  {
    private ulong _actor_guid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"actor_guid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public ulong actor_guid
    {
      get { return _actor_guid; }
      set { _actor_guid = value; }
    }
    /// <summary>
    /// Varint-encoded under key byte 0x10, and the class does not check the id against any set.
    /// </summary>
    private int _soul_set_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"soul_set_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int soul_set_id
    {
      get { return _soul_set_id; }
      set { _soul_set_id = value; }
    }
    /// <summary>
    /// True means the set is active and false means inactive; false still goes on the wire as 18 00
    /// because the field is required.
    /// </summary>
    private bool _active;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"active", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool active
    {
      get { return _active; }
      set { _active = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

/*
 * Carries an actor together with the fixed 64-bit id of its owner as one protobuf message. Both
 * members are written on every serialization, and tags this class does not declare are kept
 * through the extension object.
 */
using System;
using ProtoBuf;

namespace Beltefen
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AddActor")]
  public class AddActor : global::ProtoBuf.IExtensible
  {

    private ulong _owner_guid;

    /// <summary>
    /// Fixed-size encoding always spends 8 bytes on the id, whatever its value.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"owner_guid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public ulong owner_guid
    {
      get { return _owner_guid; }
      set { _owner_guid = value; }
    }
    private Beltefen.Actor _actor;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"actor", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Beltefen.Actor actor
    {
      get { return _actor; }
      set { _actor = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

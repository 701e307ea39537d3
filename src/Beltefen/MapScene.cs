/*
 * Pairs a scene id with its SceneState as a two-field protobuf-net message. MapScenes repeats this
 * type in its scenes list.
 */
using System;
using ProtoBuf;

namespace Beltefen
{
  /// <summary>
  /// One map scene and its invasion state (element of MapScenes.scenes).
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MapScene")]
  public class MapScene : global::ProtoBuf.IExtensible
  {
    private int _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private Beltefen.SceneState _state;
    /// <summary>
    /// The state is encoded as the varint of its enum number, so the SceneState numbering is part
    /// of the wire contract.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public Beltefen.SceneState state
    {
      get { return _state; }
      set { _state = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

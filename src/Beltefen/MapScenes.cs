/*
 * Wraps a list of MapScene messages as one repeated field, writing each scene as its own
 * length-prefixed sub-message under tag 1.
 */
using System;
using ProtoBuf;

namespace Beltefen
{
  /// <summary>
  /// The player's map scenes, sent during the SCENE data-load stage.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MapScenes")]
  public class MapScenes : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The list is created with the object and has no setter, so scenes is never null.
    /// Deserializing adds the decoded scenes to it, and an empty list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Beltefen.MapScene> _scenes = new global::System.Collections.Generic.List<Beltefen.MapScene>();
    [global::ProtoBuf.ProtoMember(1, Name=@"scenes", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Beltefen.MapScene> scenes
    {
      get { return _scenes; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

/*
 * Carries no fields and serializes to an empty body, so receiving it is the whole request; unknown
 * fields are kept in the extension object.
 */
using System;
using ProtoBuf;

namespace Beltefen
{
  /// <summary>
  /// Polls the current scene invasion state.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RequestInvadeSceneInfo")]
  public class RequestInvadeSceneInfo : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

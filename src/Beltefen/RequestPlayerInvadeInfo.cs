/*
 * Has no fields and encodes to zero bytes, so its arrival alone asks for the data; any unknown
 * fields are kept in the extension object.
 */
using System;
using ProtoBuf;

namespace Beltefen
{
  /// <summary>
  /// Polls the player's own invasion score.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RequestPlayerInvadeInfo")]
  public class RequestPlayerInvadeInfo : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

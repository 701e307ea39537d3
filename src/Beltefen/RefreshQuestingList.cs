/*
 * Has no fields of its own, so it serializes to an empty body: the message type alone carries the
 * request, and any unknown fields land in the extension object.
 */
using System;
using ProtoBuf;

namespace Beltefen
{
  /// <summary>
  /// Asks for a new daily quest list.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RefreshQuestingList")]
  public class RefreshQuestingList : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

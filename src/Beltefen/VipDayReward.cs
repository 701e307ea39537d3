/*
 * Declares no fields, so it serializes to an empty message; only its type carries meaning, and any
 * fields received are kept in the extension object.
 */
using System;
using ProtoBuf;

namespace Beltefen
{
  /// <summary>
  /// Claims the daily VIP reward.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"VipDayReward")]
  public class VipDayReward : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

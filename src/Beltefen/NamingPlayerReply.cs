/*
 * Returns a single required Result code, which protobuf-net encodes as the varint of the enum's
 * number.
 */
using System;
using ProtoBuf;

namespace Beltefen
{
  /// <summary>
  /// Answer to NamingPlayer.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NamingPlayerReply")]
  public class NamingPlayerReply : global::ProtoBuf.IExtensible
  {
    private Beltefen.Result _result;
    /// <summary>
    /// Because result is required, it is written even when it holds the enum's zero value, so the
    /// serialized message always contains tag 1.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public Beltefen.Result result
    {
      get { return _result; }
      set { _result = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

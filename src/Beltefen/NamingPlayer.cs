/*
 * Sends one required string, the requested name, as field 1 of a protobuf-net message. The class
 * performs no length or character checks of its own.
 */
using System;
using ProtoBuf;

namespace Beltefen
{
  /// <summary>
  /// Asks the server to accept a name for the new player.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NamingPlayer")]
  public class NamingPlayer : global::ProtoBuf.IExtensible
  {
    private string _name;
    /// <summary>
    /// The name is encoded as length-prefixed UTF-8, so its wire size depends on its byte count,
    /// not its character count.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

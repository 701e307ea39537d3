/*
 * Holds a message key and an ordered list of string parameters, both serialized by protobuf-net.
 * The key is required, while the parameter list may be empty.
 */
using System;
using ProtoBuf;

namespace Beltefen
{
  /// <summary>
  /// A toast: dictionary key plus the parameters for its %s0.. placeholders.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NotifyMessage")]
  public class NotifyMessage : global::ProtoBuf.IExtensible
  {
    private string _msg_key;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"msg_key", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string msg_key
    {
      get { return _msg_key; }
      set { _msg_key = value; }
    }
    /// <summary>
    /// Each parameter is written as a separate tag-2 entry in list order, so the order is kept on
    /// the wire. Decoding appends the strings to this never-null list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _msg_param = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(2, Name=@"msg_param", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> msg_param
    {
      get { return _msg_param; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

/*
 * Wraps one MailData message to be delivered, so all of the mail's content lives in that nested
 * type.
 */
using System;
using ProtoBuf;

namespace Beltefen
{
  /// <summary>
  /// Sends a mail to another player.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SendMail")]
  public class SendMail : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Starts null until it is assigned, and on the wire it is written length-delimited under key
    /// byte 0x0A.
    /// </summary>
    private Beltefen.MailData _mail;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"mail", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Beltefen.MailData mail
    {
      get { return _mail; }
      set { _mail = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

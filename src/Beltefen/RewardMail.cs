/*
 * Names the mail whose attachments are to be claimed, using a single required mailid.
 */
using System;
using ProtoBuf;

namespace Beltefen
{
  /// <summary>
  /// Claims the attachments of one mail.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RewardMail")]
  public class RewardMail : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// A fixed64 field: key byte 0x09 followed by eight little-endian bytes, nine bytes in all.
    /// </summary>
    private ulong _mailid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"mailid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public ulong mailid
    {
      get { return _mailid; }
      set { _mailid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

/*
 * Describes one cell's running job with three required fields: an onhookid, a start time and a
 * remaining-point count. OnHookCurData and PharmacyCellData embed this type as a nested message.
 */
using System;
using ProtoBuf;

namespace Beltefen
{
  /// <summary>
  /// The running job of an onhook cell; onhookid -1 means idle.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OnHookCurCell")]
  public class OnHookCurCell : global::ProtoBuf.IExtensible
  {
    private int _onhookid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"onhookid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int onhookid
    {
      get { return _onhookid; }
      set { _onhookid = value; }
    }
    private ulong _starttime;
    /// <summary>
    /// The start time uses FixedSize, so it always occupies eight bytes regardless of its
    /// magnitude.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"starttime", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public ulong starttime
    {
      get { return _starttime; }
      set { _starttime = value; }
    }
    /// <summary>
    /// leftpoint is a signed varint field, so negative values round-trip but cost ten bytes each.
    /// </summary>
    private int _leftpoint;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"leftpoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int leftpoint
    {
      get { return _leftpoint; }
      set { _leftpoint = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

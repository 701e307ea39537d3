/*
 * Names the market to refresh in a single required enum field, written as a varint of the enum's
 * underlying value.
 */
using System;
using ProtoBuf;

namespace Beltefen
{
  /// <summary>
  /// Asks to refresh one rotating market.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RefreshRandomStore")]
  public class RefreshRandomStore : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Always written because it is required, so the market type still appears on the wire even
    /// when its value is zero.
    /// </summary>
    private Beltefen.MarketType _market_type;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"market_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public Beltefen.MarketType market_type
    {
      get { return _market_type; }
      set { _market_type = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

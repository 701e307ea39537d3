/*
 * Describes one rotating market as a protobuf-net message: the market type, the refresh time and
 * count, then two pairs of parallel lists, the equipment with its rule ids and the items with
 * theirs. Each list is its own repeated field, so the pairing holds only because protobuf keeps
 * the order of repeated values within a field.
 */
using System;
using ProtoBuf;

namespace Beltefen
{
  /// <summary>
  /// Contents of one rotating market; each *_market_rule entry matches its good by position.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RandomStore")]
  public class RandomStore : global::ProtoBuf.IExtensible
  {
    private Beltefen.MarketType _market_type;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"market_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public Beltefen.MarketType market_type
    {
      get { return _market_type; }
      set { _market_type = value; }
    }
    /// <summary>
    /// This and refresh_count are marked required, so both are always written, even at zero; the
    /// class does no conversion on either value.
    /// </summary>
    private int _refresh_time;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"refresh_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int refresh_time
    {
      get { return _refresh_time; }
      set { _refresh_time = value; }
    }
    private int _refresh_count;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"refresh_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int refresh_count
    {
      get { return _refresh_count; }
      set { _refresh_count = value; }
    }
    /// <summary>
    /// Entry i here pairs with equip_market_rule[i], but the class never checks that the two counts
    /// agree, so code that fills it has to append to both lists together.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Beltefen.EquipItem> _equips = new global::System.Collections.Generic.List<Beltefen.EquipItem>();
    [global::ProtoBuf.ProtoMember(4, Name=@"equips", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Beltefen.EquipItem> equips
    {
      get { return _equips; }
    }
    private readonly global::System.Collections.Generic.List<int> _equip_market_rule = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(5, Name=@"equip_market_rule", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> equip_market_rule
    {
      get { return _equip_market_rule; }
    }
    private readonly global::System.Collections.Generic.List<Beltefen.Item> _items = new global::System.Collections.Generic.List<Beltefen.Item>();
    [global::ProtoBuf.ProtoMember(6, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Beltefen.Item> items
    {
      get { return _items; }
    }
    /// <summary>
    /// Uses the same positional pairing as the equipment lists: item_market_rule[i] belongs to
    /// items[i], so three items need exactly three rule ids.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _item_market_rule = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(7, Name=@"item_market_rule", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> item_market_rule
    {
      get { return _item_market_rule; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

/*
 * Pairs a unit index with a nested BattlePosition message, one marker per unit. Both fields are
 * required, so every marker carries both.
 */
using System;
using ProtoBuf;

namespace Beltefen
{
  /// <summary>
  /// Debug marker of a unit's position on the battle ground.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ServerBattlegroundPlaceIndicator")]
  public class ServerBattlegroundPlaceIndicator : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Varint-encoded and always written, so index 0 still appears on the wire.
    /// </summary>
    private int _index;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int index
    {
      get { return _index; }
      set { _index = value; }
    }
    /// <summary>
    /// A nested message written length-delimited under key byte 0x12, which starts null until it is
    /// assigned or read.
    /// </summary>
    private Beltefen.BattlePosition _position;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"position", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Beltefen.BattlePosition position
    {
      get { return _position; }
      set { _position = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

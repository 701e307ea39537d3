/*
 * Answers a request to enter battle as a protobuf-net message holding a Beltefen.Result code, the
 * battle type and a battle id, all required and always written.
 */
using System;
using ProtoBuf;

namespace Beltefen
{
  /// <summary>
  /// Tells the client to go to a battle; only S_OK starts it.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetGoingBattle")]
  public class RetGoingBattle : global::ProtoBuf.IExtensible
  {
    private Beltefen.Result _ret;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public Beltefen.Result ret
    {
      get { return _ret; }
      set { _ret = value; }
    }
    /// <summary>
    /// The type and id are sent even when ret is not S_OK, so a receiver has to check ret before it
    /// uses them.
    /// </summary>
    private Beltefen.BattleType _battle_type;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"battle_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public Beltefen.BattleType battle_type
    {
      get { return _battle_type; }
      set { _battle_type = value; }
    }
    /// <summary>
    /// Varint-encoded under key byte 0x18, so a battle id of 0 is written as the two bytes 18 00.
    /// </summary>
    private int _battle_id;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"battle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int battle_id
    {
      get { return _battle_id; }
      set { _battle_id = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

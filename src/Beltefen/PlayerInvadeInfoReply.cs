/*
 * Returns two required integers, a kill count and a boss damage figure, as varints under tags 1
 * and 2 of a protobuf-net message.
 */
using System;
using ProtoBuf;

namespace Beltefen
{
  /// <summary>
  /// The player's own score in the current scene invasion.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PlayerInvadeInfoReply")]
  public class PlayerInvadeInfoReply : global::ProtoBuf.IExtensible
  {
    private int _kill_monster;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"kill_monster", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int kill_monster
    {
      get { return _kill_monster; }
      set { _kill_monster = value; }
    }
    /// <summary>
    /// bosshp_damage is an int, so its largest value is 2,147,483,647, and values up to that take
    /// at most five bytes as a varint.
    /// </summary>
    private int _bosshp_damage;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"bosshp_damage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int bosshp_damage
    {
      get { return _bosshp_damage; }
      set { _bosshp_damage = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

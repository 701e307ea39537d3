/*
 * Carries one talent tree's full state as a protobuf-net message: the tree type, its free point
 * count and the unlocked talent ids. Type and points are always written, even when zero, while the
 * id list may be empty.
 */
using System;
using ProtoBuf;

namespace Beltefen
{
  /// <summary>
  /// The full talent list and free points of one talent tree.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PlayerTalent")]
  public class PlayerTalent : global::ProtoBuf.IExtensible
  {
    private Beltefen.TalentType _type;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public Beltefen.TalentType type
    {
      get { return _type; }
      set { _type = value; }
    }
    /// <summary>
    /// Sent as a plain varint under key byte 0x10 (field 2, wire type 0), so a count of 5 takes two
    /// bytes, 10 05, and a negative count would take eleven.
    /// </summary>
    private int _points;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"points", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int points
    {
      get { return _points; }
      set { _points = value; }
    }
    /// <summary>
    /// Getter-only, so the list is never replaced: on read protobuf-net appends each id to this
    /// instance, and each id goes out with its own field-3 key.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _talentids = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(3, Name=@"talentids", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> talentids
    {
      get { return _talentids; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

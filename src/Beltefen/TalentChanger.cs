/*
 * Describes a change to one talent tree as a protobuf-net message: the tree type, a list of
 * removed talent ids, a list of added ones and the free points left afterwards. It carries a
 * difference, unlike PlayerTalent, which carries the full list, so a receiver has to apply it to
 * its own copy of the tree.
 */
using System;
using ProtoBuf;

namespace Beltefen
{
  /// <summary>
  /// Talent ids added to and removed from one talent tree, with its new free points.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TalentChanger")]
  public class TalentChanger : global::ProtoBuf.IExtensible
  {
    private Beltefen.TalentType _type;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public Beltefen.TalentType type
    {
      get { return _type; }
      set { _type = value; }
    }
    /// <summary>
    /// Removed and added ids are separate repeated fields, and the class does not check that an id
    /// appears in only one of them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _del_talentids = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(2, Name=@"del_talentids", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> del_talentids
    {
      get { return _del_talentids; }
    }
    private readonly global::System.Collections.Generic.List<int> _add_talentids = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(3, Name=@"add_talentids", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> add_talentids
    {
      get { return _add_talentids; }
    }
    /// <summary>
    /// The resulting free point count rather than a delta; it is always written, so 0 is sent
    /// explicitly.
    /// </summary>
    private int _leftpoints;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"leftpoints", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int leftpoints
    {
      get { return _leftpoints; }
      set { _leftpoints = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

/*
 * Reports a quest step and a reward choice as two required varint fields. The class only stores
 * them, and any meaning of particular values lies with the code that reads them.
 */
using System;
using ProtoBuf;

namespace Beltefen
{
  /// <summary>
  /// Reports the main-thread quest step reached; reward_index -1 means no reward choice.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MainThreadQuest")]
  public class MainThreadQuest : global::ProtoBuf.IExtensible
  {
    private int _step;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"step", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int step
    {
      get { return _step; }
      set { _step = value; }
    }
    private int _reward_index;
    /// <summary>
    /// A negative reward_index such as -1 is accepted here, but as a varint it takes ten bytes on
    /// the wire instead of one.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"reward_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int reward_index
    {
      get { return _reward_index; }
      set { _reward_index = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

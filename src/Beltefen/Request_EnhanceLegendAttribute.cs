/*
 * Names one equipment by its fixed64 guid together with a flag saying whether it is equipped; both
 * fields are required and always written.
 */
using System;
using ProtoBuf;

namespace Beltefen
{
  /// <summary>
  /// Asks to enhance the legend attribute of one equipment.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Request_EnhanceLegendAttribute")]
  public class Request_EnhanceLegendAttribute : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Written as exactly eight bytes, so large guids cost no more on the wire than small ones.
    /// </summary>
    private ulong _equip_guid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"equip_guid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public ulong equip_guid
    {
      get { return _equip_guid; }
      set { _equip_guid = value; }
    }
    /// <summary>
    /// Always written, so false goes on the wire as a zero varint under key byte 0x10 rather than
    /// being left out.
    /// </summary>
    private bool _is_equiped;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"is_equiped", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool is_equiped
    {
      get { return _is_equiped; }
      set { _is_equiped = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

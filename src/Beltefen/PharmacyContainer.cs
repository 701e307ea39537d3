/*
 * Wraps PharmacyCellData entries in one repeated field under tag 1. Each cell is nested as a
 * length-prefixed message, which in turn nests its recipe entries and current job.
 */
using System;
using ProtoBuf;

namespace Beltefen
{
  /// <summary>
  /// All pharmacy cells of the player.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PharmacyContainer")]
  public class PharmacyContainer : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The list is never null and is appended to on decode, so deserializing into an instance that
    /// already holds cells adds to them rather than replacing them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Beltefen.PharmacyCellData> _pharmacys = new global::System.Collections.Generic.List<Beltefen.PharmacyCellData>();
    [global::ProtoBuf.ProtoMember(1, Name=@"pharmacys", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Beltefen.PharmacyCellData> pharmacys
    {
      get { return _pharmacys; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

/*
 * Carries one Glyph as a required nested message in field 1, written length-prefixed on the wire.
 */
using System;
using ProtoBuf;

namespace Beltefen
{
  /// <summary>
  /// Adds or replaces one glyph.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UpdateGlyph")]
  public class UpdateGlyph : global::ProtoBuf.IExtensible
  {
    private Beltefen.Glyph _glyph;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"glyph", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Beltefen.Glyph glyph
    {
      get { return _glyph; }
      set { _glyph = value; }
    }
    /// <summary>
    /// Stays null until protobuf-net needs it for fields this class does not declare, which it
    /// keeps for re-writing.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

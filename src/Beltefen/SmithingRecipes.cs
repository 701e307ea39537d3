/*
 * Lists the owned recipe ids in one repeated int field; the class neither sorts them nor removes
 * duplicates.
 */
using System;
using ProtoBuf;

namespace Beltefen
{
  /// <summary>
  /// Smithing recipes the player owns.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SmithingRecipes")]
  public class SmithingRecipes : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Not packed, so each id carries its own key byte 0x08, and ids 5 and 7 encode as 08 05 08 07.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _recipes = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(1, Name=@"recipes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> recipes
    {
      get { return _recipes; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

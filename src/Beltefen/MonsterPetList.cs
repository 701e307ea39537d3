/*
 * Carries any number of MonsterPet entries in one repeated field, writing each as a
 * length-prefixed sub-message with tag 1.
 */
using System;
using ProtoBuf;

namespace Beltefen
{
  /// <summary>
  /// All pets of the player, sent during the MONSTERPET data-load stage.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MonsterPetList")]
  public class MonsterPetList : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The list is read-only and created up front, so pet is never null. Decoding appends to
    /// whatever the list already holds, and with no pets the field is absent from the stream.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Beltefen.MonsterPet> _pet = new global::System.Collections.Generic.List<Beltefen.MonsterPet>();
    [global::ProtoBuf.ProtoMember(1, Name=@"pet", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Beltefen.MonsterPet> pet
    {
      get { return _pet; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

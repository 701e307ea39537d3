/*
 * Pairs a recipe id with a repeat count as two required varint fields. PharmacyCellData and
 * PharmacyRecipeList both repeat this type in their onhookid lists.
 */
using System;
using ProtoBuf;

namespace Beltefen
{
  /// <summary>
  /// One queued pharmacy recipe and how many times to brew it.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PharmacyRecipeListData")]
  public class PharmacyRecipeListData : global::ProtoBuf.IExtensible
  {
    private int _onhookid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"onhookid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int onhookid
    {
      get { return _onhookid; }
      set { _onhookid = value; }
    }
    /// <summary>
    /// onhooktimes has no bound here: a count such as 5 costs one byte, and zero is still written
    /// because the field is required.
    /// </summary>
    private int _onhooktimes;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"onhooktimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int onhooktimes
    {
      get { return _onhooktimes; }
      set { _onhooktimes = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

/*
 * Reports one bag's extension state as a protobuf message: the bag's 64-bit id, its type and
 * sub-type codes, a current maximum count and a maximum extend count. All five members are marked
 * required, so every one is written even when it is zero. This differs from Bag, whose optional
 * counts are skipped at zero.
 */
using System;
using ProtoBuf;

namespace Beltefen
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BagExtendData")]
  public class BagExtendData : global::ProtoBuf.IExtensible
  {
    private ulong _guid;
    private int _bag_type;
    private int _sub_type;
    private int _cur_max_count;
    private int _max_extend_count;
    private global::ProtoBuf.IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"guid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public ulong guid
    {
      get { return _guid; }
      set { _guid = value; }
    }
    /// <summary>
    /// Type codes are plain ints encoded as varints, so a negative code would cost ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"bag_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int bag_type
    {
      get { return _bag_type; }
      set { _bag_type = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"sub_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int sub_type
    {
      get { return _sub_type; }
      set { _sub_type = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"cur_max_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int cur_max_count
    {
      get { return _cur_max_count; }
      set { _cur_max_count = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"max_extend_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int max_extend_count
    {
      get { return _max_extend_count; }
      set { _max_extend_count = value; }
    }
    /// <summary>
    /// Fields with tags this class does not declare are held here, so they survive a read-and-write
    /// round trip.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

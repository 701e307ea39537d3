/*
 * Two one-field messages that each carry a DataLoadEnum value, one for the request and one for the
 * reply.
 */
using System;
using ProtoBuf;

namespace Beltefen
{
  /// <summary>
  /// The request and the reply have identical layouts: a required enum at tag 1, written as a
  /// varint. The bytes of one decode as the other, so the message type has to come from outside the
  /// payload.
  /// </summary>
  [global::System.Serializable, ProtoBuf.ProtoContract(Name=@"DataLoadRequest")]
  public class DataLoadRequest : global::ProtoBuf.IExtensible
  {
    
    private DataLoadEnum _data_to_load;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"data_to_load", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public DataLoadEnum data_to_load
    {
      get { return _data_to_load; }
      set { _data_to_load = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
    
  [global::System.Serializable, ProtoBuf.ProtoContract(Name=@"DataLoadReply")]
  public class DataLoadReply : global::ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// Because the field is required, the reply always carries the enum, even when its value is 0.
    /// </summary>
    private DataLoadEnum _data_to_load;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"data_to_load", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public DataLoadEnum data_to_load
    {
      get { return _data_to_load; }
      set { _data_to_load = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
    
}

/*
 * Defines two protobuf-net message contracts, PayResult and NotifyItem, that are serialized and
 * deserialized by the ProtoBuf runtime. On the wire, fields are identified by the numbers in each
 * ProtoMember attribute rather than by property names, so those numbers must match the peer's
 * schema. Each class implements IExtensible so that fields it does not declare can be kept in its
 * extension object.
 */
using System;

namespace Beltefen
{
    /// <summary>
    /// The contract Name gives the message name protobuf-net uses, for example when it generates a
    /// schema.
    /// </summary>
    [Serializable, ProtoBuf.ProtoContract(Name = @"PayResult")]
    public class PayResult : global::ProtoBuf.IExtensible
    {
      /// <summary>
      /// The backing fields have no initializers, so strings stay null until they are assigned or
      /// read from the wire.
      /// </summary>
      private int _result;
      private string _orderId;
      private float _currencyAmount;
      private string _currencyType;
      private string _paymentType;
      private string _productId;
      private global::ProtoBuf.IExtension extensionObject;

      /// <summary>
      /// TwosComplement stores the int as a plain varint, so a negative result takes ten bytes on
      /// the wire.
      /// </summary>
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int result
      {
        get { return _result; }
        set { _result = value; }
      }

      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"orderId", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string orderId
      {
        get { return _orderId; }
        set { _orderId = value; }
      }

      /// <summary>
      /// FixedSize writes the float as four raw bytes instead of a varint.
      /// </summary>
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"currencyAmount", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
      public float currencyAmount
      {
        get { return _currencyAmount; }
        set { _currencyAmount = value; }
      }

      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"currencyType", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string currencyType
      {
        get { return _currencyType; }
        set { _currencyType = value; }
      }

      [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"paymentType", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string paymentType
      {
        get { return _paymentType; }
        set { _paymentType = value; }
      }

      [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"productId", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string productId
      {
        get { return _productId; }
        set { _productId = value; }
      }

      /// <summary>
      /// The extension object is created lazily, and only when createIfMissing is true; otherwise
      /// null may be returned.
      /// </summary>
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      {
        return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
      }
    }

    [Serializable, ProtoBuf.ProtoContract(Name = @"NotifyItem")]
    public class NotifyItem : global::ProtoBuf.IExtensible
    {
      private int _count;
      private ulong _guid;
      private ItemAddType _type;
      private ulong _source;
      private global::ProtoBuf.IExtension extensionObject;

      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int count
      {
        get { return _count; }
        set { _count = value; }
      }

      /// <summary>
      /// FixedSize writes the 64-bit guid as eight bytes, which is the same size for every value.
      /// </summary>
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"guid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
      public ulong guid
      {
        get { return _guid; }
        set { _guid = value; }
      }

      /// <summary>
      /// The ItemAddType enum is sent as its underlying integer value, so enum members must keep
      /// their numbers to stay compatible with the peer.
      /// </summary>
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public ItemAddType type
      {
        get { return _type; }
        set { _type = value; }
      }

      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"source", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
      public ulong source
      {
        get { return _source; }
        set { _source = value; }
      }

      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      {
        return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
      }
    }

}

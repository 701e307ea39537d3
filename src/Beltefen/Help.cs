/*
 * Declares protobuf-net messages carrying text and payment data: a single message string, a
 * free-text player suggestion, and a payment record. PayInfo pairs a fixed64 player guid with
 * eight required strings for account, server, product, order, amount, sign, purchase info and
 * googleid. The amount travels as a string, so any numeric parsing or checking happens outside
 * these classes. The classes only map fields to tags and share no state.
 */
using System;
using ProtoBuf;

namespace Beltefen{
	[global::ProtoBuf.ProtoContractAttribute(Name=@"ButtonMsg")]
	[global::System.Serializable]
	public class ButtonMsg : IExtensible{
		private string _msg;
		/// <summary>
		/// Required UTF-8 string under tag 1; an empty message still writes key 0x0A and a zero
		/// length.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string msg {
			get { return _msg; }
			set { _msg = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	
	[global::ProtoBuf.ProtoContractAttribute(Name=@"PlayerSuggestion")]
	[global::System.Serializable]
	public class PlayerSuggestion : IExtensible{
		private string _suggestion;
		/// <summary>
		/// Same layout as ButtonMsg: one required string under tag 1, so bytes of either message
		/// decode as the other.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"suggestion", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string suggestion {
			get { return _suggestion; }
			set { _suggestion = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::ProtoBuf.ProtoContractAttribute(Name=@"PayInfo")]
	[global::System.Serializable]
	public class PayInfo : IExtensible{
		private UInt64 _player_guid;
		/// <summary>
		/// The player guid is fixed64 under tag 1, while every other PayInfo field is a
		/// length-prefixed string.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"player_guid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public UInt64 player_guid {
			get { return _player_guid; }
			set { _player_guid = value; }
		}
		private string _accountid;
		[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name=@"accountid", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string accountid {
			get { return _accountid; }
			set { _accountid = value; }
		}
		private string _serverid;
		[global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true, Name=@"serverid", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string serverid {
			get { return _serverid; }
			set { _serverid = value; }
		}
		private string _productid;
		[global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = true, Name=@"productid", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string productid {
			get { return _productid; }
			set { _productid = value; }
		}
		private string _orderid;
		[global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = true, Name=@"orderid", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string orderid {
			get { return _orderid; }
			set { _orderid = value; }
		}
		private string _amount;
		/// <summary>
		/// The amount is text, not a number: the string is written exactly as set, so "1.00" and
		/// "1" are different values on the wire.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = true, Name=@"amount", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string amount {
			get { return _amount; }
			set { _amount = value; }
		}
		private string _sign;
		/// <summary>
		/// The sign string is carried as given; these classes neither compute it nor compare
		/// anything against it.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = true, Name=@"sign", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string sign {
			get { return _sign; }
			set { _sign = value; }
		}
		private string _purchaseinfo;
		[global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = true, Name=@"purchaseinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string purchaseinfo {
			get { return _purchaseinfo; }
			set { _purchaseinfo = value; }
		}
		private string _googleid;
		/// <summary>
		/// Tag 9 is the highest tag in this message. All nine fields are required, so every encoded
		/// PayInfo writes all of them, even when strings are empty.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(9, IsRequired = true, Name=@"googleid", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string googleid {
			get { return _googleid; }
			set { _googleid = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}

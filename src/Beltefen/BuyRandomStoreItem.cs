/*
 * Names a store entry by a required 64-bit guid at field 1 and a required MarketType at field 2.
 */
using System;

namespace Beltefen
{
	/// <summary>
	/// Request to buy one random-store entry by guid.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name="BuyRandomStoreItem")]
	[Serializable]
	public class BuyRandomStoreItem : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// FixedSize writes the guid as 8 bytes plus a one-byte tag whatever its value, so a large
		/// guid costs no more than a small one.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="guid", DataFormat=global::ProtoBuf.DataFormat.FixedSize)]
		public ulong guid
		{
			get
			{
				return this._guid;
			}
			set
			{
				this._guid = value;
			}
		}

		/// <summary>
		/// MarketType is written as its integer value in a varint.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="market_type", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public MarketType market_type
		{
			get
			{
				return this._market_type;
			}
			set
			{
				this._market_type = value;
			}
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private ulong _guid;

		private MarketType _market_type;

		private global::ProtoBuf.IExtension extensionObject;
	}
}

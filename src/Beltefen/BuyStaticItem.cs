/*
 * Holds three required varint fields: cfg_index at 1, market_type at 2 and count at 3. Because all
 * three are required, a count of 0 is still written rather than left out.
 */
using System;

namespace Beltefen
{
	/// <summary>
	/// Request to buy count of a fixed store entry.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name="BuyStaticItem")]
	[Serializable]
	public class BuyStaticItem : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="cfg_index", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int cfg_index
		{
			get
			{
				return this._cfg_index;
			}
			set
			{
				this._cfg_index = value;
			}
		}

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

		/// <summary>
		/// The count is passed on unchecked. A value from 1 to 127 encodes in one byte after a
		/// one-byte tag, so a count of 5 costs two bytes on the wire.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired=true, Name="count", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int count
		{
			get
			{
				return this._count;
			}
			set
			{
				this._count = value;
			}
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private int _cfg_index;

		private MarketType _market_type;

		private int _count;

		private global::ProtoBuf.IExtension extensionObject;
	}
}

/*
 * Holds one item stack as a protobuf-net message with five required fields numbered 1 to 5. The
 * numbers, not the property names, identify fields on the wire, so they must stay unchanged for
 * both peers to agree. Each property wraps a private backing field. The explicit
 * GetExtensionObject keeps any fields this class does not declare, so they survive a decode and
 * re-encode.
 */
using System;

namespace Beltefen
{
	/// <summary>
	/// One stack of ordinary items (bag or store).
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name="Item")]
	[Serializable]
	public class Item : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// FixedSize writes the guid as eight bytes whatever its value, whereas a varint would need
		/// ten bytes for a value with the top bit set.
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

		[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="count", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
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

		[global::ProtoBuf.ProtoMember(3, IsRequired=true, Name="cfgindex", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int cfgindex
		{
			get
			{
				return this._cfgindex;
			}
			set
			{
				this._cfgindex = value;
			}
		}

		[global::ProtoBuf.ProtoMember(4, IsRequired=true, Name="level", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int level
		{
			get
			{
				return this._level;
			}
			set
			{
				this._level = value;
			}
		}

		[global::ProtoBuf.ProtoMember(5, IsRequired=true, Name="market_type", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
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

		private int _count;

		private int _cfgindex;

		private int _level;

		private MarketType _market_type;

		private global::ProtoBuf.IExtension extensionObject;
	}
}

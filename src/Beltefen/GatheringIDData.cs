/*
 * Pairs an item id with a donated amount as two required varint ints, so a zero amount is still
 * sent as a tag and a single zero byte.
 */
using System;

namespace Beltefen
{
	/// <summary>
	/// Donated power for one item id.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name="GatheringIDData")]
	[Serializable]
	public class GatheringIDData : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="itemid", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int itemid
		{
			get
			{
				return this._itemid;
			}
			set
			{
				this._itemid = value;
			}
		}

		/// <summary>
		/// Nothing here bounds the amount; a negative value is legal for the type but costs ten
		/// bytes as a sign-extended varint.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="donated", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int donated
		{
			get
			{
				return this._donated;
			}
			set
			{
				this._donated = value;
			}
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private int _itemid;

		private int _donated;

		private global::ProtoBuf.IExtension extensionObject;
	}
}

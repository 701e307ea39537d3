/*
 * Holds one required item_id, written as a varint at field 1, plus the IExtensible store.
 */
using System;

namespace Beltefen
{
	/// <summary>
	/// Request to buy one charge-store entry.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name="BuyStoreItem")]
	[Serializable]
	public class BuyStoreItem : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="item_id", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int item_id
		{
			get
			{
				return this._item_id;
			}
			set
			{
				this._item_id = value;
			}
		}

		/// <summary>
		/// Returns the unknown-field store and creates it in extensionObject only when
		/// createIfMissing is true and none exists yet.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private int _item_id;

		private global::ProtoBuf.IExtension extensionObject;
	}
}

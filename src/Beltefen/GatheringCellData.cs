/*
 * Describes one cell by a required index and three lists: per-item donation records, pet ids and
 * item records. Each list starts empty and is never null. A read fills a list by appending, and a
 * list with no entries is left out of the output.
 */
using System;

namespace Beltefen
{
	/// <summary>
	/// One gathering cell: donated items, pets, gathered items.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name="GatheringCellData")]
	[Serializable]
	public class GatheringCellData : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="index", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int index
		{
			get
			{
				return this._index;
			}
			set
			{
				this._index = value;
			}
		}

		[global::ProtoBuf.ProtoMember(2, Name="item", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<GatheringIDData> item
		{
			get
			{
				return this._item;
			}
		}

		/// <summary>
		/// Not packed, so each id goes out as its own tag byte 24 plus a varint; three small ids
		/// cost six bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, Name="petids", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> petids
		{
			get
			{
				return this._petids;
			}
		}

		[global::ProtoBuf.ProtoMember(4, Name="items", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ItemInfo> items
		{
			get
			{
				return this._items;
			}
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private int _index;

		/// <summary>
		/// Field 2 holds GatheringIDData and field 4 holds ItemInfo; item and items differ only in
		/// element type and field number, so keep the two apart when editing.
		/// </summary>
		private readonly global::System.Collections.Generic.List<GatheringIDData> _item = new global::System.Collections.Generic.List<GatheringIDData>();

		private readonly global::System.Collections.Generic.List<int> _petids = new global::System.Collections.Generic.List<int>();

		private readonly global::System.Collections.Generic.List<ItemInfo> _items = new global::System.Collections.Generic.List<ItemInfo>();

		private global::ProtoBuf.IExtension extensionObject;
	}
}

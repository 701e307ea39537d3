/*
 * Carries an index and its GatheringIDData entries in fields 1 and 2, the same numbers and types
 * as the first two fields of GatheringCellData. The bytes of either can therefore be read as the
 * other. The extra cell fields then become unknown fields or stay empty.
 */
using System;

namespace Beltefen
{
	/// <summary>
	/// Donated items of one gathering cell; sent and echoed.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name="GatheringIDList")]
	[Serializable]
	public class GatheringIDList : global::ProtoBuf.IExtensible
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

		/// <summary>
		/// A read appends to this list, so clear it before merging a second message into the same
		/// instance, or the entries of both pile up.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, Name="item", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<GatheringIDData> item
		{
			get
			{
				return this._item;
			}
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private int _index;

		private readonly global::System.Collections.Generic.List<GatheringIDData> _item = new global::System.Collections.Generic.List<GatheringIDData>();

		private global::ProtoBuf.IExtension extensionObject;
	}
}

/*
 * Holds two required varint integers, onhookid at field 1 and index at field 2. Both are always
 * written, even when 0, because of IsRequired.
 */
using System;

namespace Beltefen
{
	/// <summary>
	/// Request to queue one quest in a questing cell.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name="AddQuestingID")]
	[Serializable]
	public class AddQuestingID : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="onhookid", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int onhookid
		{
			get
			{
				return this._onhookid;
			}
			set
			{
				this._onhookid = value;
			}
		}

		/// <summary>
		/// The index is sent as given: a value from 0 to 127 takes one byte after the tag, while a
		/// negative value takes ten in this two's-complement varint form.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="index", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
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

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private int _onhookid;

		private int _index;

		private global::ProtoBuf.IExtension extensionObject;
	}
}

/*
 * Holds three required fields: a glyph index as a varint at 1, the actor_guid as fixed 8 bytes at
 * 2 and a slot number as a varint at 3.
 */
using System;

namespace Beltefen
{
	/// <summary>
	/// Equip a glyph to an actor slot; the server echoes it.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name="EquipGlyph")]
	[Serializable]
	public class EquipGlyph : global::ProtoBuf.IExtensible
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

		[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="actor_guid", DataFormat=global::ProtoBuf.DataFormat.FixedSize)]
		public ulong actor_guid
		{
			get
			{
				return this._actor_guid;
			}
			set
			{
				this._actor_guid = value;
			}
		}

		/// <summary>
		/// slot here is a plain int, unlike the EquipmentSlot enum in ChooseActor, so any value
		/// passes through unchecked.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired=true, Name="slot", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int slot
		{
			get
			{
				return this._slot;
			}
			set
			{
				this._slot = value;
			}
		}

		/// <summary>
		/// Returns the store for fields this class does not declare, created lazily only when
		/// createIfMissing is true.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private int _index;

		private ulong _actor_guid;

		private int _slot;

		private global::ProtoBuf.IExtension extensionObject;
	}
}

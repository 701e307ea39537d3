/*
 * Holds three required fields that pick a slot: guid as fixed 8 bytes at 1, index as a varint at 2
 * and is_equiped as a bool at 3.
 */
using System;

namespace Beltefen
{
	/// <summary>
	/// Request to open a gem slot; the server echoes it.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name="EquipOpenSlot")]
	[Serializable]
	public class EquipOpenSlot : global::ProtoBuf.IExtensible
	{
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
		/// The index is sent as given: 0 to 127 take one byte after the tag, and a negative index
		/// takes ten.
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

		/// <summary>
		/// is_equiped is written as a one-byte varint of 0 or 1, and it is sent even when false
		/// because it is required.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired=true, Name="is_equiped", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public bool is_equiped
		{
			get
			{
				return this._is_equiped;
			}
			set
			{
				this._is_equiped = value;
			}
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private ulong _guid;

		private int _index;

		private bool _is_equiped;

		private global::ProtoBuf.IExtension extensionObject;
	}
}

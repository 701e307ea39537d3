/*
 * Carries the slot, actor guid, an optional equipment guid and PropertyChange entries as the
 * protobuf message UnequipReply.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Beltefen
{
	[Serializable, ProtoContract(Name=@"UnequipReply")]
	public class UnequipReply : IExtensible
	{
		private Beltefen.EquipmentSlot _equipment_slot;
		private ulong _actor_guid;
		private ulong _equipment_guid;
		private readonly List<Beltefen.PropertyChange> _changes = new List<Beltefen.PropertyChange>();
		/// <summary>
		/// Here the slot is tag 1, while EquipReply keeps it under tag 3 as an optional field, so
		/// the two replies are not interchangeable on the wire.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name=@"equipment_slot", DataFormat = DataFormat.TwosComplement)]
		public Beltefen.EquipmentSlot equipment_slot
		{
			get { return _equipment_slot; }
			set { _equipment_slot = value; }
		}
		[ProtoMember(2, IsRequired = true, Name=@"actor_guid", DataFormat = DataFormat.FixedSize)]
		public ulong actor_guid
		{
			get { return _actor_guid; }
			set { _actor_guid = value; }
		}
		/// <summary>
		/// This field is optional with a default of 0, so a zero guid is never written and a
		/// missing field leaves it at 0, which makes zero and absent read back the same.
		/// </summary>
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		[ProtoMember(3, IsRequired = false, Name=@"equipment_guid", DataFormat = DataFormat.FixedSize)]
		public ulong equipment_guid
		{
			get { return _equipment_guid; }
			set { _equipment_guid = value; }
		}
		/// <summary>
		/// The list is readonly and never null; decoded entries are appended to it, and an empty
		/// list writes no field 4.
		/// </summary>
		[ProtoMember(4, Name=@"changes", DataFormat = DataFormat.Default)]
		public List<Beltefen.PropertyChange> changes
		{
			get { return _changes; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}

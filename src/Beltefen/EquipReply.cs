/*
 * Carries the actor and equipment guids, an optional slot and a list of PropertyChange entries as
 * the protobuf message EquipReply.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Beltefen
{
	[Serializable, ProtoContract(Name=@"EquipReply")]
	public class EquipReply : IExtensible
	{
		private ulong _actor_guid;
		private ulong _equipment_guid;
		/// <summary>
		/// The list is readonly and never null; protobuf-net appends decoded entries to it, and an
		/// empty list writes no field 4.
		/// </summary>
		private readonly List<Beltefen.PropertyChange> _changes = new List<Beltefen.PropertyChange>();
		[ProtoMember(1, IsRequired = true, Name=@"actor_guid", DataFormat = DataFormat.FixedSize)]
		public ulong actor_guid
		{
			get { return _actor_guid; }
			set { _actor_guid = value; }
		}
		[ProtoMember(2, IsRequired = true, Name=@"equipment_guid", DataFormat = DataFormat.FixedSize)]
		public ulong equipment_guid
		{
			get { return _equipment_guid; }
			set { _equipment_guid = value; }
		}
		/// <summary>
		/// The slot is optional, so protobuf-net skips writing it when it equals the DefaultValue
		/// EQUIPMENT_INVALID, and a reply with that slot sends no field 3.
		/// </summary>
		[global::System.ComponentModel.DefaultValue(Beltefen.EquipmentSlot.EQUIPMENT_INVALID)]
		[ProtoMember(3, IsRequired = false, Name=@"equipment_slot", DataFormat = DataFormat.TwosComplement)]
		public Beltefen.EquipmentSlot equipment_slot
		{
			get { return _equipment_slot; }
			set { _equipment_slot = value; }
		}
		[ProtoMember(4, Name=@"changes", DataFormat = DataFormat.Default)]
		public List<Beltefen.PropertyChange> changes
		{
			get { return _changes; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

		/// <summary>
		/// This field starts at EQUIPMENT_INVALID to match the DefaultValue above, so a message
		/// lacking field 3 reads back as EQUIPMENT_INVALID; change both together or absent and
		/// default stop agreeing.
		/// </summary>
		private Beltefen.EquipmentSlot _equipment_slot = Beltefen.EquipmentSlot.EQUIPMENT_INVALID;
	}
}

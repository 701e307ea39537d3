/*
 * Carries the equipment guid, the actor guid and a target slot as the protobuf message
 * EquipRequest, and all three fields are written every time.
 */
using System;
using ProtoBuf;

namespace Beltefen
{
	[Serializable, ProtoContract(Name=@"EquipRequest")]
	public class EquipRequest : IExtensible
	{
		private ulong _equipment_guid;
		private ulong _actor_guid;
		private Beltefen.EquipmentSlot _equipment_slot;
		/// <summary>
		/// Here equipment_guid is tag 1 and actor_guid is tag 2, which is the reverse of
		/// EquipReply, so keep the numbers per message.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name=@"equipment_guid", DataFormat = DataFormat.FixedSize)]
		public ulong equipment_guid
		{
			get { return _equipment_guid; }
			set { _equipment_guid = value; }
		}
		[ProtoMember(2, IsRequired = true, Name=@"actor_guid", DataFormat = DataFormat.FixedSize)]
		public ulong actor_guid
		{
			get { return _actor_guid; }
			set { _actor_guid = value; }
		}
		/// <summary>
		/// Unlike in EquipReply, the slot is required here, so it is written whatever its value.
		/// </summary>
		[ProtoMember(3, IsRequired = true, Name=@"equipment_slot", DataFormat = DataFormat.TwosComplement)]
		public Beltefen.EquipmentSlot equipment_slot
		{
			get { return _equipment_slot; }
			set { _equipment_slot = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}

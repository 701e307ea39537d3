/*
 * Carries an equipment slot and an actor guid as the protobuf message UnequipRequest, with both
 * fields required.
 */
using System;
using ProtoBuf;

namespace Beltefen
{
	[Serializable, ProtoContract(Name=@"UnequipRequest")]
	public class UnequipRequest : IExtensible
	{
		private Beltefen.EquipmentSlot _equipment_slot;
		private ulong _actor_guid;
		/// <summary>
		/// The slot comes first as tag 1, ahead of the guid, which is the reverse of EquipRequest,
		/// where the slot is tag 3.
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
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}

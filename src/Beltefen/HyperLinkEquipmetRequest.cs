/*
 * Identifies one piece of equipment by two required fixed64 fields: the owner's player_guid and
 * the item's own equipment_guid.
 */
using System;

namespace Beltefen
{
	/// <summary>
	/// Request for another player's equipment.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name="HyperLinkEquipmetRequest")]
	[Serializable]
	public class HyperLinkEquipmetRequest : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="player_guid", DataFormat=global::ProtoBuf.DataFormat.FixedSize)]
		public ulong player_guid
		{
			get
			{
				return this._player_guid;
			}
			set
			{
				this._player_guid = value;
			}
		}

		/// <summary>
		/// The layout matches HyperLinkActorRequest, two fixed64 fields numbered 1 and 2, so the
		/// bytes of either request also read as the other; only the message type the reader picks
		/// decides what the second guid names.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="equipment_guid", DataFormat=global::ProtoBuf.DataFormat.FixedSize)]
		public ulong equipment_guid
		{
			get
			{
				return this._equipment_guid;
			}
			set
			{
				this._equipment_guid = value;
			}
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private ulong _player_guid;

		private ulong _equipment_guid;

		private global::ProtoBuf.IExtension extensionObject;
	}
}

/*
 * Wraps a single required EquipItem as a nested message in field 1.
 */
using System;

namespace Beltefen
{
	/// <summary>
	/// Another player's piece of equipment.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name="HyperLinkEquipmetReply")]
	[Serializable]
	public class HyperLinkEquipmetReply : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// The same EquipItem type fills the items list of HyperLinkActorReply, so one equipment
		/// record can move between the two replies without conversion.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="equipment", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public EquipItem equipment
		{
			get
			{
				return this._equipment;
			}
			set
			{
				this._equipment = value;
			}
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private EquipItem _equipment;

		private global::ProtoBuf.IExtension extensionObject;
	}
}

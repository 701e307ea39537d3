/*
 * Holds three required varint fields: cfgid at 1, equipment_config_id at 2 and an EquipmentSlot at
 * 3.
 */
using System;

namespace Beltefen
{
	/// <summary>
	/// The first hero and its legend equipment chosen at creation.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name="ChooseActor")]
	[Serializable]
	public class ChooseActor : global::ProtoBuf.IExtensible
	{
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="cfgid", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int cfgid
		{
			get
			{
				return this._cfgid;
			}
			set
			{
				this._cfgid = value;
			}
		}

		[global::ProtoBuf.ProtoMember(2, IsRequired=true, Name="equipment_config_id", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int equipment_config_id
		{
			get
			{
				return this._equipment_config_id;
			}
			set
			{
				this._equipment_config_id = value;
			}
		}

		/// <summary>
		/// slot is typed as the EquipmentSlot enum, so its integer value is what goes on the wire,
		/// and nothing here ties it to equipment_config_id.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired=true, Name="slot", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public EquipmentSlot slot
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

		private int _cfgid;

		private int _equipment_config_id;

		private EquipmentSlot _slot;

		private global::ProtoBuf.IExtension extensionObject;
	}
}

/*
 * Declares protobuf-net messages for equipment sets: an item record pairing an equipment guid with
 * a slot, a numbered set holding item records, an update carrying an actor guid with a list of
 * sets, requests to equip or unequip a slot in a numbered set for an actor, and a message choosing
 * a set number for an actor. Data nests three levels deep: EquipBuildUpdate holds EquipBuildData
 * entries, which hold EquipItemData entries, and each level is length-prefixed. Guids travel as
 * fixed 64-bit values, while set numbers and slots travel as varints.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Beltefen{
	[global::ProtoBuf.ProtoContractAttribute(Name=@"EquipItemData")]
	[global::System.Serializable]
	public class EquipItemData : IExtensible{
		
		private UInt64 _equipment_guid;
		/// <summary>
		/// FixedSize means fixed64: after key 0x09 the guid always takes eight bytes, so a guid of
		/// 1 costs as much as one near 2^64, where a varint would need ten bytes for values at or
		/// above 2^63.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"equipment_guid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public UInt64 equipment_guid{
			get { return _equipment_guid; }
			set { _equipment_guid = value; }
		}
		
		
		private EquipmentSlot _equipment_slot;
		/// <summary>
		/// The slot is written by its numeric value as a varint under tag 2, and it is written even
		/// when 0.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name=@"equipment_slot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public EquipmentSlot equipment_slot{
			get { return _equipment_slot; }
			set { _equipment_slot = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	
	[global::ProtoBuf.ProtoContractAttribute(Name=@"EquipBuildData")]
	[global::System.Serializable]
	public class EquipBuildData : IExtensible{
		
		private int _buildnum;
		/// <summary>
		/// The set number goes under tag 1 as a varint; a negative value would take ten bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"buildnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int buildnum{
			get { return _buildnum; }
			set { _buildnum = value; }
		}
		
		
		/// <summary>
		/// Read-only list that decoding appends into; nothing here checks for two entries with the
		/// same slot, and entries keep their arrival order.
		/// </summary>
		private readonly global::System.Collections.Generic.List<EquipItemData> _equipments = new global::System.Collections.Generic.List<EquipItemData>();
		[global::ProtoBuf.ProtoMemberAttribute(2, Name=@"equipments", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<EquipItemData> equipments{
			get { return _equipments; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	
	[global::ProtoBuf.ProtoContractAttribute(Name=@"ActiveEquipBuild")]
	[global::System.Serializable]
	public class ActiveEquipBuild : IExtensible{
		
		private UInt64 _actor_guid;
		/// <summary>
		/// The actor guid is fixed64 under tag 1, key 0x09, so it always takes eight bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"actor_guid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public UInt64 actor_guid{
			get { return _actor_guid; }
			set { _actor_guid = value; }
		}
		
		
		private int _buildnum;
		/// <summary>
		/// Selects a set by the same number carried in EquipBuildData.buildnum, written here under
		/// tag 2 instead of tag 1.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name=@"buildnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int buildnum{
			get { return _buildnum; }
			set { _buildnum = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	
	[global::ProtoBuf.ProtoContractAttribute(Name=@"EquipBuildUpdate")]
	[global::System.Serializable]
	public class EquipBuildUpdate : IExtensible{
		
		private UInt64 _actor_guid;
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"actor_guid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public UInt64 actor_guid{
			get { return _actor_guid; }
			set { _actor_guid = value; }
		}
		
		
		private readonly global::System.Collections.Generic.List<EquipBuildData> _equipbuild = new global::System.Collections.Generic.List<EquipBuildData>();
		/// <summary>
		/// Each set is a nested message under tag 2. Example: an update with two sets of three
		/// items writes two tag-2 entries, each wrapping one tag-1 varint and three tag-2 item
		/// entries.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(2, Name=@"equipbuild", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<EquipBuildData> equipbuild{
			get { return _equipbuild; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	
	[global::ProtoBuf.ProtoContractAttribute(Name=@"EquipBuildEquipRequest")]
	[global::System.Serializable]
	public class EquipBuildEquipRequest : IExtensible{
		
		private UInt64 _equipment_guid;
		/// <summary>
		/// Field order differs from EquipBuildUnequipRequest: here the equipment guid is tag 1 and
		/// the actor guid tag 2, while there the slot is tag 1.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"equipment_guid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public UInt64 equipment_guid{
			get { return _equipment_guid; }
			set { _equipment_guid = value; }
		}
		
		private UInt64 _actor_guid;
		[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name=@"actor_guid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]public UInt64 actor_guid {
			get { return _actor_guid; }
			set { _actor_guid = value; }
		}
		
		private EquipmentSlot _equipment_slot;
		/// <summary>
		/// Slot goes under tag 3 here, but under tag 2 in EquipItemData and tag 1 in
		/// EquipBuildUnequipRequest.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true, Name=@"equipment_slot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public EquipmentSlot equipment_slot{
			get { return _equipment_slot; }
			set { _equipment_slot = value; }
		}
		
		private int _equipment_build_id;
		/// <summary>
		/// Tag 4, varint; it names which numbered set the equip applies to.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = true, Name=@"equipment_build_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int equipment_build_id{
			get { return _equipment_build_id; }
			set { _equipment_build_id = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	
	[global::ProtoBuf.ProtoContractAttribute(Name=@"EquipBuildUnequipRequest")]
	[global::System.Serializable]
	public class EquipBuildUnequipRequest : IExtensible{
		
		private EquipmentSlot _equipment_slot;
		/// <summary>
		/// Tag 1 here carries the slot as a varint, while the actor guid moves to tag 2.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"equipment_slot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public EquipmentSlot equipment_slot{
			get { return _equipment_slot; }
			set { _equipment_slot = value; }
		}
		
		
		private UInt64 _actor_guid;
		[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name=@"actor_guid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public UInt64 actor_guid{
			get { return _actor_guid; }
			set { _actor_guid = value; }
		}
		
		
		private int _equipment_build_id;
		/// <summary>
		/// Tag 4 with no tag 3 in this message; it matches equipment_build_id's tag in
		/// EquipBuildEquipRequest, and any tag 3 a peer sends ends up only in the extension object.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = true, Name=@"equipment_build_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int equipment_build_id{
			get { return _equipment_build_id; }
			set { _equipment_build_id = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}

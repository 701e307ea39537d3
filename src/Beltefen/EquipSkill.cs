/*
 * Declares three protobuf-net messages about an actor's skills, each keyed by a fixed64 actor guid
 * under tag 1. One puts a skill group at a given level into an indexed slot, one clears an indexed
 * slot, and one names a skill group to level up. Slots are addressed by skill_index and groups by
 * skill_groupid, so the clear message needs only the index and the level-up message needs only the
 * group. None of them carries logic or shared state.
 */
using System;
using ProtoBuf;

namespace Beltefen{
	[global::ProtoBuf.ProtoContractAttribute(Name=@"SetSkill")]
	[global::System.Serializable]
	public class SetSkill : IExtensible{
		
		private UInt64 _actor_guid;
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"actor_guid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public UInt64 actor_guid{
			get { return _actor_guid; }
			set { _actor_guid = value; }
		}
		
		private int _skill_index;
		/// <summary>
		/// The index goes under tag 2 as a varint; a negative index would cost ten bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name=@"skill_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int skill_index{
			get { return _skill_index; }
			set { _skill_index = value; }
		}
		
		private int _skill_groupid;
		/// <summary>
		/// The group is tag 3 here, but tag 2 in LevelUpSkill.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true, Name=@"skill_groupid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int skill_groupid{
			get { return _skill_groupid; }
			set { _skill_groupid = value; }
		}
		
		private int _skill_level;
		/// <summary>
		/// Required varint under tag 4, so a level of 0 is still written as 0x20 0x00.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = true, Name=@"skill_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int skill_level{
			get { return _skill_level; }
			set { _skill_level = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	
	[global::ProtoBuf.ProtoContractAttribute(Name=@"UnSetSkill")]
	[global::System.Serializable]
	public class UnSetSkill : IExtensible{
		
		private UInt64 _actor_guid;
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"actor_guid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public UInt64 actor_guid{
			get { return _actor_guid; }
			set { _actor_guid = value; }
		}
		
		private int _skill_index;
		/// <summary>
		/// Tags 1 and 2 match SetSkill's actor guid and index in number and format.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name=@"skill_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int skill_index{
			get { return _skill_index; }
			set { _skill_index = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	
	[global::ProtoBuf.ProtoContractAttribute(Name=@"LevelUpSkill")]
	[global::System.Serializable]
	public class LevelUpSkill : IExtensible{
		
		private UInt64 _actor_guid;
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"actor_guid", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public UInt64 actor_guid{
			get { return _actor_guid; }
			set { _actor_guid = value; }
		}
		
		private int _skill_groupid;
		/// <summary>
		/// Tag 2 here carries the group id, whereas in SetSkill tag 2 is the slot index and the
		/// group is tag 3.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name=@"skill_groupid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int skill_groupid{
			get { return _skill_groupid; }
			set { _skill_groupid = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}

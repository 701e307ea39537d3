/*
 * Defines the protobuf-net message contracts for achievement progress: a per-group record of value
 * and reward level, a reply holding a list of such records, an update pairing a group with a
 * value, a request naming a group, and a reply pairing a group with a reward level. The classes
 * share no state and have no logic beyond the extension hook. They only map properties to wire
 * tags, so the tag numbers and data formats, not the C# names, must agree with the peer. Each
 * class keeps an extension object, so fields it does not know survive a decode and re-encode.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Beltefen
{
	/// <summary>
	/// The contract Name matters for schema export only; the wire carries tag numbers, not message
	/// or property names.
	/// </summary>
	[global::ProtoBuf.ProtoContractAttribute(Name = @"PlayerAchievementData")]
	[global::System.Serializable]
	public class PlayerAchievementData : IExtensible
	{
		private int _achieve_group_id;
		/// <summary>
		/// Required with TwosComplement means a plain varint under tag 1 that is written even when
		/// 0, so a zero group id still appears on the wire; a negative id costs ten bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name = @"achieve_group_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int achieve_group_id
		{
			get { return _achieve_group_id; }
			set { _achieve_group_id = value; }
		}
		private int _achieve_value;
		/// <summary>
		/// Worked example: a value of 300 encodes as key 0x10 (tag 2, varint) followed by the two
		/// bytes 0xAC 0x02.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name = @"achieve_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int achieve_value
		{
			get { return _achieve_value; }
			set { _achieve_value = value; }
		}
		private int _achieve_rewardlevel;
		[global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true, Name = @"achieve_rewardlevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int achieve_rewardlevel
		{
			get { return _achieve_rewardlevel; }
			set { _achieve_rewardlevel = value; }
		}
		/// <summary>
		/// Holder for unknown fields, created lazily; it stays null until protobuf-net asks with
		/// createIfMissing true, so a message with no unknown data allocates nothing extra.
		/// </summary>
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::ProtoBuf.ProtoContractAttribute(Name = @"PlayerAchievementReply")]
	[global::System.Serializable]
	public class PlayerAchievementReply : IExtensible
	{
		/// <summary>
		/// The field is readonly and the property has no setter, so a decoder appends records into
		/// this same list; decoding into an existing instance adds to what it already holds rather
		/// than replacing it.
		/// </summary>
		private readonly global::System.Collections.Generic.List<PlayerAchievementData> _achieves = new global::System.Collections.Generic.List<PlayerAchievementData>();
		/// <summary>
		/// Not packed and not required: each record is written as its own length-prefixed entry
		/// under tag 1, and an empty list writes nothing at all.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(1, Name = @"achieves", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<PlayerAchievementData> achieves
		{
			get { return _achieves; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::ProtoBuf.ProtoContractAttribute(Name = @"UpdatePlayerAchievement")]
	[global::System.Serializable]
	public class UpdatePlayerAchievement : IExtensible
	{
		private int _achieve_group_id;
		/// <summary>
		/// Tags 1 and 2 use the same numbers and formats as in PlayerAchievementData.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name = @"achieve_group_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int achieve_group_id
		{
			get { return _achieve_group_id; }
			set { _achieve_group_id = value; }
		}
		private int _achieve_value;
		[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name = @"achieve_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int achieve_value
		{
			get { return _achieve_value; }
			set { _achieve_value = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::ProtoBuf.ProtoContractAttribute(Name = @"RequestAchievementReward")]
	[global::System.Serializable]
	public class RequestAchievementReward : IExtensible
	{
		private int _achieve_group_id;
		/// <summary>
		/// This is the only field, so an encoded request is just key 0x08 followed by the group id
		/// as a varint.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name = @"achieve_group_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int achieve_group_id
		{
			get { return _achieve_group_id; }
			set { _achieve_group_id = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name = @"ReplyAchievementReward")]
	public class ReplyAchievementReward : IExtensible
	{
		private int _achieve_group_id;
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name = @"achieve_group_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int achieve_group_id
		{
			get { return _achieve_group_id; }
			set { _achieve_group_id = value; }
		}
		private int _achieve_rewardlevel;
		/// <summary>
		/// Tag 2 here holds the reward level, while in PlayerAchievementData tag 2 is achieve_value
		/// and the reward level is tag 3, so the two layouts must not be mixed.
		/// </summary>
		[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name = @"achieve_rewardlevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int achieve_rewardlevel
		{
			get { return _achieve_rewardlevel; }
			set { _achieve_rewardlevel = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}

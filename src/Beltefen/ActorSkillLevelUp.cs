/*
 * Carries an actor guid, a skill id, and the skill's new level and exp as the protobuf message
 * ActorSkillLevelUp, with every field required.
 */
using System;
using ProtoBuf;

namespace Beltefen
{
	[Serializable, ProtoContract(Name=@"ActorSkillLevelUp")]
	public class ActorSkillLevelUp : IExtensible
	{
		private ulong _guid;
		private int _skillid;
		private int _level;
		private int _exp;
		/// <summary>
		/// The guid is fixed64, while the three ints that follow are varints whose size grows with
		/// their value.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name=@"guid", DataFormat = DataFormat.FixedSize)]
		public ulong guid
		{
			get { return _guid; }
			set { _guid = value; }
		}
		[ProtoMember(2, IsRequired = true, Name=@"skillid", DataFormat = DataFormat.TwosComplement)]
		public int skillid
		{
			get { return _skillid; }
			set { _skillid = value; }
		}
		[ProtoMember(3, IsRequired = true, Name=@"level", DataFormat = DataFormat.TwosComplement)]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}
		/// <summary>
		/// Tag 4 here holds exp, while ActorSkillExpUp puts exp under tag 3, so the two messages
		/// cannot be decoded as each other.
		/// </summary>
		[ProtoMember(4, IsRequired = true, Name=@"exp", DataFormat = DataFormat.TwosComplement)]
		public int exp
		{
			get { return _exp; }
			set { _exp = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}

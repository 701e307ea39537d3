/*
 * Carries an actor guid, a skill id and that skill's exp as the protobuf message ActorSkillExpUp,
 * and protobuf-net writes all three fields every time.
 */
using System;
using ProtoBuf;

namespace Beltefen
{
	[Serializable, ProtoContract(Name=@"ActorSkillExpUp")]
	public class ActorSkillExpUp : IExtensible
	{
		private ulong _guid;
		private int _skillid;
		private int _exp;
		[ProtoMember(1, IsRequired = true, Name=@"guid", DataFormat = DataFormat.FixedSize)]
		public ulong guid
		{
			get { return _guid; }
			set { _guid = value; }
		}
		/// <summary>
		/// The skillid is a varint, so an id under 128 takes one byte and ids up to 16383 take two.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name=@"skillid", DataFormat = DataFormat.TwosComplement)]
		public int skillid
		{
			get { return _skillid; }
			set { _skillid = value; }
		}
		[ProtoMember(3, IsRequired = true, Name=@"exp", DataFormat = DataFormat.TwosComplement)]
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

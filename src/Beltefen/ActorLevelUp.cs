/*
 * Carries an actor guid together with its level and exp as the protobuf message ActorLevelUp, with
 * all three fields marked required.
 */
using System;
using ProtoBuf;

namespace Beltefen
{
	[Serializable, ProtoContract(Name=@"ActorLevelUp")]
	public class ActorLevelUp : IExtensible
	{
		private ulong _guid;
		private int _level;
		private int _exp;
		[ProtoMember(1, IsRequired = true, Name=@"guid", DataFormat = DataFormat.FixedSize)]
		public ulong guid
		{
			get { return _guid; }
			set { _guid = value; }
		}
		/// <summary>
		/// TwosComplement is a plain varint, so a level of 5 takes one byte but any negative value
		/// takes ten.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name=@"level", DataFormat = DataFormat.TwosComplement)]
		public int level
		{
			get { return _level; }
			set { _level = value; }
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

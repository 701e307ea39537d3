/*
 * Pairs a 64-bit guid with an integer exp as the protobuf message ActorExpUp, serialized by
 * protobuf-net through the two attributed properties.
 */
using System;
using ProtoBuf;

namespace Beltefen
{
	[Serializable, ProtoContract(Name=@"ActorExpUp")]
	public class ActorExpUp : IExtensible
	{
		private ulong _guid;
		private int _exp;
		/// <summary>
		/// FixedSize writes the guid as fixed64, always eight bytes whatever its value, so large
		/// ids cost no more than small ones.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name=@"guid", DataFormat = DataFormat.FixedSize)]
		public ulong guid
		{
			get { return _guid; }
			set { _guid = value; }
		}
		[ProtoMember(2, IsRequired = true, Name=@"exp", DataFormat = DataFormat.TwosComplement)]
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

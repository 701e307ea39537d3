/*
 * Wraps one required integer friend_value as the protobuf message FriendValueUp, which
 * protobuf-net writes and reads through the single attributed property.
 */
using System;
using ProtoBuf;

namespace Beltefen
{
	[Serializable, ProtoContract(Name=@"FriendValueUp")]
	public class FriendValueUp : IExtensible
	{
		private int _friend_value;
		[ProtoMember(1, IsRequired = true, Name=@"friend_value", DataFormat = DataFormat.TwosComplement)]
		public int friend_value
		{
			get { return _friend_value; }
			set { _friend_value = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}

/*
 * Carries an integer actor index and an hp value as the protobuf message ActorRevive, with both
 * fields required.
 */
using System;
using ProtoBuf;

namespace Beltefen
{
	[Serializable, ProtoContract(Name=@"ActorRevive")]
	public class ActorRevive : IExtensible
	{
		private int _actor_index;
		private int _hp;
		/// <summary>
		/// Because the field is required, protobuf-net writes it even when it is zero, so index 0
		/// still appears on the wire.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name=@"actor_index", DataFormat = DataFormat.TwosComplement)]
		public int actor_index
		{
			get { return _actor_index; }
			set { _actor_index = value; }
		}
		[ProtoMember(2, IsRequired = true, Name=@"hp", DataFormat = DataFormat.TwosComplement)]
		public int hp
		{
			get { return _hp; }
			set { _hp = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}

/*
 * Wraps one required integer serial_id as the protobuf message BattlegroundHeartBeat, written by
 * protobuf-net even when the id is zero.
 */
using System;
using ProtoBuf;

namespace Beltefen
{
	[Serializable, ProtoContract(Name=@"BattlegroundHeartBeat")]
	public class BattlegroundHeartBeat : IExtensible
	{
		private int _serial_id;
		[ProtoMember(1, IsRequired = true, Name=@"serial_id", DataFormat = DataFormat.TwosComplement)]
		public int serial_id
		{
			get { return _serial_id; }
			set { _serial_id = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}

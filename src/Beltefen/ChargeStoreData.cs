/*
 * Wraps one required integer, buy_coin_times, as the protobuf message ChargeStoreData, serialized
 * by protobuf-net through the single attributed property.
 */
using System;
using ProtoBuf;

namespace Beltefen
{
	[Serializable, ProtoContract(Name=@"ChargeStoreData")]
	public class ChargeStoreData : IExtensible
	{
		private int _buy_coin_times;
		[ProtoMember(1, IsRequired = true, Name=@"buy_coin_times", DataFormat = DataFormat.TwosComplement)]
		public int buy_coin_times
		{
			get { return _buy_coin_times; }
			set { _buy_coin_times = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}

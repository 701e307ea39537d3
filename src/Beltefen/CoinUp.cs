/*
 * Carries a coin amount, a CoinAddType and an integer param as the protobuf message CoinUp, with
 * every field required.
 */
using System;
using ProtoBuf;

namespace Beltefen
{
	[Serializable, ProtoContract(Name=@"CoinUp")]
	public class CoinUp : IExtensible
	{
		private int _coin;
		private Beltefen.CoinAddType _type;
		private int _param;
		[ProtoMember(1, IsRequired = true, Name=@"coin", DataFormat = DataFormat.TwosComplement)]
		public int coin
		{
			get { return _coin; }
			set { _coin = value; }
		}
		/// <summary>
		/// The enum travels as its underlying integer in a varint, so renumbering CoinAddType
		/// members changes what existing messages decode to.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name=@"type", DataFormat = DataFormat.TwosComplement)]
		public Beltefen.CoinAddType type
		{
			get { return _type; }
			set { _type = value; }
		}
		[ProtoMember(3, IsRequired = true, Name=@"param", DataFormat = DataFormat.TwosComplement)]
		public int param
		{
			get { return _param; }
			set { _param = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}

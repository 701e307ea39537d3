/*
 * Carries a token amount, a TokenAddType and an integer param as the protobuf message TokenUp,
 * which mirrors CoinUp field for field.
 */
using System;
using ProtoBuf;

namespace Beltefen
{
	[Serializable, ProtoContract(Name=@"TokenUp")]
	public class TokenUp : IExtensible
	{
		private int _token;
		private Beltefen.TokenAddType _type;
		private int _param;
		[ProtoMember(1, IsRequired = true, Name=@"token", DataFormat = DataFormat.TwosComplement)]
		public int token
		{
			get { return _token; }
			set { _token = value; }
		}
		/// <summary>
		/// The enum is written as its integer value, so the numbering of TokenAddType members must
		/// match on both ends for the type to decode the same.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name=@"type", DataFormat = DataFormat.TwosComplement)]
		public Beltefen.TokenAddType type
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

/*
 * Wraps one required integer, babeltoken, as the protobuf message BabelTokenUp, which protobuf-net
 * serializes through its single property.
 */
using System;
using ProtoBuf;

namespace Beltefen
{
	[Serializable, ProtoContract(Name=@"BabelTokenUp")]
	public class BabelTokenUp : IExtensible
	{
		private int _babeltoken;
		[ProtoMember(1, IsRequired = true, Name=@"babeltoken", DataFormat = DataFormat.TwosComplement)]
		public int babeltoken
		{
			get { return _babeltoken; }
			set { _babeltoken = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}

/*
 * Wraps one required integer, honor, as the protobuf message HonorUp, serialized by protobuf-net
 * through its single attributed property.
 */
using System;
using ProtoBuf;

namespace Beltefen
{
	[Serializable, ProtoContract(Name=@"HonorUp")]
	public class HonorUp : IExtensible
	{
		private int _honor;
		[ProtoMember(1, IsRequired = true, Name=@"honor", DataFormat = DataFormat.TwosComplement)]
		public int honor
		{
			get { return _honor; }
			set { _honor = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}

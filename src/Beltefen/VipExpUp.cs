/*
 * Wraps one required integer vip_exp as the protobuf message VipExpUp, serialized by protobuf-net
 * through its single property.
 */
using System;
using ProtoBuf;

namespace Beltefen
{
	[Serializable, ProtoContract(Name=@"VipExpUp")]
	public class VipExpUp : IExtensible
	{
		private int _vip_exp;
		[ProtoMember(1, IsRequired = true, Name=@"vip_exp", DataFormat = DataFormat.TwosComplement)]
		public int vip_exp
		{
			get { return _vip_exp; }
			set { _vip_exp = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
